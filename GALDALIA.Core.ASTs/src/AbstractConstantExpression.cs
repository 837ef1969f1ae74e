/*
 * Base for literal nodes. Its XmlInclude list lets XmlSerializer read and write the four constant
 * kinds wherever this type is declared, tagging each one with xsi:type.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntegerConstant))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringConstant))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RealConstant))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CharacterConstant))]
    public class AbstractConstantExpression : AbstractExpression {
    }
}
