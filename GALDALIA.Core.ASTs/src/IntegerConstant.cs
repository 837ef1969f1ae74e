/*
 * Integer literal node that holds its digits together with signedness and bit width.
 */
using System.ComponentModel;

using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class IntegerConstant : AbstractConstantExpression {
        
        /// <summary>
        /// DataType integer maps to the unbounded XML Schema integer, which XmlSerializer requires
        /// as a string, so literals wider than any CLR integer survive round trips.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Value;
        
        /// <summary>
        /// Signed and Precision are left out of the output when they equal their defaults of true
        /// and 32, and the initializers restore them on read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool Signed = true;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(32)]
        public int Precision = 32;
    }
}
