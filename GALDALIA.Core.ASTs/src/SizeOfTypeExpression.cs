/*
 * Size query on an AbstractType operand, serialized as a single Operand child element.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class SizeOfTypeExpression : AbstractExpression {
        
        public AbstractType Operand;
    }
}
