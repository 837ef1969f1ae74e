using System;
using System.Collections;
using GALDALIA.Core.Automatas;
using GALDALIA.Core.Exceptions;
using GALDALIA.Core.Grammars;
using GALDALIA.Core.Grammars.Symbols;

namespace GALDALIA.Core.Parsers
{
	/// <summary>
	/// A generalized LR parser over the DFA of a grammar's LR(0) items. Where the table offers
	/// several actions the branch forks; a reduction is taken only where the next token can
	/// follow its nonterminal. A branch dies when it has no action on the next token, or when one
	/// of its reductions throws.
	/// </summary>
	public class Parser
	{
		protected class Branch
		{
			public ArrayList States= new ArrayList();
			public ArrayList Values= new ArrayList();
			public ICloneable State;
			public Branch Clone()
			{
				Branch b= new Branch();
				b.States= (ArrayList) States.Clone();
				foreach (object v in Values) b.Values.Add(Global.Clone(v));
				b.State= (State == null) ? null : (ICloneable) State.Clone();
				return b;
			}
		}

		protected NonTerminal s;
		protected FA dfa;
		protected bool verbose;
		protected Hashtable follow= new Hashtable(); // NonTerminal -> ArrayList of terminals
		protected Hashtable follows= new Hashtable(); // "nonterminal token" -> bool
		protected int[] counters= new int[(int) Statistics.CounterCount];
		protected ArrayList checkSuccessSet= new ArrayList();
		/// <summary>
		/// The nonterminals whose reduction settles pending ambiguities: branches whose stacks
		/// then hold the same states are one reading, and only the first is kept.
		/// </summary>
		public ArrayList CheckSuccessSet {get{return checkSuccessSet;}}
		public int this[Statistics x] {get{return counters[(int) x];}}

		public Parser(NonTerminal s, FA dfa) : this(s, dfa, false) {}
		public Parser(NonTerminal s, FA dfa, bool verbose)
		{
			this.s= s;
			this.dfa= dfa;
			this.verbose= verbose;
			Follow();
		}

		// FOLLOW sets of the grammar's nonterminals, from their FIRST sets:
		protected void Follow()
		{
			ArrayList productions= new ArrayList();
			foreach (FA.State q in dfa.States)
				foreach (FA.State i in q.Items)
					if (i.Dot == 0 && i.Production != null && !productions.Contains(i.Production))
						productions.Add(i.Production);
			Hashtable first= new Hashtable(), nullable= new Hashtable();
			foreach (Production p in productions)
			{
				first[p.LHS]= new ArrayList();
				follow[p.LHS]= new ArrayList();
			}
			((ArrayList) follow[s]).Add(Grammar.EOF);
			bool changed= true;
			while (changed)
			{
				changed= false;
				foreach (Production p in productions)
				{
					Sequence q= p.RHS.Sequence;
					// FIRST(LHS) takes FIRST of each symbol up to the first one that isn't nullable.
					int k= 0;
					for (; k < q.Count; k++)
					{
						changed|= AddAll((ArrayList) first[p.LHS], First(q[k], first));
						if (!nullable.Contains(q[k])) break;
					}
					if (k == q.Count && !nullable.Contains(p.LHS)) {nullable[p.LHS]= true; changed= true;}
					// FOLLOW(B) for A -> x B y takes FIRST(y), and FOLLOW(A) where y is nullable.
					for (int j= 0; j < q.Count; j++)
					{
						if (!(q[j] is NonTerminal) || !follow.Contains(q[j])) continue;
						ArrayList f= (ArrayList) follow[q[j]];
						int m= j + 1;
						for (; m < q.Count; m++)
						{
							changed|= AddAll(f, First(q[m], first));
							if (!nullable.Contains(q[m])) break;
						}
						if (m == q.Count) changed|= AddAll(f, (ArrayList) follow[p.LHS]);
					}
				}
			}
		}

		protected static ArrayList First(Symbol x, Hashtable first)
		{
			if (first.Contains(x)) return (ArrayList) first[x];
			ArrayList t= new ArrayList();
			if (x is Terminal) t.Add(x);
			return t;
		}

		protected static bool AddAll(ArrayList to, ArrayList from)
		{
			bool added= false;
			foreach (object o in from.ToArray())
				if (!to.Contains(o)) {to.Add(o); added= true;}
			return added;
		}

		protected bool Follows(NonTerminal n, Terminal t)
		{
			string key= n.Name + " " + t.Name;
			if (!follows.Contains(key))
			{
				bool f= false;
				if (follow.Contains(n))
					foreach (Terminal x in (ArrayList) follow[n])
						f|= t.IsA(x);
				follows[key]= f;
			}
			return (bool) follows[key];
		}

		public object Parse(Sequence tokens)
		{
			ICloneable state= null;
			return Parse(tokens, ref state);
		}

