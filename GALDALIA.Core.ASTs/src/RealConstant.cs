/*
 * Floating-point literal node whose value and bit width are stored as attributes.
 */
using System.ComponentModel;

using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class RealConstant : AbstractConstantExpression {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Value;
        
        /// <summary>
        /// Precision is left out when it is 64 and reads back as 64 when absent; Value has no
        /// default, so it is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(64)]
        public int Precision = 64;
    }
}
