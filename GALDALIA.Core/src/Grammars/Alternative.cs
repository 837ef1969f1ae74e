using System;
using GALDALIA.Core.Grammars.Reductions;

namespace GALDALIA.Core.Grammars
{
	/// <summary>
	/// One right-hand side of a nonterminal with the reduction that builds its value.
	/// </summary>
	[Serializable]
	public class Alternative
	{
		protected Sequence s; public Sequence Sequence {get{return s;}}
		protected Reduction r; public Reduction Reduction {get{return r;}}
		public Alternative() : this(new Sequence(), null) {}
		public Alternative(Sequence s, Reduction r)
		{
			this.s= s;
			this.r= r;
		}
		public static explicit operator Alternative(Sequence s) {return new Alternative(s, null);}
		public static Alternatives operator |(Alternative a, Alternative b)
		{
			return (Alternatives) a | b;
		}
		public override string ToString()
		{
			return s.ToString();
		}
	}
}
