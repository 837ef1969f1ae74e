/*
 * Turns a tree of C program elements into C source text and writes it to the file given at
 * construction. Execute resets the shared state, renders every top-level element, and writes the
 * result in one call. Rendering recurses through the base class's dispatch methods into the
 * overrides here. Three pieces of state are shared across calls. Indentation is raised before
 * nested output and lowered afterwards. FlatInitializerList counts enclosing compound literals.
 * TypeValueStack holds the declarator text that each type wraps as types are rendered from the
 * outside in.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using GALDALIA.Core;
using GALDALIA.Core.ASTs;
using GALDALIA.Core.Passes;
using GALDALIA.C;

namespace GALDALIA.C
{
	public class CRenderer: Renderer
	{
		/// <summary>
		/// Path of the output file.
		/// </summary>
		protected string f;
		/// <summary>
		/// Number of leading tabs. Every method that raises it lowers it again before returning, so
		/// it is balanced after each call.
		/// </summary>
		protected int Indentation;
		/// <summary>
		/// Depth of enclosing compound literals; while it is above zero, initializer lists print on
		/// one line.
		/// </summary>
		protected int FlatInitializerList;
		protected const string NewLine="\r\n";
		/// <summary>
		/// Declarator strings. The top is the text the type being rendered must wrap, and null
		/// stands for an abstract type, as in a cast or sizeof.
		/// </summary>
		protected Stack TypeValueStack=new Stack();
		public CRenderer(string f) { this.f=f; }
		public override void Execute(ref Elements e,object o)
		{
			Indentation=0;
			FlatInitializerList=0;
			// The writer is closed in the finally block, so the handle is released even when
			// rendering throws.
			StreamWriter wr=new StreamWriter(f);
			try { wr.Write(RenderElements(e)); }
			finally { wr.Close(); }
		}
		/// <summary>
		/// For example, an Indentation of 2 yields two tabs.
		/// </summary>
		protected string Indent { get { return new string('\t',Indentation); } }
		public override string RenderFieldDesignator(FieldDesignator fd)
		{
			return String.Format(".{0}",fd.Field);
		}
		public override string RenderIndexDesignator(IndexDesignator id)
		{
			return String.Format("[{0}]",RenderAbstractExpression(id.Index));
		}
		/// <summary>
		/// Concatenates all designators and adds " = " only when there were any. For example, .a
		/// then [2] gives ".a[2] = ", and a plain initializer gives "".
		/// </summary>
		protected string RenderDesignation(AbstractInitializer i)
		{
			string d=String.Empty;
			if(i.Designator!=null)
			{
				foreach(AbstractDesignator cd in i.Designator)
					d+=RenderAbstractDesignator(cd);
			}
			return String.Format("{0}{1}",d,(d==String.Empty?d:" = "));
		}
		public override string RenderInitializer(Initializer i)
		{
			return RenderDesignation(i)+RenderAbstractExpression(i.Expression);
		}
		public override string RenderInitializerList(InitializerList il)
		{
			string s;
			// Inside a compound literal the list stays on one line, such as {1, 2}. Otherwise each
			// item goes on its own line one level deeper, and the closing brace sits at the
			// enclosing level because Indentation is restored first.
			if(FlatInitializerList>0)
				s=String.Format("{{{0}}}",Definitions.Join(il.Initializer,new Stringer(InitializerStringer),", "));
			else
			{
				Indentation++;
				s=String.Format("{{{0}{1}",NewLine,Definitions.Join(il.Initializer,new Stringer(IndentedInitializerStringer),",\r\n",JoinDelimiter.Back));
				Indentation--;
				s+=Indent+"}";
			}
			return RenderDesignation(il)+s;
		}
		public override string RenderNamedExpression(NamedExpression e)
		{
			return e.Name;
		}
		/// <summary>
		/// Appends U for unsigned and a length suffix only when the precision exceeds int. For
		/// example, an unsigned value with long precision gives "10UL". A wider precision matching
		/// neither long nor long long gets no length suffix.
		/// </summary>
		public override string RenderIntegerConstant(IntegerConstant c)
		{
			string s=c.Value;
			if(!c.Signed)
				s+="U";
			if(c.Precision>Definitions.IT_signed_int.Precision)
				if(c.Precision==Definitions.IT_signed_long_int.Precision)
					s+="L";
				else if(c.Precision==Definitions.IT_signed_long_long_int.Precision)
					s+="LL";
			return s;
		}
		public override string RenderRealConstant(RealConstant c)
		{
			// "G17" keeps enough digits for the double value to round-trip, and the invariant culture
			// keeps the point whatever the locale.
			string s=c.Value.ToString("G17",CultureInfo.InvariantCulture);
			// A whole value such as 2 keeps a point, so it stays a floating constant.
			if(s.IndexOfAny(new char[]{'.','E'})<0)
				s+=".0";
			// Double gets no suffix. For example, 2.5 with float precision gives "2.5F".
			if(c.Precision!=Definitions.RT_double.Precision)
				if(c.Precision==Definitions.RT_float.Precision)
					s+="F";
				else if(c.Precision==Definitions.RT_long_double.Precision)
					s+="L";
			return s;
		}				
		/// <summary>
		/// Value is written between the quotes unchanged, so it must already be in C escaped form.
		/// </summary>
		public override string RenderCharacterConstant(CharacterConstant c)
		{
			return String.Format("{0}'{1}'",(c.Unicode?"L":String.Empty),c.Value);
		}
		public override string RenderStringConstant(StringConstant c)
		{
			return String.Format("{0}\"{1}\"",(c.Unicode?"L":String.Empty),c.Value);
		}
		/// <summary>
		/// PostOperation puts the operator after the operand (x++). Otherwise it goes before (-x).
		/// The operand is passed with its parent and side so grouping can add parentheses.
		/// </summary>
		public override string RenderUnaryExpression(UnaryExpression e)
		{
			return String.Format(Definitions.PostOperation(e)?"{1}{0}":"{0}{1}",Definitions.OperatorToString(e.Operator),
				RenderAbstractExpression(e.Operand,e,Renderer.Direction.Right));
		}
		/// <summary>
		/// Each operand carries its side so OperationNeedsGrouping can apply associativity.
		/// </summary>
		public override string RenderBinaryExpression(BinaryExpression e)
		{
			return String.Format("{0} {1} {2}",RenderAbstractExpression(e.LeftOperand,e,Renderer.Direction.Left),Definitions.OperatorToString(e.Operator),
				RenderAbstractExpression(e.RightOperand,e,Renderer.Direction.Right));
		}
		/// <summary>
		/// The condition is treated as a right operand and the false branch as a left operand. The
		/// true branch, enclosed by ? and :, is passed without a side.
		/// </summary>
		public override string RenderTrinaryExpression(TrinaryExpression e)
		{
			return String.Format("{0} ? {1} : {2}",RenderAbstractExpression(e.Condition,e,Renderer.Direction.Right),
				RenderAbstractExpression(e.TrueResult,e),RenderAbstractExpression(e.FalseResult,e,Renderer.Direction.Left));
		}
		public override string RenderCastExpression(CastExpression e)
		{
			// A null declarator renders the bare type name, for example "int *".
			return String.Format("({0}){1}",RenderAbstractType(e.Type,null),RenderAbstractExpression(e.Operand,e));
		}
		public override string RenderSizeOfExpression(SizeOfExpression e)
		{
			return String.Format("sizeof({0})",RenderAbstractExpression(e.Operand,e));
		}
		public override string RenderSizeOfTypeExpression(SizeOfTypeExpression e)
		{
			return String.Format("sizeof({0})",RenderAbstractType(e.Operand,null));
		}
		public override string RenderFieldExpression(FieldExpression e)
		{
			return String.Format("{0}.{1}",RenderAbstractExpression(e.Operand,e),e.Field);
		}
		public override string RenderArrayExpression(ArrayExpression e)
		{
			return String.Format("{0}[{1}]",RenderAbstractExpression(e.Operand,e),Definitions.Join(e.Index,new Stringer(ExpressionStringer),"]["));
		}
		public override string RenderFunctionExpression(FunctionExpression e)
		{
			return String.Format("{0}({1})",RenderAbstractExpression(e.Operand,e,Renderer.Direction.Right),
				Definitions.Join(e.Argument,new Stringer(ExpressionStringer),", "));
		}
		/// <summary>
		/// Raising the counter makes the list and any lists nested in it print inline, for example
		/// (struct P){1, 2}.
		/// </summary>
		public override string RenderCompositeExpression(CompositeExpression e)
		{
			FlatInitializerList++;
			string s=String.Format("({0}){1}",RenderAbstractType(e.Type,null),RenderInitializerList(e.Operand));
			FlatInitializerList--;
			return s;
		}
		/// <summary>
		/// Parentheses are needed when the parent's precedence value is lower than the child's. At
		/// equal values, a right-side child is grouped unless BackwardOperation(p) flips the side.
		/// So a - (b - c) keeps its parentheses, while (a - b) - c prints as a - b - c.
		/// </summary>
		protected override bool OperationNeedsGrouping(AbstractExpression e,AbstractNode p,Renderer.Direction d)
		{
			return Definitions.OperationPrecedence(p)<Definitions.OperationPrecedence(e) ||
				(Definitions.OperationPrecedence(p)==Definitions.OperationPrecedence(e) && (d==Renderer.Direction.Right^
				Definitions.BackwardOperation(p)));
		}
		protected override string Group(string s)
		{
			return String.Format("({0})",s);
		}
		/// <summary>
		/// The label or case line prints one level left of the current indentation. The labeled
		/// statement follows at the restored level.
		/// </summary>
		public override string RenderLabeledStatement(LabeledStatement s)
		{
			Indentation--;
			string ls;
			if(s.Case)
				if(s.Expression!=null)
					ls=String.Format("{0}case {1}:{2}",Indent,RenderAbstractExpression(s.Expression),NewLine);
				else
					ls=String.Format("{0}default:{1}",Indent,NewLine);
			else
				ls=String.Format("{0}{1}:{2}",Indent,s.Label,NewLine);
			Indentation++;
			return ls+IndentedStatementStringer(s.Statement);
		}
		public override string RenderExpressionStatement(ExpressionStatement s)
		{
			return String.Format("{0};",RenderAbstractExpression(s.Expression));
		}
		public override string RenderDeclarationStatement(DeclarationStatement s)
		{
			return String.Format("{0};",RenderDeclaration(s.Declaration));
		}
		public override string RenderCommentStatement(CommentStatement s)
		{
			return String.Format("/*{0}*/",s.Content);
		}
		/// <summary>
		/// Braces go one level out from the current indentation, and the contents stay at the
		/// current level. Callers raise Indentation first; for example, at level 1 inside an if,
		/// the braces land at 1 and the statements at 2.
		/// </summary>
		public override string RenderCompoundStatement(CompoundStatement s)
		{
			Indentation--;
			string cs=Indent+"{\r\n";
			Indentation++;
			cs+=Definitions.Join(s.Statement,new Stringer(IndentedStatementStringer),String.Empty);
			Indentation--;
			cs+=Indent+"}";
			Indentation++;
			return cs;
		}
		public override string RenderSwitchStatement(SwitchStatement s)
		{
			// The body is rendered one level deeper, so a compound body's braces line up with the
			// switch itself.
			string ss=String.Format("switch ({0}){1}",RenderAbstractExpression(s.Expression),NewLine);
			Indentation++;
			ss+=RenderAbstractStatement(s.Statement);
			Indentation--;
			return ss;
		}
		public override string RenderIfStatement(IfStatement s)
		{
			// The else keyword aligns with the if, and each branch is indented one level deeper.
			string ls=String.Format("if ({0}){1}",RenderAbstractExpression(s.Expression),NewLine);
			ls+=SubstatementStringer(s.Statement);
			if(s.ElseStatement!=null)
				ls+=Indent+"else\r\n"+SubstatementStringer(s.ElseStatement);
			return ls;
		}
		public override string RenderForStatement(ForStatement s)
		{
			return String.Format("for ({0}; {1}; {2}){3}{4}",RenderAbstractExpression(s.Init),RenderAbstractExpression(s.Expression),
				RenderAbstractExpression(s.Update),NewLine,SubstatementStringer(s.Statement));
		}
		public override string RenderLoopStatement(LoopStatement s)
		{
			string lp=String.Format("while ({0})",RenderAbstractExpression(s.Expression));
			// The do form ends with "while (...);". The plain while form adds a blank line after
			// its body.
			if(s.PostCheck)
				return "do\r\n"+IndentedStatementStringer(s.Statement)+Indent+lp+";\r\n";
			else
				return lp+NewLine+IndentedStatementStringer(s.Statement)+NewLine;
		}
		public override string RenderGotoStatement(GotoStatement s)
		{
			return String.Format("goto {0};",s.Target);
		}
		public override string RenderBreakStatement(BreakStatement s)
		{
			return "break;";
		}
		public override string RenderContinueStatement(ContinueStatement s)
		{
			return "continue;";
		}
		public override string RenderReturnStatement(ReturnStatement s)
		{
			return "return"+(s.Expression==null?"":" "+RenderAbstractExpression(s.Expression))+";";
		}
		/// <summary>
		/// Returns false as soon as any of the characters *&amp;[]() appears. An empty string
		/// returns true.
		/// </summary>
		protected bool OnlyIdentifier(string n)
		{
			foreach(char c in n)
				if("*&[]()".IndexOf(c)>=0)
					return false;
			return true;
		}
		public override string RenderAbstractStatement(AbstractStatement s)
		{
			// Statements that are not AbstractCombinationStatement get their line break here,
			// which is why the renderers above return text without one.
			string es=base.RenderAbstractStatement(s);
			if(!(s is AbstractCombinationStatement))
				es+=NewLine;
			return es;
		}
		public override string RenderEnumerationItem(EnumerationItem ei) 
		{
			throw new Exception();
		}
		public override string RenderEnumerationType(EnumerationType et) 
		{
			// Items go one per line, one level deeper, separated by commas. The closing brace is
			// followed by the declarator if one is set, for example "} e".
			string es;
			string qs=RenderAbstractTypeQualifiers(et);
			es=qs+"enum "+et.Name+NewLine+Indent+"{";
			Indentation++;
			es+=Definitions.Join(et.Item,new Stringer(IndentedEnumerationItemStringer),","+NewLine);
			Indentation--;
			return es+NewLine+Indent+"}"+PrependedCurrentTypeValue;
		}
		public override string RenderFunctionType(FunctionType ft) 
		{
			// The declarator is wrapped in the parameter list before being handed to the return
			// type. For example, f with parameter int a and base int becomes "int f(int a)".
			return RenderAbstractTypeQualifiers(ft)+RenderAbstractType(ft.Base,String.Format("{0}({1})",CurrentTypeValue,Definitions.Join(ft.Argument,new Stringer(DeclarationStringer),", ")));
		}
		public override string RenderArrayType(ArrayType at) 
		{
			// Qualifiers and static go only inside the first bracket, because tq is cleared after
			// it. A null dimension prints as *, and a null dimension list prints [] with the
			// qualifiers. For example, a with dimensions 3 and 4 and base int gives "int a[3][4]".
			string n=CurrentTypeValue;
			string tq=RenderAbstractTypeQualifiers(at);
			if(at.Static)
				tq="static "+tq;
			if(at.Dimension!=null)
			{
				foreach(AbstractExpression ec in at.Dimension)
				{
					n=String.Format("{0}[{1}{2}]",n,tq,ec!=null?RenderAbstractExpression(ec):"*");
					tq=String.Empty;
				}
			}
			else
				n=String.Format("{0}[{1}]",n,tq);
			return RenderAbstractType(at.Base,n); 
		}
		public override string RenderIndirectType(IndirectType it) 
		{
			if(it.Reference)
				throw new Exception();
			// A pointer to an array or function needs parentheses. For example, p as a pointer to
			// an array of 10 int goes "(*p)", then "(*p)[10]", then "int (*p)[10]". Qualifiers
			// follow the star. Reference types throw.
			return RenderAbstractType(it.Base,String.Format((it.Base is ArrayType || it.Base is FunctionType)?"(*{0}{1})":"*{0}{1}",RenderAbstractTypeQualifiers(it,JoinDelimiter.Front),PrependedCurrentTypeValue)); 
		}
		public override string RenderVarArgType(VarArgType t) 
		{
			return "...";
		}
		public override string RenderCompositeType(CompositeType ct) 
		{
			// Fields render as elements, one per line, one level deeper. Each field declaration
			// gets its semicolon from RenderAbstractElement.
			string cs=RenderAbstractTypeQualifiers(ct),ts=cs;
			cs=ts+(ct.Union?"union":"struct")+" "+ct.Name+NewLine+Indent+"{\r\n";
			Indentation++;
			cs+=Definitions.Join(ct.Field,new Stringer(IndentedElementStringer),NewLine);
			Indentation--;
			return cs+NewLine+Indent+"}"+PrependedCurrentTypeValue;
		}
		public override string RenderComplexType(ComplexType t) 
		{
			throw new Exception();
		}
		public override string RenderImaginaryType(ImaginaryType t) 
		{
			throw new Exception();
		}
		public override string RenderRealType(RealType t) 
		{
			throw new Exception();
		}
		public override string RenderIntegerType(IntegerType t) 
		{
			throw new Exception();
		}
		public override string RenderBoolType(BoolType t) 
		{
			throw new Exception();
		}
		public override string RenderVoidType(VoidType t) 
		{
			throw new Exception();
		}
		public override string RenderAbstractPrimitiveType(AbstractPrimitiveType apt) 
		{
			// For example, a const int named x gives "const int x", and with a null declarator
			// just "int".
			return String.Format("{0}{1}{2}",RenderAbstractTypeQualifiers(apt),Definitions.TypeToString(apt),PrependedCurrentTypeValue);
		}
		public override string RenderNamedType(NamedType nt) 
		{
			// Structure, union and enumeration names get their tag keyword, for example "struct
			// node".
			string ts=nt.Type==NameTypes.Structure?"struct ":nt.Type==NameTypes.Union?"union ":nt.Type==NameTypes.Enumeration?"enum ":String.Empty;
			return String.Format("{0}{1}{2}{3}",RenderAbstractTypeQualifiers(nt),ts,nt.Name,PrependedCurrentTypeValue);
		}
		protected string RenderAbstractTypeQualifiers(AbstractType t)
		{
			return RenderAbstractTypeQualifiers(t,JoinDelimiter.Back);
		}
		/// <summary>
		/// Qualifiers keep the order const, volatile, restrict. d tells Join on which side of the
		/// list the separator goes, so the qualifiers can precede a type name or follow a pointer
		/// star.
		/// </summary>
		protected string RenderAbstractTypeQualifiers(AbstractType t,JoinDelimiter d)
		{
			ArrayList al=new ArrayList();
			if(t.Constant)
				al.Add("const");
			if(t.Volatile)
				al.Add("volatile");
			if(t.Restricted)
				al.Add("restrict");
			return Definitions.Join(al," ",d);
		}
		/// <summary>
		/// Stack.Peek throws on an empty stack, so type renderers must be reached through
		/// RenderAbstractType(t, n), which pushes a value.
		/// </summary>
		protected string CurrentTypeValue { get { return (string)TypeValueStack.Peek(); } }
		/// <summary>
		/// A null declarator yields an empty string; otherwise a space and the declarator.
		/// </summary>
		protected string PrependedCurrentTypeValue { get { string s=CurrentTypeValue; return s!=null?" "+s:String.Empty; } }
		/// <summary>
		/// Each level pushes its own wrapped declarator and pops it afterwards, so nested types see
		/// only their own text.
		/// </summary>
		protected string RenderAbstractType(AbstractType t,string n)
		{
			TypeValueStack.Push(n);
			string s=RenderAbstractType(t);
			TypeValueStack.Pop();
			return s;
		}
		public override string RenderDeclaration(Declaration d)
		{
			// A negative precision marks a bit-field. Its width expression is appended after the
			// declarator and any initializer, for example "x : 3".
			string ds=RenderAbstractType(d.Type,d.Name)+(d.Value!=null?" = "+RenderAbstractInitializer(d.Value):String.Empty);
			if(d.Type is AbstractPrimitiveType)
			{
				AbstractPrimitiveType bt=(AbstractPrimitiveType)d.Type;
				if(bt.Precision<0)
					ds+=String.Format(" : {0}",RenderAbstractExpression(bt.PrecisionExpression));
			}
			return RenderElementSpecifiers(d)+ds;
		}
		public override string RenderTypeDefinition(TypeDefinition d)
		{
			return "typedef "+RenderAbstractType(d.Type,d.Name);
		}
		public override string RenderMethodDefinition(MethodDefinition d)
		{
			// The body is rendered at one level deeper, so a compound body's braces sit at the
			// definition's level. The final line break is then cut so RenderElements controls the
			// spacing between elements.
			string ms=RenderAbstractType(d.Type,d.Name)+NewLine;
			Indentation++;
			ms+=RenderAbstractStatement(d.Body);
			Indentation--;
			return RenderElementSpecifiers(d)+ms.Substring(0,ms.Length-NewLine.Length);
		}
		public override string RenderCommentElement(CommentElement e)
		{
			return String.Format("{0}/*{1}*/",Indent,e.Content);
		}
		public override string RenderAbstractElement(AbstractElement e)
		{
			// Top-level declarations and typedefs get their semicolon here. Declaration statements
			// call RenderDeclaration directly and add their own semicolon, so none is doubled.
			return base.RenderAbstractElement(e)+(e is Declaration || e is TypeDefinition?";":String.Empty);
		}
		public override string RenderElements(Elements e)
		{
			// Top-level elements are separated by one blank line.
			return Definitions.Join(e.Element,new Stringer(IndentedElementStringer),"\r\n\r\n");
		}
		protected string RenderElementSpecifiers(AbstractElement e)
		{
			// Linkage is asserted to imply static storage: external gives "extern ", internal
			// gives "static ". When an assertion is not active, the null result adds nothing,
			// since string concatenation treats null as empty.
			if(e is Declaration)
			{
				Declaration d=(Declaration)e;
				if(d.Linkage!=Linkage.None)
				{
					System.Diagnostics.Debug.Assert(d.Storage==Storage.Static);
					if(d.Linkage==Linkage.External)
						return "extern ";
					else if(d.Linkage==Linkage.Internal)
						return "static ";
					else
					{
						System.Diagnostics.Debug.Assert(false,"invalid linkage");
						return null;
					}
				}
				else if(d.Storage==Storage.Register)
					return "register ";
				else if(d.Storage==Storage.Automatic)
					return String.Empty;
				else
				{
					System.Diagnostics.Debug.Assert(false,"static storage + no linkage prohibited");
					return null;
				}
			}
			else if(e is TypeDefinition)
				return "typedef ";
			else if(e is MethodDefinition)
			{
				MethodDefinition md=(MethodDefinition)e;
				if(md.Linkage==Linkage.External)
					return "extern ";
				else if(md.Linkage==Linkage.Internal)
					return "static ";
				else
					return String.Empty;
			}
			else
			{
				System.Diagnostics.Debug.Assert(false,"invalid element");
				return null;
			}
		}
		/// <summary>
		/// These stringers adapt the render methods to the object-taking Stringer delegate used by
		/// Definitions.Join.
		/// </summary>
		protected string InitializerStringer(object o)
		{
			return RenderAbstractInitializer((AbstractInitializer)o);
		}
		protected string IndentedInitializerStringer(object o)
		{
			return Indent+InitializerStringer(o);
		}
		protected string ExpressionStringer(object o)
		{
			return RenderAbstractExpression((AbstractExpression)o);
		}
		/// <summary>
		/// A non-compound substatement gets its indent prefix here. A compound one prints its own
		/// braces one level out.
		/// </summary>
		protected string SubstatementStringer(AbstractStatement s)
		{
			Indentation++;
			string ss=RenderAbstractStatement(s);
			if(!(s is CompoundStatement))
				ss=Indent+ss;
			Indentation--;
			return ss;
		}
		protected string IndentedStatementStringer(object o)
		{
			string ss;
			// Labeled statements adjust their own indentation. Compound statements are raised a
			// level so their braces land at the current one.
			if(o is LabeledStatement)
				ss=RenderAbstractStatement((AbstractStatement)o);
			else if(o is CompoundStatement)
			{
				Indentation++;
				ss=RenderAbstractStatement((AbstractStatement)o);
				Indentation--;
			}
			else if(o is AbstractStatement)
				ss=Indent+RenderAbstractStatement((AbstractStatement)o);
			else
			{
				System.Diagnostics.Debug.Assert(false,"invalid element");
				return null;
			}
			return ss;
		}
		protected string IndentedEnumerationItemStringer(object o)
		{
			EnumerationItem ei=(EnumerationItem)o;
			return Indent+ei.Name+(ei.Value!=null?" = "+RenderAbstractExpression(ei.Value):String.Empty);
		}
		protected string DeclarationStringer(object o)
		{
			return RenderDeclaration((Declaration)o);
		}
		protected string IndentedElementStringer(object o)
		{
			return Indent+RenderAbstractElement((AbstractElement)o);
		}
	}
}
