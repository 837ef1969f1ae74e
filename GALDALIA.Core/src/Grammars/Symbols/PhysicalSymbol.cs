using System;

namespace GALDALIA.Core.Grammars.Symbols
{
	/// <summary>
	/// A symbol that stands in the parsed input or the parser's stack, as opposed to a
	/// VirtualSymbol, which the grammar expands away.
	/// </summary>
	[Serializable]
	public abstract class PhysicalSymbol : Symbol
	{
		public PhysicalSymbol(string name) : base(name) {}
	}
}
