using System;
using System.Collections;
using System.Diagnostics;
using GALDALIA.Core.Grammars.Symbols;
using GALDALIA.Core.Grammars.Reductions;

namespace GALDALIA.Core.Grammars
{
	public class Grammar
	{
		protected static Alternative e = new Alternative();
		protected static EndOfFile eof = new EndOfFile();

		protected Hashtable p; // Production map
		protected NonTerminal x; public NonTerminal S {get{return x;} set{x= value;}}
		public Grammar()
		{
			p= new Hashtable();
			x= N("S");
		}
		public ICollection NonTerminals
		{get{return p.Keys;}}
		protected void ProcessAlternatives(Sequence a, Reduction ar, int i, 
			Sequence c, int ci, int[] x, ref Alternatives r)
		{
			if (a.Count == 0)
				// Reached end of sequence with possible translation.
				// Create a new alternative from the terminal-only sequence and the
				// translation with int[].
				if (ar != null) r |= c + X(ar, (int[]) x.Clone());
				else r |= (Alternative) c;
			else if (a[0] is GALDALIA.Core.Grammars.Symbols.PhysicalSymbol)
			{
				// Indexes of physical symbols after '[': x[i]==ci
				x[i]= ci;
				// x[i] maps slot i of the declared sequence to a position in the expanded sequence
				// c.
				ProcessAlternatives(a.Tail(1), ar, i+1, c + a[0], ci+1, x, ref r);
			}
			else
			{
				Debug.Assert(a[0] is VirtualSymbol);
				// Each optional symbol doubles the alternatives: one branch splices its sequence
				// in, the other skips it.
				Sequence s= ((VirtualSymbol) a[0]).Sequence;
				// Now we process s & a[1..]
				ProcessAlternatives(s + a.Tail(1), ar, i, c, ci, x, ref r);
				// After processing s there should be a suffix of a
				// because s is the longest sequence at the beginning
				// of s & a[1..] consisting of physical symbols only.
				// We process this suffix after marking all symbols in it
				// as '['s for the relations.
				for (int j= 0; j < s.DeepCount; j++) x[i+j]= -1;
				// Second branch leaves the optional part out: its DeepCount slots stay -1, and the
				// scan resumes past them in x.
				ProcessAlternatives(a.Tail(1), ar, i + s.DeepCount, c, ci, x, ref r);
			}
		}
		// Setter with the expansion of virtual symbols:
		public Alternatives this[NonTerminal s]
		{
			get {return (Alternatives) p[s];}
			set
			{
				// Replaces any earlier alternatives for s; each optional part in value is expanded
				// here.
				Alternatives t= new Alternatives();
				foreach(Alternative a in value)
				{
					if (a.Reduction == null)
						Console.WriteLine("Warning: A production for {0} has no " +
							"associated reduction!", s);
					// int[] has length = DeepCount:
					ProcessAlternatives(a.Sequence, a.Reduction, 0, new Sequence(),
						0, new int[a.Sequence.DeepCount], ref t);
				}
				p[s]= t;
			}
		}
		public void MakeList(NonTerminal s, NonTerminal e)
		{
			// Left-recursive list: the first element creates the list, each later one is appended.
			this[s]= e + Reductions.Common.RCreateList | s + e + Reductions.Common.RAddToList;
		}
		// Dictionary of all non-terminals for fast access (i.e. for Table):
		public Hashtable NonTerminalDictionary
		{get{
			Hashtable d = new Hashtable();
			int i= 0;
			// Indexes follow Hashtable enumeration order, so they are only consistent within one
			// returned dictionary.
			foreach (NonTerminal s in NonTerminals) d[s]= i++;
			return d;
		}}
		// Some functions to define a grammar in C#:
		public static Terminal T(string s) {return new Terminal(s);}
		public static NonTerminal N(string s) {return new NonTerminal(s);}
		public static Alternative E {get{return e;}}
		public static EndOfFile EOF {get{return eof;}}
		/// <summary>
		/// Wraps r so it runs through a Translation holding the position map x.
		/// </summary>
		static public Reduction X(Reduction r, params int[] x)
		{
			Translation t= new Translation(r, x);
			return new Reduction(t.Execute);
		}
		public static VirtualSymbol O(Sequence s) {return new VirtualSymbol(s);}

	}
}
