/*
 * Conditional node with three subtrees, Condition, TrueResult and FalseResult, each written as a
 * child element named after its field.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class TrinaryExpression : AbstractExpression {
        
        public AbstractExpression Condition;
        
        public AbstractExpression TrueResult;
        
        public AbstractExpression FalseResult;
    }
}
