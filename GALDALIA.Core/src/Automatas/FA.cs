using System;
using System.Collections;
using System.Collections.Specialized;
using GALDALIA.Core.Grammars;
using GALDALIA.Core.Grammars.Symbols;

namespace GALDALIA.Core.Automatas
{
	/// <summary>
	/// A finite automaton over the LR(0) items of a grammar: new FA(grammar) is the NFA, one state
	/// per item, and new FA(nfa) its DFA, by subset construction.
	/// </summary>
	public class FA
	{
		public class State
		{
			public int Number;
			// The item of an NFA state: its production and the position of the dot.
			public Production Production;
			public int Dot;
			// The NFA states of a DFA state, and the productions completed in it.
			public ArrayList Items= new ArrayList();
			public ArrayList Reductions= new ArrayList();
			// Symbol -> State, in the order the transitions were made.
			public OrderedDictionary Next= new OrderedDictionary();
			public ArrayList Epsilon= new ArrayList();
		}

		protected Grammar g; public Grammar Grammar {get{return g;}}
		protected ArrayList states= new ArrayList(); public ArrayList States {get{return states;}}
		protected State start; public State Start {get{return start;}}

		protected State NewState()
		{
			State s= new State();
			s.Number= states.Count;
			states.Add(s);
			return s;
		}

		public FA(Grammar g)
		{
			this.g= g;
			start= NewState();
			// Sorted by name, so the numbering does not depend on the hash order of the grammar.
			ArrayList names= new ArrayList();
			foreach (NonTerminal n in g.NonTerminals) names.Add(n.Name);
			names.Sort(StringComparer.Ordinal);
			Hashtable initial= new Hashtable(); // NonTerminal -> its items with the dot first
			foreach (string name in names)
			{
				NonTerminal n= new NonTerminal(name);
				ArrayList first= new ArrayList();
				initial[n]= first;
				foreach (Alternative a in g[n])
				{
					Production p= new Production(n, a);
					State previous= null;
					for (int d= 0; d <= a.Sequence.Count; d++)
					{
						State s= NewState();
						s.Production= p;
						s.Dot= d;
						if (previous == null) first.Add(s);
						else previous.Next[a.Sequence[d-1]]= s;
						previous= s;
					}
				}
			}
			foreach (State s in states)
				if (s.Production != null && s.Dot < s.Production.RHS.Sequence.Count
					&& initial.Contains(s.Production.RHS.Sequence[s.Dot]))
					s.Epsilon.AddRange((ArrayList) initial[s.Production.RHS.Sequence[s.Dot]]);
			start.Epsilon.AddRange((ArrayList) initial[g.S]);
		}

		public FA(FA nfa)
		{
			g= nfa.g;
			Hashtable made= new Hashtable(); // the NFA states' numbers -> DFA state
			start= Subset(Closure(new ArrayList(new object[] {nfa.start})), made);
			for (int i= 0; i < states.Count; i++)
			{
				State d= (State) states[i];
				OrderedDictionary targets= new OrderedDictionary();
				foreach (State s in d.Items)
					foreach (DictionaryEntry e in s.Next)
					{
						if (!targets.Contains(e.Key)) targets[e.Key]= new ArrayList();
						((ArrayList) targets[e.Key]).Add(e.Value);
					}
				foreach (DictionaryEntry e in targets)
					d.Next[e.Key]= Subset(Closure((ArrayList) e.Value), made);
			}
		}

		protected ArrayList Closure(ArrayList from)
		{
			Hashtable seen= new Hashtable();
			Stack todo= new Stack(from);
			while (todo.Count > 0)
			{
				State s= (State) todo.Pop();
				if (seen.Contains(s.Number)) continue;
				seen[s.Number]= s;
				foreach (State t in s.Epsilon) todo.Push(t);
			}
			ArrayList numbers= new ArrayList(seen.Keys);
			numbers.Sort();
			ArrayList closure= new ArrayList();
			foreach (int n in numbers) closure.Add(seen[n]);
			return closure;
		}

		protected State Subset(ArrayList items, Hashtable made)
		{
			string key= "";
			foreach (State s in items) key+= s.Number + " ";
			if (made.Contains(key)) return (State) made[key];
			State d= NewState();
			made[key]= d;
			d.Items= items;
			foreach (State s in items)
				if (s.Production != null && s.Dot == s.Production.RHS.Sequence.Count)
					d.Reductions.Add(s.Production);
			return d;
		}
	}
}
