using System;

namespace GALDALIA.Core.Grammars.Symbols
{
	/// <summary>
	/// A token kind, or a token when it carries the matched text as Value. Names are
	/// hierarchical: "_constant_integer_decimal" IsA "_constant_integer" IsA "_constant".
	/// </summary>
	[Serializable]
	public class Terminal : PhysicalSymbol
	{
		protected string v; public string Value {get{return v;}}
		public Terminal(string name) : base(name) {}
		public Terminal(string name, string value) : base(name) {v= value;}
		public bool IsA(Terminal t)
		{
			return name == t.name || name.StartsWith(t.name + "_");
		}
	}
}
