using System;

namespace GALDALIA.Core.Grammars.Symbols
{
	/// <summary>
	/// An optional part of an alternative (Grammar.O); the grammar expands it into the
	/// alternatives with and without its sequence.
	/// </summary>
	[Serializable]
	public class VirtualSymbol : Symbol
	{
		protected Sequence s; public Sequence Sequence {get{return s;}}
		public VirtualSymbol(Sequence s) : base("[" + s + " ]") {this.s= s;}
	}
}
