/*
 * AST node wrapping a single operand expression E, exposed read-only.
 */
namespace Omega.AST
{
	public class Not: Expression
	{
		protected Expression E;
		
		public Not(Expression E)
		{
			this.E=E;
		}

		public Expression Expression
		{
			get { return E; }
		}


	}
}
