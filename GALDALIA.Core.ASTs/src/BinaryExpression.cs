/*
 * Operator node with two operand subtrees, written as LeftOperand and RightOperand child elements;
 * the operator itself comes from the inherited attribute.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class BinaryExpression : AbstractOperatorExpression {
        
        public AbstractExpression LeftOperand;
        
        public AbstractExpression RightOperand;
    }
}
