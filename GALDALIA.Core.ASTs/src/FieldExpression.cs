/*
 * Member-access node. Operand is the expression whose member is read and is written as a child
 * element, while Field holds the member name as an attribute.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class FieldExpression : AbstractExpression {
        
        public AbstractExpression Operand;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Field;
    }
}
