/*
 * Kinds of declared names: type definitions and structure, union and enumeration tags. They are
 * serialized by member name.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public enum NameTypes {
        TypeDefinition = 0,
        Structure = 1,
        Union = 2,
        Enumeration = 3,
    }
}
