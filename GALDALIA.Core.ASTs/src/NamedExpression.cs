/*
 * Leaf node that refers to an identifier; this class adds only that name, stored as an attribute.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class NamedExpression : AbstractExpression {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name;
    }
}
