/*
 * Operator node with a single Operand subtree; the Operator value tells prefix from postfix forms.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class UnaryExpression : AbstractOperatorExpression {
        
        public AbstractExpression Operand;
    }
}
