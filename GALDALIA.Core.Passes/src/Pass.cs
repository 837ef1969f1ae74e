/*
 * Walks a syntax tree of Elements depth first, calling one overridable Visit method per node kind.
 * Execute resets an ancestor list, then hands each top-level element to VisitAbstractNode. That
 * method pushes the node, dispatches it through a chain of type tests from the general base class
 * down to the concrete class, and pops the node afterwards. Concrete Visit methods recurse into
 * child nodes through VisitAbstractNode again, so every child takes the same push, dispatch and
 * pop path. The caller's state object travels unchanged to each call, and subclasses override
 * single Visit methods to act on the node kinds they need.
 */
using GALDALIA.Core.ASTs;
using System;
using System.Collections;

namespace GALDALIA.Core.Passes {
	/// <summary>
	/// Base for every pass over a tree; the ref parameter lets an implementation hand a different
	/// root collection back to its caller.
	/// </summary>
	public abstract class Pass {
		/// <summary>
		/// Runs the pass with no state object, so every override of the two-argument Execute and of
		/// the Visit methods must accept a null o.
		/// </summary>
		public void Execute(ref Elements a) => Execute(ref a, null);
		/// <summary>
		/// Implementations receive the root by reference and an arbitrary state object, which
		/// Walker forwards untouched to every Visit call.
		/// </summary>
		public abstract void Execute(ref Elements a, object o);
	}

	/// <summary>
	/// Default traversal that visits every reachable node but does nothing with any of them. A
	/// subclass overrides the Visit methods for the nodes it cares about and calls the base method
	/// when it still wants the children walked.
	/// </summary>
	public abstract class Walker : Pass {
		/// <summary>
		/// Stack of the nodes currently being visited: the last entry is the node in hand and the
		/// entries before it are its ancestors, outermost first. When a return statement's
		/// expression is a binary expression, visiting its left operand sees [return statement,
		/// binary expression, left operand].
		/// </summary>
		protected ArrayList Context;

		/// <summary>
		/// Writes progress to the console around the walk. Walker never reassigns a, so the
		/// caller's root stays the same unless a subclass replaces it.
		/// </summary>
		public override void Execute(ref Elements a, object o)
		{
			Console.Write("PASS: {0}... ", GetType().Name);
			// A fresh list per run keeps entries left over from an earlier run out of this one,
			// including entries from a run that an exception stopped before its pops.
			Context = new ArrayList();
			// The root collection is walked directly rather than through VisitAbstractNode, so it
			// is never pushed onto Context; only its elements and their descendants appear there.
			VisitElements(a, o);
			Console.WriteLine("Done!");
		}

		protected virtual void VisitElements(Elements a, object o) {
			// A null array means there are no elements and is skipped; individual null entries are
			// passed on and handled by VisitAbstractNode.
			if(a.Element != null) {
				for(int N = 0; N < a.Element.Length; N++)
					VisitAbstractNode(a.Element[N], o);
			}
		}

		/// <summary>
		/// Value is visited before Type, so an override that needs the type resolved first must
		/// reorder the two calls itself.
		/// </summary>
		protected virtual void VisitDeclaration(Declaration a, object o) {
			VisitAbstractNode(a.Value, o);
			VisitAbstractNode(a.Type, o);
		}

		protected virtual void VisitMethodDefinition(MethodDefinition a, object o) {
			VisitAbstractNode(a.Body, o);
			VisitAbstractNode(a.Type, o);
		}

		/// <summary>
		/// Each dispatch method tests the kinds in order and the first match wins, so a class that
		/// derives from another listed kind must be tested before it. A node that matches none of
		/// the tests is skipped without error.
		/// </summary>
		protected virtual void VisitAbstractLinkableElement(AbstractLinkableElement a, object o) {
			if(a is MethodDefinition) VisitMethodDefinition((MethodDefinition)a, o);
			else if(a is Declaration) VisitDeclaration((Declaration)a, o);
		}

		protected virtual void VisitTypeDefinition(TypeDefinition a, object o) {
			VisitAbstractNode(a.Type, o);
		}

		protected virtual void VisitAbstractSemanticElement(AbstractSemanticElement a, object o) {
			if(a is TypeDefinition) VisitTypeDefinition((TypeDefinition)a, o);
			else if(a is AbstractLinkableElement) VisitAbstractLinkableElement((AbstractLinkableElement)a, o);
		}

