/*
 * Renders a syntax tree to text on two levels: the leaf Render methods, one per concrete node
 * kind, are left abstract for a subclass, while the virtual RenderAbstract methods route a node by
 * runtime type tests. Control enters at the most general dispatcher that fits the caller's static
 * type, usually RenderAbstractNode. Each dispatcher casts the node and hands it either to a
 * narrower dispatcher or to a leaf method. No state is kept here, so the methods can be called in
 * any order, and also from inside leaf implementations. A node that matches no test, including
 * null, yields null rather than an exception.
 */
using GALDALIA.Core.ASTs;
namespace GALDALIA.Core.Passes {
  /// <summary>
  /// Derived renderers implement every abstract leaf method. The virtual dispatchers below only
  /// choose which leaf to call and add no text of their own, so the output string is exactly what
  /// the chosen leaf returns.
  /// </summary>
  public abstract class AbstractRenderer : Pass {
    /// <summary>
    /// Leaf methods receive an already narrowed node. A leaf that renders children can route them
    /// back through the matching dispatcher, such as RenderAbstractExpression for a sub-expression,
    /// so that children of any concrete kind reach their own leaf without the leaf testing types
    /// itself.
    /// </summary>
    public abstract string RenderElements(Elements elements);
    public abstract string RenderDeclaration(Declaration declaration);
    public abstract string RenderMethodDefinition(MethodDefinition methodDefinition);
    public abstract string RenderTypeDefinition(TypeDefinition typeDefinition);
    public abstract string RenderCommentElement(CommentElement commentElement);
    public abstract string RenderEnumerationItem(EnumerationItem enumerationItem);
    public abstract string RenderCompositeExpression(CompositeExpression compositeExpression);
    public abstract string RenderFunctionExpression(FunctionExpression functionExpression);
    public abstract string RenderArrayExpression(ArrayExpression arrayExpression);
    public abstract string RenderFieldExpression(FieldExpression fieldExpression);
    public abstract string RenderSizeOfTypeExpression(SizeOfTypeExpression sizeOfTypeExpression);
    public abstract string RenderSizeOfExpression(SizeOfExpression sizeOfExpression);
    public abstract string RenderCastExpression(CastExpression castExpression);
    public abstract string RenderTrinaryExpression(TrinaryExpression trinaryExpression);
    public abstract string RenderUnaryExpression(UnaryExpression unaryExpression);
    public abstract string RenderBinaryExpression(BinaryExpression binaryExpression);
    public abstract string RenderStringConstant(StringConstant stringConstant);
    public abstract string RenderCharacterConstant(CharacterConstant characterConstant);
    public abstract string RenderRealConstant(RealConstant realConstant);
    public abstract string RenderIntegerConstant(IntegerConstant integerConstant);
    public abstract string RenderNamedExpression(NamedExpression namedExpression);
    public abstract string RenderVarArgType(VarArgType varArgType);
    public abstract string RenderEnumerationType(EnumerationType enumerationType);
    public abstract string RenderCompositeType(CompositeType compositeType);
    public abstract string RenderNamedType(NamedType namedType);
    public abstract string RenderFunctionType(FunctionType functionType);
    public abstract string RenderArrayType(ArrayType arrayType);
    public abstract string RenderIndirectType(IndirectType indirectType);
    public abstract string RenderComplexType(ComplexType complexType);
    public abstract string RenderImaginaryType(ImaginaryType imaginaryType);
    public abstract string RenderRealType(RealType realType);
    public abstract string RenderIntegerType(IntegerType integerType);
    public abstract string RenderBoolType(BoolType boolType);
    public abstract string RenderVoidType(VoidType voidType);
    public abstract string RenderInitializerList(InitializerList initializerList);
    public abstract string RenderInitializer(Initializer initializer);
    public abstract string RenderFieldDesignator(FieldDesignator fieldDesignator);
    public abstract string RenderIndexDesignator(IndexDesignator indexDesignator);
    public abstract string RenderCompoundStatement(CompoundStatement compoundStatement);
    public abstract string RenderContinueStatement(ContinueStatement continueStatement);
    public abstract string RenderBreakStatement(BreakStatement breakStatement);
    public abstract string RenderGotoStatement(GotoStatement gotoStatement);
    public abstract string RenderCommentStatement(CommentStatement commentStatement);
    public abstract string RenderDeclarationStatement(DeclarationStatement declarationStatement);
    public abstract string RenderReturnStatement(ReturnStatement returnStatement);
    public abstract string RenderForStatement(ForStatement forStatement);
    public abstract string RenderLoopStatement(LoopStatement loopStatement);
    public abstract string RenderIfStatement(IfStatement ifStatement);
    public abstract string RenderSwitchStatement(SwitchStatement switchStatement);
    public abstract string RenderLabeledStatement(LabeledStatement labeledStatement);
    public abstract string RenderExpressionStatement(ExpressionStatement expressionStatement);
    /// <summary>
    /// Tests run top to bottom and the first match wins, so MethodDefinition is checked before
    /// Declaration. If MethodDefinition derived from Declaration, swapping the two tests would send
    /// every method definition to RenderDeclaration.
    /// </summary>
    public virtual string RenderAbstractLinkableElement(AbstractLinkableElement node) {
      if (node is MethodDefinition)
        return RenderMethodDefinition(((MethodDefinition)(node)));
      else if (node is Declaration)
        return RenderDeclaration(((Declaration)(node)));
      else return null;
    }
    /// <summary>
    /// TypeDefinition is handled here directly, while anything linkable descends one more level. A
    /// node that is an AbstractLinkableElement but not a TypeDefinition goes through
    /// RenderAbstractLinkableElement, which picks between the method and declaration leaves.
    /// </summary>
    public virtual string RenderAbstractSemanticElement(AbstractSemanticElement node) {
      if (node is TypeDefinition)
        return RenderTypeDefinition(((TypeDefinition)(node)));
      else if (node is AbstractLinkableElement)
        return RenderAbstractLinkableElement(((AbstractLinkableElement)(node)));
      else return null;
    }
    /// <summary>
    /// CommentElement is tested before the semantic branch. An element that is neither returns
    /// null, which a caller collecting output from several elements has to allow for.
    /// </summary>
    public virtual string RenderAbstractElement(AbstractElement node) {
      if (node is CommentElement)
        return RenderCommentElement(((CommentElement)(node)));
      else if (node is AbstractSemanticElement)
        return RenderAbstractSemanticElement(((AbstractSemanticElement)(node)));
      else return null;
    }
    /// <summary>
    /// Only binary and unary operators are routed here, because TrinaryExpression is tested
    /// separately in RenderAbstractExpression. An operator node of any other subclass returns null.
    /// </summary>
    public virtual string RenderAbstractOperatorExpression(AbstractOperatorExpression node) {
      if (node is BinaryExpression)
        return RenderBinaryExpression(((BinaryExpression)(node)));
      else if (node is UnaryExpression)
        return RenderUnaryExpression(((UnaryExpression)(node)));
      else return null;
    }
    /// <summary>
    /// Constant kinds are tested in the order integer, real, character, string. A null node fails
    /// every is test and returns null.
    /// </summary>
    public virtual string RenderAbstractConstantExpression(AbstractConstantExpression node) {
      if (node is IntegerConstant)
        return RenderIntegerConstant(((IntegerConstant)(node)));
      else if (node is RealConstant)
        return RenderRealConstant(((RealConstant)(node)));
      else if (node is CharacterConstant)
        return RenderCharacterConstant(((CharacterConstant)(node)));
      else if (node is StringConstant)
        return RenderStringConstant(((StringConstant)(node)));
      else return null;
    }
    /// <summary>
    /// The constant and operator groups go to their own dispatchers, while every other expression
    /// kind maps straight to a leaf. Example: a BinaryExpression that is neither a NamedExpression
    /// nor a constant matches AbstractOperatorExpression, and RenderAbstractOperatorExpression then
    /// calls RenderBinaryExpression.
    /// </summary>
    public virtual string RenderAbstractExpression(AbstractExpression node) {
      if (node is NamedExpression)
        return RenderNamedExpression(((NamedExpression)(node)));
      else if (node is AbstractConstantExpression)
        return RenderAbstractConstantExpression(((AbstractConstantExpression)(node)));
      else if (node is AbstractOperatorExpression)
        return RenderAbstractOperatorExpression(((AbstractOperatorExpression)(node)));
      else if (node is TrinaryExpression)
        return RenderTrinaryExpression(((TrinaryExpression)(node)));
      else if (node is CastExpression)
        return RenderCastExpression(((CastExpression)(node)));
      else if (node is SizeOfExpression)
        return RenderSizeOfExpression(((SizeOfExpression)(node)));
      else if (node is SizeOfTypeExpression)
        return RenderSizeOfTypeExpression(((SizeOfTypeExpression)(node)));
      else if (node is FieldExpression)
        return RenderFieldExpression(((FieldExpression)(node)));
      else if (node is ArrayExpression)
        return RenderArrayExpression(((ArrayExpression)(node)));
      else if (node is FunctionExpression)
        return RenderFunctionExpression(((FunctionExpression)(node)));
      else if (node is CompositeExpression)
        return RenderCompositeExpression(((CompositeExpression)(node)));
      else return null;
    }
    /// <summary>
    /// Indirect, array and function types form the compound group. A compound type without a branch
    /// here renders as null when it goes through RenderAbstractType.
    /// </summary>
    public virtual string RenderAbstractCompoundType(AbstractCompoundType node) {
      if (node is IndirectType)
        return RenderIndirectType(((IndirectType)(node)));
      else if (node is ArrayType)
        return RenderArrayType(((ArrayType)(node)));
      else if (node is FunctionType)
        return RenderFunctionType(((FunctionType)(node)));
      else return null;
    }
    /// <summary>
    /// Real, imaginary and complex types are reached in this class only through
    /// RenderAbstractPrimitiveType, after the void, bool and integer tests have failed.
    /// </summary>
    public virtual string RenderAbstractRealType(AbstractRealType node) {
      if (node is RealType)
        return RenderRealType(((RealType)(node)));
      else if (node is ImaginaryType)
        return RenderImaginaryType(((ImaginaryType)(node)));
      else if (node is ComplexType)
        return RenderComplexType(((ComplexType)(node)));
      else return null;
    }
    /// <summary>
    /// The real-number family is delegated one level deeper. A RealType that is an AbstractRealType
    /// passes RenderAbstractType, RenderAbstractPrimitiveType and RenderAbstractRealType before it
    /// reaches RenderRealType.
    /// </summary>
    public virtual string RenderAbstractPrimitiveType(AbstractPrimitiveType node) {
      if (node is VoidType)
        return RenderVoidType(((VoidType)(node)));
      else if (node is BoolType)
        return RenderBoolType(((BoolType)(node)));
      else if (node is IntegerType)
        return RenderIntegerType(((IntegerType)(node)));
      else if (node is AbstractRealType)
        return RenderAbstractRealType(((AbstractRealType)(node)));
      else return null;
    }
    /// <summary>
    /// The primitive and compound groups are tried first, then the four standalone type kinds.
    /// VarArgType is last, so it is chosen only when none of the earlier tests match.
    /// </summary>
    public virtual string RenderAbstractType(AbstractType node) {
      if (node is AbstractPrimitiveType)
        return RenderAbstractPrimitiveType(((AbstractPrimitiveType)(node)));
      else if (node is AbstractCompoundType)
        return RenderAbstractCompoundType(((AbstractCompoundType)(node)));
      else if (node is NamedType)
        return RenderNamedType(((NamedType)(node)));
      else if (node is CompositeType)
        return RenderCompositeType(((CompositeType)(node)));
      else if (node is EnumerationType)
        return RenderEnumerationType(((EnumerationType)(node)));
      else if (node is VarArgType)
        return RenderVarArgType(((VarArgType)(node)));
      else return null;
    }
    /// <summary>
    /// Initializer is tested before InitializerList. Only these two initializer kinds produce text;
    /// anything else gives null.
    /// </summary>
    public virtual string RenderAbstractInitializer(AbstractInitializer node) {
      if (node is Initializer)
        return RenderInitializer(((Initializer)(node)));
      else if (node is InitializerList)
        return RenderInitializerList(((InitializerList)(node)));
      else return null;
    }
    /// <summary>
    /// Designators come in index and field forms. Anything else, including null, renders as null.
    /// </summary>
    public virtual string RenderAbstractDesignator(AbstractDesignator node) {
      if (node is IndexDesignator)
        return RenderIndexDesignator(((IndexDesignator)(node)));
      else if (node is FieldDesignator)
        return RenderFieldDesignator(((FieldDesignator)(node)));
      else return null;
    }
    /// <summary>
    /// Both loop forms end at separate leaves. The order matters only if one of the two classes
    /// derives from the other, in which case the earlier LoopStatement test would take the node.
    /// </summary>
    public virtual string RenderAbstractLoopStatement(AbstractLoopStatement node) {
      if (node is LoopStatement)
        return RenderLoopStatement(((LoopStatement)(node)));
      else if (node is ForStatement)
        return RenderForStatement(((ForStatement)(node)));
      else return null;
    }
    /// <summary>
    /// Labeled, switch and if statements map to leaves, while loops descend to
    /// RenderAbstractLoopStatement, the deepest statement dispatcher in this class.
    /// </summary>
    public virtual string RenderAbstractCombinationStatement(AbstractCombinationStatement node) {
      if (node is LabeledStatement)
        return RenderLabeledStatement(((LabeledStatement)(node)));
      else if (node is SwitchStatement)
        return RenderSwitchStatement(((SwitchStatement)(node)));
      else if (node is IfStatement)
        return RenderIfStatement(((IfStatement)(node)));
      else if (node is AbstractLoopStatement)
        return RenderAbstractLoopStatement(((AbstractLoopStatement)(node)));
      else return null;
    }
    /// <summary>
    /// ReturnStatement is checked last, after the expression and combination statements. A node in
    /// none of the three groups returns null.
    /// </summary>
    public virtual string RenderAbstractExpressionStatement(AbstractExpressionStatement node) {
      if (node is ExpressionStatement)
        return RenderExpressionStatement(((ExpressionStatement)(node)));
      else if (node is AbstractCombinationStatement)
        return RenderAbstractCombinationStatement(((AbstractCombinationStatement)(node)));
      else if (node is ReturnStatement)
        return RenderReturnStatement(((ReturnStatement)(node)));
      else return null;
    }
    /// <summary>
    /// Expression-style statements descend further, while declaration, comment, goto, break,
    /// continue and compound statements each map straight to a leaf. A node entering at
    /// RenderAbstractNode that is an AbstractExpressionStatement, an AbstractCombinationStatement
    /// and an AbstractLoopStatement passes through five dispatchers in total before its leaf runs.
    /// </summary>
    public virtual string RenderAbstractStatement(AbstractStatement node) {
      if (node is AbstractExpressionStatement)
        return RenderAbstractExpressionStatement(((AbstractExpressionStatement)(node)));
      else if (node is DeclarationStatement)
        return RenderDeclarationStatement(((DeclarationStatement)(node)));
      else if (node is CommentStatement)
        return RenderCommentStatement(((CommentStatement)(node)));
      else if (node is GotoStatement)
        return RenderGotoStatement(((GotoStatement)(node)));
      else if (node is BreakStatement)
        return RenderBreakStatement(((BreakStatement)(node)));
      else if (node is ContinueStatement)
        return RenderContinueStatement(((ContinueStatement)(node)));
      else if (node is CompoundStatement)
        return RenderCompoundStatement(((CompoundStatement)(node)));
      else return null;
    }
    /// <summary>
    /// Entry point for any tree node. Branches are tried in order from statements down to Elements,
    /// and the first matching is test decides the route. EnumerationItem and Elements go straight
    /// to their leaves. Null input, or a node outside every listed group, returns null; when such
    /// results are joined with the + operator, a null string adds nothing to the text.
    /// </summary>
    public virtual string RenderAbstractNode(AbstractNode node) {
      if (node is AbstractStatement)
        return RenderAbstractStatement(((AbstractStatement)(node)));
      else if (node is AbstractDesignator)
        return RenderAbstractDesignator(((AbstractDesignator)(node)));
      else if (node is AbstractInitializer)
        return RenderAbstractInitializer(((AbstractInitializer)(node)));
      else if (node is AbstractType)
        return RenderAbstractType(((AbstractType)(node)));
      else if (node is AbstractExpression)
        return RenderAbstractExpression(((AbstractExpression)(node)));
      else if (node is EnumerationItem)
        return RenderEnumerationItem(((EnumerationItem)(node)));
      else if (node is AbstractElement)
        return RenderAbstractElement(((AbstractElement)(node)));
      else if (node is Elements)
        return RenderElements(((Elements)(node)));
      else return null;
    }
  }
}
