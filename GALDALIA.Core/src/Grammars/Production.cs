/*
 * Pairs one left-hand non-terminal with one right-hand alternative and gives productions value
 * equality over both parts, so two separately built but equal productions compare and hash alike;
 * ToString shows them as "lhs ->rhs".
 */
using System;
using GALDALIA.Core.Grammars.Symbols;

namespace GALDALIA.Core.Grammars
{
	[Serializable]
	public class Production
	{
		protected NonTerminal lhs;
		protected Alternative rhs;
		public Production(NonTerminal lhs, Alternative rhs)
		{
			this.lhs= lhs;
			this.rhs= rhs;
		}
		public NonTerminal LHS
		{get{return lhs;}}
		public Alternative RHS
		{get{return rhs;}}
		public override bool Equals(object o)
		{
			Production p= (Production) o;
			return LHS.Equals(p.LHS) && RHS.Equals(p.RHS);
		}
		public override int GetHashCode()
		{
			// Equal productions have equal sides, so XOR of the two side hashes keeps hashing
			// consistent with Equals.
			return LHS.GetHashCode() ^ RHS.GetHashCode();
		}
		public override string ToString()
		{
			return String.Format("{0} ->{1}", LHS, RHS);
		}
	}
}