		/// <summary>
		/// Empty visit methods mark kinds whose children this walker does not descend into; they
		/// exist only as override points.
		/// </summary>
		protected virtual void VisitCommentElement(CommentElement a, object o) {
		}

		protected virtual void VisitAbstractElement(AbstractElement a, object o) {
			if(a is CommentElement) VisitCommentElement((CommentElement)a, o);
			else if(a is AbstractSemanticElement) VisitAbstractSemanticElement((AbstractSemanticElement)a, o);
		}



		protected virtual void VisitEnumerationItem(EnumerationItem a, object o) {
			VisitAbstractNode(a.Value, o);
		}



		protected virtual void VisitCompositeExpression(CompositeExpression a, object o) {
			VisitAbstractNode(a.Type, o);
			VisitAbstractNode(a.Operand, o);
		}

		protected virtual void VisitFunctionExpression(FunctionExpression a, object o) {
			VisitAbstractNode(a.Operand, o);
			// Child arrays are null-checked here, while single children such as Operand are passed
			// straight on because VisitAbstractNode tolerates null.
			if(a.Argument != null) {
				for(int N = 0; N < a.Argument.Length; N++)
					VisitAbstractNode(a.Argument[N], o);
			}
		}

		protected virtual void VisitArrayExpression(ArrayExpression a, object o) {
			VisitAbstractNode(a.Operand, o);
			if(a.Index != null) {
				for(int N = 0; N < a.Index.Length; N++)
					VisitAbstractNode(a.Index[N], o);
			}
		}

		protected virtual void VisitFieldExpression(FieldExpression a, object o) {
			VisitAbstractNode(a.Operand, o);
		}

		protected virtual void VisitSizeOfTypeExpression(SizeOfTypeExpression a, object o) {
			VisitAbstractNode(a.Operand, o);
		}

		protected virtual void VisitSizeOfExpression(SizeOfExpression a, object o) {
			VisitAbstractNode(a.Operand, o);
		}

		protected virtual void VisitCastExpression(CastExpression a, object o) {
			VisitAbstractNode(a.Operand, o);
			VisitAbstractNode(a.Type, o);
		}

		protected virtual void VisitTrinaryExpression(TrinaryExpression a, object o) {
			VisitAbstractNode(a.Condition, o);
			VisitAbstractNode(a.TrueResult, o);
			VisitAbstractNode(a.FalseResult, o);
		}

		protected virtual void VisitUnaryExpression(UnaryExpression a, object o) {
			VisitAbstractNode(a.Operand, o);
		}

		protected virtual void VisitBinaryExpression(BinaryExpression a, object o) {
			VisitAbstractNode(a.LeftOperand, o);
			VisitAbstractNode(a.RightOperand, o);
		}

		protected virtual void VisitAbstractOperatorExpression(AbstractOperatorExpression a, object o) {
			if(a is BinaryExpression) VisitBinaryExpression((BinaryExpression)a, o);
			else if(a is UnaryExpression) VisitUnaryExpression((UnaryExpression)a, o);
		}

		protected virtual void VisitStringConstant(StringConstant a, object o) {
		}
		protected virtual void VisitCharacterConstant(CharacterConstant a, object o) {
		}
		protected virtual void VisitRealConstant(RealConstant a, object o) {
		}
		protected virtual void VisitIntegerConstant(IntegerConstant a, object o) {
		}
		protected virtual void VisitAbstractConstantExpression(AbstractConstantExpression a, object o) {
			if(a is IntegerConstant) VisitIntegerConstant((IntegerConstant)a, o);
			else if(a is RealConstant) VisitRealConstant((RealConstant)a, o);
			else if(a is CharacterConstant) VisitCharacterConstant((CharacterConstant)a, o);
			else if(a is StringConstant) VisitStringConstant((StringConstant)a, o);
		}

		protected virtual void VisitNamedExpression(NamedExpression a, object o) {
		}

