// Stand-in for the XTensions.OOCodeDOM helper library, which no registry serves: short factory
// methods for System.CodeDom objects, and the C# source of a compile unit. Only what
// GTransformation calls.
using System;
using System.CodeDom;
using System.IO;
using System.Reflection;
using Microsoft.CSharp;

namespace XTensions.OOCodeDOM
{
	public enum Language { CCS }

	public static class Make
	{
		public static Expression This { get { return new Expression(new CodeThisReferenceExpression()); } }
		public static Expression FieldReference(CodeExpression target, string name) { return new Expression(new CodeFieldReferenceExpression(target, name)); }
		public static Expression VariableReference(string name) { return new Expression(new CodeVariableReferenceExpression(name)); }
		public static CodeTypeReferenceExpression TypeReference(Type t) { return new CodeTypeReferenceExpression(t); }
		public static CodeTypeReferenceExpression TypeReference(string name) { return new CodeTypeReferenceExpression(name); }
		public static Expression Invoke(CodeExpression target, string method, CodeExpression[] arguments) { return new Expression(new CodeMethodInvokeExpression(target, method, arguments)); }
		public static CodeExpression[] Expressions(params CodeExpression[] e) { return e; }
		public static Expression NewExpression(Type t, CodeExpression[] arguments) { return new Expression(new CodeObjectCreateExpression(t, arguments)); }
		public static Expression Constant(object value) { return new Expression(new CodePrimitiveExpression(value)); }
		public static Expression Snippet(string text) { return new Expression(new CodeSnippetExpression(text)); }
		public static Expression Cast(Type t, CodeExpression e) { return new Expression(new CodeCastExpression(t, e)); }

		public static CodeStatement Statement(CodeExpression e) { return new CodeExpressionStatement(e); }
		public static CodeStatement[] Statements(params CodeStatement[] s) { return s; }
		public static CodeStatement AssignStatement(CodeExpression left, CodeExpression right) { return new CodeAssignStatement(left, right); }
		public static CodeStatement If(CodeExpression condition, CodeStatement[] then, CodeStatement[] otherwise) { return new CodeConditionStatement(condition, then, otherwise); }
		public static CodeStatement For(CodeStatement init, CodeExpression test, CodeStatement increment, CodeStatement[] body) { return new CodeIterationStatement(init, test, increment, body); }
		public static CodeStatement Return(CodeExpression e) { return new CodeMethodReturnStatement(e); }
		public static CodeStatement Declaration(Type t, string name, CodeExpression value) { return new CodeVariableDeclarationStatement(t, name, value); }

		public static CodeParameterDeclarationExpression Parameter(Type t, string name) { return new CodeParameterDeclarationExpression(t, name); }
		public static CodeParameterDeclarationExpression Parameter(Type t, string name, FieldDirection direction)
		{
			CodeParameterDeclarationExpression p = Parameter(t, name);
			p.Direction = direction;
			return p;
		}
		public static CodeParameterDeclarationExpression[] Parameters(params CodeParameterDeclarationExpression[] p) { return p; }

		public static CodeTypeMember Field(Type t, string name, MemberAttributes attributes)
		{
			CodeMemberField f = new CodeMemberField(t, name);
			f.Attributes = attributes;
			return f;
		}
		public static CodeTypeMember Method(string name, MemberAttributes attributes, Type result, CodeParameterDeclarationExpression[] parameters, CodeStatement[] statements)
		{
			CodeMemberMethod m = new CodeMemberMethod();
			m.Name = name;
			m.Attributes = attributes;
			m.ReturnType = new CodeTypeReference(result);
			m.Parameters.AddRange(parameters);
			m.Statements.AddRange(statements);
			return m;
		}
		public static CodeTypeDeclaration Declaration(string name, CodeTypeReferenceExpression b, TypeAttributes attributes, params CodeTypeMember[] members)
		{
			CodeTypeDeclaration d = new CodeTypeDeclaration(name);
			d.BaseTypes.Add(b.Type);
			d.TypeAttributes = attributes;
			d.Members.AddRange(members);
			return d;
		}
		public static CodeNamespace Namespace(string name, params CodeTypeDeclaration[] types)
		{
			CodeNamespace n = new CodeNamespace(name);
			n.Types.AddRange(types);
			return n;
		}
		public static CodeCompileUnit CompileUnit(CodeNamespace[] namespaces)
		{
			CodeCompileUnit u = new CodeCompileUnit();
			u.Namespaces.AddRange(namespaces);
			return u;
		}

		/// <summary>
		/// The source text of the compile unit in the language.
		/// </summary>
		public static string Source(this CodeCompileUnit u, Language l)
		{
			StringWriter w = new StringWriter();
			new CSharpCodeProvider().GenerateCodeFromCompileUnit(u, w, new System.CodeDom.Compiler.CodeGeneratorOptions());
			return w.ToString();
		}
	}
}
