/*
 * Indexing node made of an operand expression and its list of index expressions.
 */
using System;


using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public class ArrayExpression : AbstractExpression {
        
        public AbstractExpression Operand;
        
        /// <summary>
        /// Each index is written as a repeated Index element with no wrapper element, in array
        /// order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Index")]
        public AbstractExpression[] Index;
    }
}