		/// <summary>
		/// Parses the tokens and returns the value of the start symbol's reduction. Before each
		/// reduction state is set to the reducing branch's state object; afterwards it holds the
		/// winner's.
		/// </summary>
		public object Parse(Sequence tokens, ref ICloneable state)
		{
			counters= new int[(int) Statistics.CounterCount];
			Branch b= new Branch();
			b.States.Add(dfa.Start);
			b.Values.Add(null);
			b.State= state;
			ArrayList branches= new ArrayList(new object[] {b});
			Exception failure= null;
			for (int i= 0; i <= tokens.Count; i++)
			{
				Terminal t= (i < tokens.Count) ? (Terminal) tokens[i] : Grammar.EOF;
				ArrayList next= new ArrayList(), accepted= new ArrayList();
				bool check= false;
				failure= null;
				foreach (Branch x in branches)
					Step(x, t, next, accepted, ref state, ref check, ref failure);
				if (accepted.Count > 0)
				{
					Drop(accepted.Count - 1, "accepted reading");
					state= ((Branch) accepted[0]).State;
					return ((Branch) accepted[0]).Values[1];
				}
				if (check)
				{
					// Branches whose stacks hold the same states are one reading: the first is kept.
					Hashtable seen= new Hashtable();
					ArrayList kept= new ArrayList();
					foreach (Branch x in next)
					{
						string key= "";
						foreach (FA.State q in x.States) key+= q.Number + " ";
						if (seen.Contains(key)) Drop(1, "reading already found");
						else {seen[key]= true; kept.Add(x);}
					}
					next= kept;
				}
				if (next.Count == 0)
				{
					if (failure != null) throw failure;
					if (t is EndOfFile) throw new BCException(ExceptionType.Syntactic, UI.Code.bc_syntactic_001);
					throw new BCException(ExceptionType.Syntactic, UI.Code.bc_syntactic_000, t.Value ?? t.Name);
				}
				branches= next;
			}
			return null;
		}

		protected void Drop(int n, string why)
		{
			counters[(int) Statistics.Ambiguities]+= n;
			if (verbose && n > 0) Console.WriteLine("Dropped {0} branch(es): {1}", n, why);
		}

		// Takes the branch's actions on t until it shifts t, forking where several are offered.
		protected void Step(Branch b, Terminal t, ArrayList next, ArrayList accepted,
			ref ICloneable state, ref bool check, ref Exception failure)
		{
			FA.State top= (FA.State) b.States[b.States.Count - 1];
			ArrayList actions= new ArrayList();
			foreach (System.Collections.DictionaryEntry e in top.Next)
				if (e.Key is Terminal && t.IsA((Terminal) e.Key) && !actions.Contains(e.Value))
					actions.Add(e.Value);
			foreach (Production p in top.Reductions)
				if (Follows(p.LHS, t)) actions.Add(p);
			if (actions.Count == 0)
			{
				counters[(int) Statistics.SyntacticallyResolved]++;
				Drop(1, "no action on " + (t.Value ?? t.Name));
				return;
			}
			Branch[] forks= new Branch[actions.Count];
			forks[0]= b;
			for (int k= 1; k < actions.Count; k++) forks[k]= b.Clone();
			if (verbose && actions.Count > 1) Console.WriteLine("Fork: {0} actions on {1}", actions.Count, t.Value ?? t.Name);
			for (int k= 0; k < actions.Count; k++)
			{
				Branch c= forks[k];
				if (actions[k] is FA.State)
				{
					c.States.Add(actions[k]);
					c.Values.Add(t);
					next.Add(c);
				}
				else
				{
					Production p= (Production) actions[k];
					int n= p.RHS.Sequence.Count, at= c.Values.Count - n;
					object[] a= c.Values.GetRange(at, n).ToArray();
					c.Values.RemoveRange(at, n);
					c.States.RemoveRange(at, n);
					object v= null;
					try
					{
						state= c.State;
						if (p.RHS.Reduction != null) v= p.RHS.Reduction(a);
					}
					catch (Exception e)
					{
						counters[(int) Statistics.SemanticallyResolved]++;
						Drop(1, e.Message);
						failure= (e is BCException) ? e : new BCException(ExceptionType.Unpredicted, UI.Code.bc_unpredicted_001, e.Message);
						continue;
					}
					if (checkSuccessSet.Contains(p.LHS)) check= true;
					c.States.Add(((FA.State) c.States[at - 1]).Next[p.LHS]);
					c.Values.Add(v);
					// The start symbol reduced over the whole input is a reading of it.
					if (at == 1 && p.LHS.Equals(s) && t is EndOfFile) accepted.Add(c);
					else Step(c, t, next, accepted, ref state, ref check, ref failure);
				}
			}
		}
	}
}
