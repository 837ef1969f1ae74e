/*
 * String literal node laid out like CharacterConstant, with the text and the wide flag as
 * attributes.
 */
using System.ComponentModel;

using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class StringConstant : AbstractConstantExpression {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value;
        
        /// <summary>
        /// Unicode is written only when it is true; a missing attribute deserializes to the false
        /// initializer.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Unicode = false;
    }
}
