/*
 * Storage class choices for declarations, serialized by member name, with Automatic as the zero
 * value.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public enum Storage {
        Automatic = 0,
        Register = 1,
        Static = 2,
    }
}
