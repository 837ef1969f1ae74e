namespace Omega.AST
{
	public class Relation: Expression
	{
		/// <summary>
		/// An equality or a greater-or-equal constraint between two linear sides.
		/// </summary>
		protected bool G;	// G: is greater than or equals (false is equals)
		protected Coefficients L;
		protected Coefficients R;
		
		public Relation(Coefficients L, Coefficients R, bool G)
		{
			this.L=L;
			this.R=R;
			this.G=G;
		}

		public bool IsGEQ
		{
			get { return G; }

		}

		public Coefficients Coefficients
		{
			// Moves everything to one side, so L = R becomes L - R = 0 and L >= R becomes L - R >=
			// 0.
			get { return (Coefficients)(L-R); }
		}
	}
}
