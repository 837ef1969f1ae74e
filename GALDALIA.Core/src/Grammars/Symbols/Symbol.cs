using System;
using GALDALIA.Core.Grammars.Reductions;

namespace GALDALIA.Core.Grammars.Symbols
{
	/// <summary>
	/// A grammar symbol. Grammars and lexers make separate instances of one symbol, so symbols
	/// are equal, and hash, by name.
	/// </summary>
	[Serializable]
	public abstract class Symbol
	{
		protected string name; public string Name {get{return name;}}
		public Symbol(string name) {this.name= name;}
		public override bool Equals(object o)
		{
			return o is Symbol && ((Symbol) o).name == name;
		}
		public override int GetHashCode()
		{
			return name.GetHashCode();
		}
		public override string ToString()
		{
			return name;
		}
		// The grammar DSL: symbol + symbol gives a Sequence, symbol + reduction an Alternative.
		public static Sequence operator +(Symbol a, Symbol b)
		{
			return new Sequence(a) + b;
		}
		public static Alternative operator +(Symbol a, Reduction r)
		{
			return new Sequence(a) + r;
		}
	}
}