		/// <summary>
		/// Overriding a dispatch method such as this one intercepts every expression kind at once;
		/// calling the base method then continues to the specific Visit method for the node.
		/// </summary>
		protected virtual void VisitAbstractExpression(AbstractExpression a, object o) {
			if(a is NamedExpression) VisitNamedExpression((NamedExpression)a, o);
			else if(a is AbstractConstantExpression) VisitAbstractConstantExpression((AbstractConstantExpression)a, o);
			else if(a is AbstractOperatorExpression) VisitAbstractOperatorExpression((AbstractOperatorExpression)a, o);
			else if(a is TrinaryExpression) VisitTrinaryExpression((TrinaryExpression)a, o);
			else if(a is CastExpression) VisitCastExpression((CastExpression)a, o);
			else if(a is SizeOfExpression) VisitSizeOfExpression((SizeOfExpression)a, o);
			else if(a is SizeOfTypeExpression) VisitSizeOfTypeExpression((SizeOfTypeExpression)a, o);
			else if(a is FieldExpression) VisitFieldExpression((FieldExpression)a, o);
			else if(a is ArrayExpression) VisitArrayExpression((ArrayExpression)a, o);
			else if(a is FunctionExpression) VisitFunctionExpression((FunctionExpression)a, o);
			else if(a is CompositeExpression) VisitCompositeExpression((CompositeExpression)a, o);
		}



		protected virtual void VisitVarArgType(VarArgType a, object o) {
		}

		protected virtual void VisitEnumerationType(EnumerationType a, object o) {
			if(a.Item != null) {
				for(int N = 0; N < a.Item.Length; N++)
					VisitAbstractNode(a.Item[N], o);
			}
		}

		protected virtual void VisitCompositeType(CompositeType a, object o) {
			if(a.Field != null) {
				for(int N = 0; N < a.Field.Length; N++)
					VisitAbstractNode(a.Field[N], o);
			}
		}

		protected virtual void VisitNamedType(NamedType a, object o) {
		}

		protected virtual void VisitFunctionType(FunctionType a, object o) {
			if(a.Argument != null) {
				for(int N = 0; N < a.Argument.Length; N++)
					VisitAbstractNode(a.Argument[N], o);
			}
			// Argument entries are walked before Base, so an override that collects types in
			// visiting order sees the arguments first.
			VisitAbstractNode(a.Base, o);
		}

		protected virtual void VisitArrayType(ArrayType a, object o) {
			if(a.Dimension != null) {
				for(int N = 0; N < a.Dimension.Length; N++)
					VisitAbstractNode(a.Dimension[N], o);
			}
			VisitAbstractNode(a.Base, o);
		}

		protected virtual void VisitIndirectType(IndirectType a, object o) {
			VisitAbstractNode(a.Base, o);
		}

		protected virtual void VisitAbstractCompoundType(AbstractCompoundType a, object o) {
			if(a is IndirectType) VisitIndirectType((IndirectType)a, o);
			else if(a is ArrayType) VisitArrayType((ArrayType)a, o);
			else if(a is FunctionType) VisitFunctionType((FunctionType)a, o);
		}

		protected virtual void VisitComplexType(ComplexType a, object o) {
			VisitAbstractNode(a.PrecisionExpression, o);
		}

		protected virtual void VisitImaginaryType(ImaginaryType a, object o) {
			VisitAbstractNode(a.PrecisionExpression, o);
		}

		protected virtual void VisitRealType(RealType a, object o) {
			VisitAbstractNode(a.PrecisionExpression, o);
		}

		protected virtual void VisitAbstractRealType(AbstractRealType a, object o) {
			if(a is RealType) VisitRealType((RealType)a, o);
			else if(a is ImaginaryType) VisitImaginaryType((ImaginaryType)a, o);
			else if(a is ComplexType) VisitComplexType((ComplexType)a, o);
		}

		protected virtual void VisitIntegerType(IntegerType a, object o) {
			VisitAbstractNode(a.PrecisionExpression, o);
		}

		protected virtual void VisitBoolType(BoolType a, object o) {
			VisitAbstractNode(a.PrecisionExpression, o);
		}

		protected virtual void VisitVoidType(VoidType a, object o) {
			VisitAbstractNode(a.PrecisionExpression, o);
		}

		protected virtual void VisitAbstractPrimitiveType(AbstractPrimitiveType a, object o) {
			if(a is VoidType) VisitVoidType((VoidType)a, o);
			else if(a is BoolType) VisitBoolType((BoolType)a, o);
			else if(a is IntegerType) VisitIntegerType((IntegerType)a, o);
			else if(a is AbstractRealType) VisitAbstractRealType((AbstractRealType)a, o);
		}

