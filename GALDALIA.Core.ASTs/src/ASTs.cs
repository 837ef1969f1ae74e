/*
 * Defines a tree of plain data classes (elements, declarations, types, initializers, statements
 * and expressions) whose only behavior is how System.Xml.Serialization.XmlSerializer maps them to
 * and from XML. An Elements object is the document root and holds a sequence of elements.
 * Declarations and method definitions in that sequence reach down to type, initializer, statement
 * and expression subtrees through fields typed as base classes. Each class declared here derives
 * from AbstractNode, so any node can carry uid and refuid attributes and raw annotation XML.
 * XmlInclude lists tell the serializer which derived types may fill a base-typed field, and
 * DefaultValue attributes paired with equal field initializers keep default values out of the XML
 * while restoring them on read.
 */
namespace GALDALIA.Core.ASTs {
    using System.Xml.Serialization;


    // XmlSerializer only accepts a runtime type in a base-typed field if that type is registered,
    // for example through XmlInclude on the base. A new node class left out of these lists makes
    // serialization throw InvalidOperationException. On read, the xsi:type attribute names which
    // listed class to build, and it is required here because this class is abstract. Child
    // elements are written base-class members first, then in field declaration order, so
    // reordering fields changes the XML layout.
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContinueStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BreakStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GotoStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CommentStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeclarationStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractExpressionStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReturnStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractCombinationStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractLoopStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ForStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoopStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IfStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SwitchStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LabeledStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExpressionStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompoundStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CommentElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractSemanticElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TypeDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractLinkableElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MethodDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Declaration))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractDesignator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FieldDesignator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndexDesignator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractInitializer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InitializerList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Initializer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompositeExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FunctionExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FieldExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SizeOfTypeExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SizeOfExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CastExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrinaryExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractOperatorExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UnaryExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinaryExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractConstantExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringConstant))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CharacterConstant))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RealConstant))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntegerConstant))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NamedExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VarArgType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnumerationType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompositeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NamedType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractCompoundType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FunctionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractPrimitiveType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractRealType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComplexType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImaginaryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RealType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntegerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VoidType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Elements))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnumerationItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndirectType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public abstract class AbstractNode {
        // Each array item becomes its own Annotation child element with no wrapping element. This
        // lets any node carry XML that the classes here do not model.
        [System.Xml.Serialization.XmlElementAttribute("Annotation")]
        public System.Xml.XmlElement[] Annotation;
        
        // Written as a uid attribute only while uidSpecified is true. A node with uid 7 and
        // uidSpecified false produces no uid attribute at all.
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int uid;
        
        // XmlSerializer pairs a public bool named after a member plus Specified with that member.
        // When the flag is false the attribute is omitted on write, and on read the flag becomes
        // true when the attribute is present. XmlIgnore keeps the flag itself out of the XML.
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool uidSpecified;
        
        // Follows the same rule as uid, so code that assigns refuid must also set refuidSpecified
        // or the value is silently dropped on write.
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int refuid;
        
        // After a read, this flag is the only way to tell an absent refuid attribute from one
        // whose value is 0.
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refuidSpecified;
    }
    
    /// <summary>
    /// XmlRoot makes this the type of the document element, named Root in the schema namespace, so
    /// reading a whole document needs an XmlSerializer built for Elements. It derives from
    /// AbstractNode rather than AbstractElement, so an Elements object cannot appear inside its own
    /// Element list.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("Root", Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd", IsNullable=false)]
    public class Elements : AbstractNode {
        /// <summary>
        /// Each entry becomes a repeated Element child in array order. Because the field is typed
        /// AbstractElement, xsi:type records which subclass was written, such as TypeDefinition,
        /// MethodDefinition or Declaration.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Element")]
        public AbstractElement[] Element;
    }
    
    /// <summary>
    /// Concrete despite its name, so an Element child without xsi:type reads back as a bare
    /// AbstractElement that carries only the AbstractNode members.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CommentElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractSemanticElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TypeDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractLinkableElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MethodDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Declaration))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class AbstractElement : AbstractNode {
    }
    
    /// <summary>
    /// One entry of an EnumerationType. Neither field has XmlAttribute, so Name and Value are
    /// written as child elements. The Name members of EnumerationType, CompositeType, NamedType and
    /// AbstractSemanticElement are attributes instead.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class EnumerationItem : AbstractNode {
        public string Name;
        /// <summary>
        /// Optional; a null Value writes no Value element, and the XML then holds only the name.
        /// </summary>
        public AbstractExpression Value;
    }
    
    /// <summary>
    /// Abstract base for expression nodes. Every field typed AbstractExpression is written with an
    /// xsi:type naming one of these classes, and a subclass absent from this list cannot pass
    /// through such a field.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractOperatorExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FunctionExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FieldExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SizeOfTypeExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SizeOfExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CastExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TrinaryExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UnaryExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinaryExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractConstantExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringConstant))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CharacterConstant))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RealConstant))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntegerConstant))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompositeExpression))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NamedExpression))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public abstract class AbstractExpression : AbstractNode {
    }
    
    /// <summary>
    /// Pairs a type subtree with an InitializerList operand, reusing the same nested initializer
    /// and designator structure that Declaration.Value holds.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class CompositeExpression : AbstractExpression {
        public AbstractType Type;
        public InitializerList Operand;
    }
    
    /// <summary>
    /// Abstract base for type nodes. The qualifier flags below sit on every type node, including
    /// each Base of a compound type, so qualifiers can differ at each nesting level.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractRealType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VarArgType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompositeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NamedType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImaginaryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FunctionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnumerationType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndirectType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractPrimitiveType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComplexType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RealType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntegerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VoidType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractCompoundType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public abstract class AbstractType : AbstractNode {
        /// <summary>
        /// The DefaultValue of false matches the initializer, so false is never written and an
        /// absent attribute reads back as false. If the two ever differ, a round trip changes the
        /// value: with DefaultValue false and an initializer of true, a false value is omitted and
        /// reads back as true.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Constant = false;
        
        /// <summary>
        /// Same default rule as Constant: only Volatile="true" appears in the XML.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Volatile = false;
        
        /// <summary>
        /// Same default rule as Constant: only Restricted="true" appears in the XML.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Restricted = false;
    }
    
    /// <summary>
    /// Carries only the inherited qualifier flags; its meaning in the XML comes entirely from the
    /// xsi:type written for it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class VarArgType : AbstractType {
    }
    
    /// <summary>
    /// Holds an optional Name attribute and a list of items. A null Name writes no attribute,
    /// because XmlSerializer omits null string attributes.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class EnumerationType : AbstractType {
        /// <summary>
        /// Items are written as repeated Item children in array order, and that order is the only
        /// sequence information kept.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Item")]
        public EnumerationItem[] Item;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name;
    }
    
    /// <summary>
    /// Members are full Declaration nodes, so each one can carry its own type, initializer, linkage
    /// and storage.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class CompositeType : AbstractType {
        [System.Xml.Serialization.XmlElementAttribute("Field")]
        public Declaration[] Field;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name;
        
        /// <summary>
        /// Only Union="true" is written; an absent attribute reads back as false through the
        /// matching initializer.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Union = false;
    }
    
    /// <summary>
    /// Concrete intermediate base adding a Type subtree and a Name attribute. TypeDefinition,
    /// Declaration and MethodDefinition all inherit both.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TypeDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractLinkableElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MethodDefinition))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Declaration))]
    public class AbstractSemanticElement : AbstractElement {
        /// <summary>
        /// Written as a Type child element with xsi:type, because AbstractType is abstract and must
        /// be resolved to a listed subclass on read.
        /// </summary>
        public AbstractType Type;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name;
    }
    
    /// <summary>
    /// Intermediate base that gives Declaration and MethodDefinition a Linkage attribute.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Declaration))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MethodDefinition))]
    public class AbstractLinkableElement : AbstractSemanticElement {
        /// <summary>
        /// Omitted while it equals Linkage.None. The initializer must stay equal to the
        /// DefaultValue so that an absent attribute reads back as None.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(GALDALIA.Core.ASTs.Linkage.None)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Linkage Linkage = Linkage.None;
    }
    
    /// <summary>
    /// Used for top-level Element entries, CompositeType fields, FunctionType arguments and the
    /// payload of DeclarationStatement. Changing its members changes the XML of all four.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class Declaration : AbstractLinkableElement {
        /// <summary>
        /// Optional; null writes no Value element. AbstractInitializer is concrete, so xsi:type
        /// tells an Initializer from an InitializerList.
        /// </summary>
        public AbstractInitializer Value;
        
        /// <summary>
        /// An enum cannot be null and has no DefaultValue or Specified flag here. It is therefore
        /// written as a Storage child element on every declaration, and an absent element reads
        /// back as the enum's zero value.
        /// </summary>
        public Storage Storage;
    }
    
    /// <summary>
    /// Root of the initializer tree. An InitializerList nests further initializers, while an
    /// Initializer wraps one expression, and either kind may carry designators.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InitializerList))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Initializer))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class AbstractInitializer : AbstractNode {
        /// <summary>
        /// Written as repeated Designator elements in array order. A chain such as a field
        /// designator followed by an index designator keeps its sequence.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Designator")]
        public AbstractDesignator[] Designator;
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FieldDesignator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndexDesignator))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class AbstractDesignator : AbstractNode {
    }
    
    /// <summary>
    /// Field is a plain string written as a child element, not an attribute.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class FieldDesignator : AbstractDesignator {
        public string Field;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class IndexDesignator : AbstractDesignator {
        /// <summary>
        /// An index expression, resolved through xsi:type like any AbstractExpression field.
        /// </summary>
        public AbstractExpression Index;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class InitializerList : AbstractInitializer {
        /// <summary>
        /// Each entry may itself be an InitializerList, so initializers nest to any depth. Both
        /// kinds share the Initializer element name, and only xsi:type tells them apart.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Initializer")]
        public AbstractInitializer[] Initializer;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class Initializer : AbstractInitializer {
        /// <summary>
        /// The single expression this initializer supplies; null writes no Expression element.
        /// </summary>
        public AbstractExpression Expression;
    }
    
    /// <summary>
    /// Adds nothing to AbstractSemanticElement: a Name, a Type subtree and this xsi:type are all it
    /// records.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class TypeDefinition : AbstractSemanticElement {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class MethodDefinition : AbstractLinkableElement {
        /// <summary>
        /// Typed CompoundStatement rather than AbstractStatement, so a body is a statement list
        /// rather than an arbitrary single statement. A null body writes no Body element.
        /// </summary>
        public CompoundStatement Body;
    }
    
    /// <summary>
    /// Abstract base for statements. Fields of this type are written with xsi:type, so a new
    /// statement class must be added to this list to be serializable.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LabeledStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContinueStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BreakStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GotoStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CommentStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeclarationStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReturnStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractCombinationStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractLoopStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ForStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoopStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IfStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SwitchStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractExpressionStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExpressionStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompoundStatement))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public abstract class AbstractStatement : AbstractNode {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class CompoundStatement : AbstractStatement {
        /// <summary>
        /// Statements are written as repeated Statement children in execution-list order, each
        /// tagged with its concrete type through xsi:type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Statement")]
        public AbstractStatement[] Statement;
    }
    
    /// <summary>
    /// Has no data of its own; only its xsi:type and the inherited AbstractNode members appear in
    /// the XML.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class ContinueStatement : AbstractStatement {
    }
    
    /// <summary>
    /// Has no data of its own; only its xsi:type and the inherited AbstractNode members appear in
    /// the XML.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class BreakStatement : AbstractStatement {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class GotoStatement : AbstractStatement {
        /// <summary>
        /// Target is a string attribute, matched to labels only by whatever code consumes this
        /// tree.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Target;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class CommentStatement : AbstractStatement {
        /// <summary>
        /// Content is written as an attribute rather than as element text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Content;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class DeclarationStatement : AbstractStatement {
        /// <summary>
        /// Wraps a Declaration so a declaration can stand in a CompoundStatement list alongside
        /// other statements.
        /// </summary>
        public Declaration Declaration;
    }
    
    /// <summary>
    /// Concrete base giving an Expression to return, expression, if, switch, loop and labeled
    /// statements alike.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReturnStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractCombinationStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractLoopStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ForStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoopStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IfStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SwitchStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LabeledStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExpressionStatement))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class AbstractExpressionStatement : AbstractStatement {
        /// <summary>
        /// Optional; null writes no Expression element, for example a ReturnStatement with no
        /// value.
        /// </summary>
        public AbstractExpression Expression;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class ReturnStatement : AbstractExpressionStatement {
    }
    
    /// <summary>
    /// Adds one nested Statement, so each subclass pairs an expression with a sub-statement, and
    /// the nesting can recurse through CompoundStatement or further combination statements.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractLoopStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ForStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoopStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IfStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SwitchStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LabeledStatement))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class AbstractCombinationStatement : AbstractExpressionStatement {
        /// <summary>
        /// A single statement; several statements must be wrapped in a CompoundStatement.
        /// </summary>
        public AbstractStatement Statement;
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ForStatement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LoopStatement))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class AbstractLoopStatement : AbstractCombinationStatement {
        /// <summary>
        /// Only PostCheck="true" is written; an absent attribute reads back as false.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool PostCheck = false;
    }
    
    /// <summary>
    /// Carries four parts: Init and Update here plus the inherited Expression and Statement. Any of
    /// the four expressions or the statement may be null and is then left out of the XML.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class ForStatement : AbstractLoopStatement {
        public AbstractExpression Init;
        public AbstractExpression Update;
    }
    
    /// <summary>
    /// Uses only the inherited Expression, Statement and PostCheck members.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class LoopStatement : AbstractLoopStatement {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class IfStatement : AbstractCombinationStatement {
        /// <summary>
        /// Optional; null writes no ElseStatement element, which reads back as null.
        /// </summary>
        public AbstractStatement ElseStatement;
    }
    
    /// <summary>
    /// Uses only the inherited Expression and Statement members.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class SwitchStatement : AbstractCombinationStatement {
    }
    
    /// <summary>
    /// Also inherits Expression and Statement, so a labeled entry can carry both an expression and
    /// the statement it labels.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class LabeledStatement : AbstractCombinationStatement {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Label;
        
        /// <summary>
        /// Only Case="true" is written; an absent attribute reads back as false.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Case = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class ExpressionStatement : AbstractExpressionStatement {
    }
    
    /// <summary>
    /// Both members are attributes. Here Type is a NameTypes enum value, not a type subtree like
    /// AbstractSemanticElement.Type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class NamedType : AbstractType {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name;
        
        /// <summary>
        /// Omitted while it equals NameTypes.TypeDefinition, and restored to that value from the
        /// initializer when absent.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(NameTypes.TypeDefinition)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NameTypes Type = NameTypes.TypeDefinition;
    }
    
    /// <summary>
    /// Abstract base for types built on another type. An ArrayType whose Base is an IndirectType
    /// whose Base is an IntegerType nests three type elements, each with its own qualifier flags.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FunctionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndirectType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public abstract class AbstractCompoundType : AbstractType {
        /// <summary>
        /// Written as a Base child with xsi:type; null writes nothing.
        /// </summary>
        public AbstractType Base;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class FunctionType : AbstractCompoundType {
        /// <summary>
        /// Arguments are full Declaration nodes written as repeated Argument elements in order, so
        /// each one may carry a name, a type and storage.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Argument")]
        public Declaration[] Argument;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class ArrayType : AbstractCompoundType {
        /// <summary>
        /// Dimensions are written as repeated Dimension elements in array order; each one is an
        /// arbitrary expression.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Dimension")]
        public AbstractExpression[] Dimension;
        
        /// <summary>
        /// Only Static="true" is written; an absent attribute reads back as false.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Static = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class IndirectType : AbstractCompoundType {
        /// <summary>
        /// Only Reference="true" is written; an absent attribute reads back as false.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Reference = false;
    }
    
    /// <summary>
    /// Concrete base for primitive types. RealType, IntegerType, BoolType, VoidType and the others
    /// inherit both precision members.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VoidType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImaginaryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractRealType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComplexType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RealType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntegerType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class AbstractPrimitiveType : AbstractType {
        /// <summary>
        /// Written as a child element only when non-null and independent of the Precision
        /// attribute, so a node can hold both.
        /// </summary>
        public AbstractExpression PrecisionExpression;
        
        /// <summary>
        /// Omitted when 32 and restored to 32 when absent. An IntegerType written with Precision 32
        /// and one written without the attribute are therefore identical in XML.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(32)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Precision = 32;
    }
    
    /// <summary>
    /// Concrete intermediate base; ComplexType, ImaginaryType and RealType differ only by xsi:type.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImaginaryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComplexType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RealType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class AbstractRealType : AbstractPrimitiveType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class ComplexType : AbstractRealType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class ImaginaryType : AbstractRealType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class RealType : AbstractRealType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class IntegerType : AbstractPrimitiveType {
        /// <summary>
        /// Defaults to true, so only Signed="false" is written, and an absent attribute reads back
        /// as true.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(true)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Signed = true;
    }
    
    /// <summary>
    /// Inherits Precision, so a BoolType also gets the default 32 unless another value is written.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class BoolType : AbstractPrimitiveType {
    }
    
    /// <summary>
    /// Inherits Precision like every AbstractPrimitiveType; only xsi:type marks it as void.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class VoidType : AbstractPrimitiveType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://bernoulli.cs.elrelor.edu/ASTs.xsd")]
    public class FunctionExpression : AbstractExpression {
        /// <summary>
        /// Written first, as an Operand child, before any Argument elements because of declaration
        /// order.
        /// </summary>
        public AbstractExpression Operand;
        /// <summary>
        /// Arguments are written as repeated Argument elements in array order, each one resolved
        /// through xsi:type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Argument")]
        public AbstractExpression[] Argument;
    }
}
