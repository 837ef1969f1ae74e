// Stand-in for the XTensions.OOCodeDOM helper library, which no registry serves: the expression
// wrapper that lets code built with Make use C# operators. Only what GTransformation calls.
using System.CodeDom;

namespace XTensions.OOCodeDOM
{
	public class Expression
	{
		CodeExpression e;
		public Expression(CodeExpression e) { this.e = e; }
		public static implicit operator CodeExpression(Expression x) { return x.e; }

		static Expression Binary(Expression a, CodeBinaryOperatorType o, Expression b)
		{
			return new Expression(new CodeBinaryOperatorExpression(a, o, b));
		}
		public static Expression operator +(Expression a, Expression b) { return Binary(a, CodeBinaryOperatorType.Add, b); }
		public static Expression operator -(Expression a, Expression b) { return Binary(a, CodeBinaryOperatorType.Subtract, b); }
		public static Expression operator <(Expression a, Expression b) { return Binary(a, CodeBinaryOperatorType.LessThan, b); }
		public static Expression operator >(Expression a, Expression b) { return Binary(a, CodeBinaryOperatorType.GreaterThan, b); }
		public static Expression operator ==(Expression a, Expression b) { return Binary(a, CodeBinaryOperatorType.IdentityEquality, b); }
		public static Expression operator !=(Expression a, Expression b) { return Binary(a, CodeBinaryOperatorType.IdentityInequality, b); }
		public Expression this[Expression index]
		{
			get { return new Expression(new CodeArrayIndexerExpression(e, index)); }
		}
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}
}