		/// <summary>
		/// Type nodes reached from declarations, casts and type definitions all enter through this
		/// chain. VisitAbstractPrimitiveType and VisitAbstractCompoundType split primitive and
		/// compound kinds further.
		/// </summary>
		protected virtual void VisitAbstractType(AbstractType a, object o) {
			if(a is AbstractPrimitiveType) VisitAbstractPrimitiveType((AbstractPrimitiveType)a, o);
			else if(a is AbstractCompoundType) VisitAbstractCompoundType((AbstractCompoundType)a, o);
			else if(a is NamedType) VisitNamedType((NamedType)a, o);
			else if(a is CompositeType) VisitCompositeType((CompositeType)a, o);
			else if(a is EnumerationType) VisitEnumerationType((EnumerationType)a, o);
			else if(a is VarArgType) VisitVarArgType((VarArgType)a, o);
		}



		/// <summary>
		/// All initializer entries are walked before any designator, so an override that pairs
		/// initializers with designators cannot rely on the visiting order to interleave them.
		/// </summary>
		protected virtual void VisitInitializerList(InitializerList a, object o) {
			if(a.Initializer != null) {
				for(int N = 0; N < a.Initializer.Length; N++)
					VisitAbstractNode(a.Initializer[N], o);
			}
			if(a.Designator != null) {
				for(int N = 0; N < a.Designator.Length; N++)
					VisitAbstractNode(a.Designator[N], o);
			}
		}

		protected virtual void VisitInitializer(Initializer a, object o) {
			VisitAbstractNode(a.Expression, o);
			if(a.Designator != null) {
				for(int N = 0; N < a.Designator.Length; N++)
					VisitAbstractNode(a.Designator[N], o);
			}
		}

		protected virtual void VisitAbstractInitializer(AbstractInitializer a, object o) {
			if(a is Initializer) VisitInitializer((Initializer)a, o);
			else if(a is InitializerList) VisitInitializerList((InitializerList)a, o);
		}



		protected virtual void VisitFieldDesignator(FieldDesignator a, object o) {
		}

		/// <summary>
		/// Index designators carry an expression to walk, while VisitFieldDesignator has no child
		/// nodes to descend into.
		/// </summary>
		protected virtual void VisitIndexDesignator(IndexDesignator a, object o) {
			VisitAbstractNode(a.Index, o);
		}

		protected virtual void VisitAbstractDesignator(AbstractDesignator a, object o) {
			if(a is IndexDesignator) VisitIndexDesignator((IndexDesignator)a, o);
			else if(a is FieldDesignator) VisitFieldDesignator((FieldDesignator)a, o);
		}




		/// <summary>
		/// A compound statement's children are visited in array order, each with the compound
		/// statement on Context beneath it.
		/// </summary>
		protected virtual void VisitCompoundStatement(CompoundStatement a, object o) {
			if(a.Statement != null) {
				for(int N = 0; N < a.Statement.Length; N++)
					VisitAbstractNode(a.Statement[N], o);
			}
		}

		protected virtual void VisitContinueStatement(ContinueStatement a, object o) {
		}

		protected virtual void VisitBreakStatement(BreakStatement a, object o) {
		}

		protected virtual void VisitGotoStatement(GotoStatement a, object o) {
		}

		protected virtual void VisitCommentStatement(CommentStatement a, object o) {
		}

		protected virtual void VisitDeclarationStatement(DeclarationStatement a, object o) {
			VisitAbstractNode(a.Declaration, o);
		}

		protected virtual void VisitReturnStatement(ReturnStatement a, object o) {
			VisitAbstractNode(a.Expression, o);
		}

		/// <summary>
		/// Children are visited as Init, Update, Statement, then Expression, which is not the order
		/// they run in; a subclass that needs another order must override this method.
		/// </summary>
		protected virtual void VisitForStatement(ForStatement a, object o) {
			VisitAbstractNode(a.Init, o);
			VisitAbstractNode(a.Update, o);
			VisitAbstractNode(a.Statement, o);
			VisitAbstractNode(a.Expression, o);
		}

