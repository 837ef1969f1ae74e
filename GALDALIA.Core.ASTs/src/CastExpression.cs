/*
 * Conversion node that pairs an operand expression with a target AbstractType, each written as a
 * child element named after its field.
 */
using System;


using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class CastExpression : AbstractExpression {
        
        public AbstractExpression Operand;
        
        public AbstractType Type;
    }
}
