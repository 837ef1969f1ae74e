/*
 * Size query on an expression operand, unlike SizeOfTypeExpression, which takes a type.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class SizeOfExpression : AbstractExpression {
        
        public AbstractExpression Operand;
    }
}
