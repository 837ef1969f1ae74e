/*
 * Collects the alternatives of one nonterminal, built up with the | operator. Each | returns a new
 * Alternatives that copies the left list and appends the right alternative, so neither operand
 * changes.
 */
using System;
using System.Collections;

namespace GALDALIA.Core.Grammars
{
	/// <summary>
	/// The alternatives of one nonterminal.
	/// </summary>
	[Serializable]
	public class Alternatives : IEnumerable
	{
		protected ArrayList l= new ArrayList();
		public IEnumerator GetEnumerator() {return l.GetEnumerator();}
		public static implicit operator Alternatives(Alternative a)
		{
			Alternatives r= new Alternatives();
			r.l.Add(a);
			return r;
		}
		public static Alternatives operator |(Alternatives a, Alternative b)
		{
			Alternatives r= new Alternatives();
			r.l.AddRange(a.l);
			r.l.Add(b);
			return r;
		}
	}
}
