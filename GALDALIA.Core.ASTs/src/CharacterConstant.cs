/*
 * Character literal node whose text and wide-character flag are both stored as XML attributes.
 */
using System.ComponentModel;

using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class CharacterConstant : AbstractConstantExpression {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Value;
        
        /// <summary>
        /// DefaultValue matches the initializer, so XmlSerializer leaves Unicode out when it is
        /// false, and a missing attribute reads back as false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Unicode = false;
    }
}
