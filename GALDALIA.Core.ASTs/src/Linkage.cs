/*
 * Symbol linkage kinds. XmlSerializer writes member names, so the names, not the numbers, make up
 * the stored format.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public enum Linkage {
        None = 0,
        Internal = 1,
        External = 2,
    }
}
