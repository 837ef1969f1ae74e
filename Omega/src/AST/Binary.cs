/*
 * Base AST node for two-operand expressions, holding left and right operands L and R.
 */
namespace Omega.AST
{
	public class Binary: Expression
	{
		protected Expression L,R;

		public Binary(Expression L, Expression R)
		{
			this.L=L;
			this.R=R;
		}

		public Expression Left
		{
			get { return L; }
		}

		public Expression Right
		{
			get { return R; }
		}


	}
}
