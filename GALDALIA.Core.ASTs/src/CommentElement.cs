/*
 * Tree element that is not an expression; it carries comment text in a single Content attribute.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class CommentElement : AbstractElement {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Content;
    }
}