		protected virtual void VisitLoopStatement(LoopStatement a, object o) {
			VisitAbstractNode(a.Statement, o);
			VisitAbstractNode(a.Expression, o);
		}

		protected virtual void VisitAbstractLoopStatement(AbstractLoopStatement a, object o) {
			if(a is LoopStatement) VisitLoopStatement((LoopStatement)a, o);
			else if(a is ForStatement) VisitForStatement((ForStatement)a, o);
		}

		/// <summary>
		/// The else branch is visited first, then Statement, then the condition Expression, the
		/// reverse of their order in source text.
		/// </summary>
		protected virtual void VisitIfStatement(IfStatement a, object o) {
			VisitAbstractNode(a.ElseStatement, o);
			VisitAbstractNode(a.Statement, o);
			VisitAbstractNode(a.Expression, o);
		}

		protected virtual void VisitSwitchStatement(SwitchStatement a, object o) {
			VisitAbstractNode(a.Statement, o);
			VisitAbstractNode(a.Expression, o);
		}

		protected virtual void VisitLabeledStatement(LabeledStatement a, object o) {
			VisitAbstractNode(a.Statement, o);
			VisitAbstractNode(a.Expression, o);
		}

		protected virtual void VisitAbstractCombinationStatement(AbstractCombinationStatement a, object o) {
			if(a is LabeledStatement) VisitLabeledStatement((LabeledStatement)a, o);
			else if(a is SwitchStatement) VisitSwitchStatement((SwitchStatement)a, o);
			else if(a is IfStatement) VisitIfStatement((IfStatement)a, o);
			else if(a is AbstractLoopStatement) VisitAbstractLoopStatement((AbstractLoopStatement)a, o);
		}

		protected virtual void VisitExpressionStatement(ExpressionStatement a, object o) {
			VisitAbstractNode(a.Expression, o);
		}

		protected virtual void VisitAbstractExpressionStatement(AbstractExpressionStatement a, object o) {
			if(a is ExpressionStatement) VisitExpressionStatement((ExpressionStatement)a, o);
			else if(a is AbstractCombinationStatement) VisitAbstractCombinationStatement((AbstractCombinationStatement)a, o);
			else if(a is ReturnStatement) VisitReturnStatement((ReturnStatement)a, o);
		}

		protected virtual void VisitAbstractStatement(AbstractStatement a, object o) {
			if(a is AbstractExpressionStatement) VisitAbstractExpressionStatement((AbstractExpressionStatement)a, o);
			else if(a is DeclarationStatement) VisitDeclarationStatement((DeclarationStatement)a, o);
			else if(a is CommentStatement) VisitCommentStatement((CommentStatement)a, o);
			else if(a is GotoStatement) VisitGotoStatement((GotoStatement)a, o);
			else if(a is BreakStatement) VisitBreakStatement((BreakStatement)a, o);
			else if(a is ContinueStatement) VisitContinueStatement((ContinueStatement)a, o);
			else if(a is CompoundStatement) VisitCompoundStatement((CompoundStatement)a, o);
		}




		/// <summary>
		/// Central entry for every child visit. For a null child, a null is pushed and popped and
		/// no test matches, so callers need no checks for missing optional parts.
		/// </summary>
		protected virtual void VisitAbstractNode(AbstractNode a, object o) {
			Context.Add(a);
			// The order of these tests decides which chain a node enters if it belongs to more
			// than one listed base class; only the first matching chain runs.
			if(a is AbstractStatement) VisitAbstractStatement((AbstractStatement)a, o);
			else if(a is AbstractDesignator) VisitAbstractDesignator((AbstractDesignator)a, o);
			else if(a is AbstractInitializer) VisitAbstractInitializer((AbstractInitializer)a, o);
			else if(a is AbstractType) VisitAbstractType((AbstractType)a, o);
			else if(a is AbstractExpression) VisitAbstractExpression((AbstractExpression)a, o);
			else if(a is EnumerationItem) VisitEnumerationItem((EnumerationItem)a, o);
			else if(a is AbstractElement) VisitAbstractElement((AbstractElement)a, o);
			else if(a is Elements) VisitElements((Elements)a, o);
			// Pops the entry pushed above, so Context again ends with the parent when control
			// returns to the caller. An override of this method must keep the push and pop paired.
			Context.RemoveAt(Context.Count-1);
		}
	}
}
