using System;
using System.Collections;
using GALDALIA.Core.Grammars.Symbols;
using GALDALIA.Core.Grammars.Reductions;

namespace GALDALIA.Core.Grammars
{
	/// <summary>
	/// A sequence of symbols: the right-hand side of an alternative, or the tokens of a lexed file.
	/// </summary>
	[Serializable]
	public class Sequence
	{
		protected ArrayList l;
		public Sequence() {l= new ArrayList();}
		public Sequence(Symbol s) : this() {l.Add(s);}
		public int Count
		{get{return l.Count;}}
		public Symbol this[int i]
		{get{return (Symbol) l[i];}}
		public void Add(Symbol s) {l.Add(s);}
		public Sequence Tail(int n)
		{
			Sequence t= new Sequence();
			t.l.AddRange(l.GetRange(n, l.Count - n));
			return t;
		}
		// The physical symbols, counted inside optional parts too:
		public int DeepCount
		{get{
			int n= 0;
			foreach (Symbol s in l)
				n+= (s is VirtualSymbol) ? ((VirtualSymbol) s).Sequence.DeepCount : 1;
			return n;
		}}
		public static implicit operator Sequence(Symbol s) {return new Sequence(s);}
		public static Sequence operator +(Sequence a, Sequence b)
		{
			Sequence c= new Sequence();
			c.l.AddRange(a.l);
			c.l.AddRange(b.l);
			return c;
		}
		public static Alternative operator +(Sequence a, Reduction r)
		{
			return new Alternative(a, r);
		}
		public override string ToString()
		{
			string s= "";
			foreach (Symbol x in l) s+= " " + x;
			return s;
		}
	}
}
