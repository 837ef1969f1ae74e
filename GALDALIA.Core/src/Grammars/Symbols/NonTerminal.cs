/*
 * A nonterminal grammar symbol, equal to any symbol with its name.
 */
using System;

namespace GALDALIA.Core.Grammars.Symbols
{
	[Serializable]
	public class NonTerminal : PhysicalSymbol
	{
		public NonTerminal(string name) : base(name) {}
	}
}
