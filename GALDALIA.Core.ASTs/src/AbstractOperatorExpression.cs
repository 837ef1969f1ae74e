/*
 * Shared base for nodes that apply an Operator. XmlSerializer finds the unary and binary
 * subclasses through xsi:type.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UnaryExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinaryExpression))]
    public class AbstractOperatorExpression : AbstractExpression {
        
        /// <summary>
        /// Written as an XML attribute that holds the enum member name, so renaming a member makes
        /// existing documents unreadable.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Operator Operator;
    }
}
