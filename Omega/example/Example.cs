/*
 * Main builds two sets over pairs of integers, s and t, and a relation r that maps (i, j) to (k,
 * l). It prints r, then passes s, t, their union (+), their intersection (*), r applied to s
 * (r[s]) and a simplified copy of s + t to Show. Show prints each one followed by its bounds.
 */
using System;
using Omega;

/// <summary>
/// Builds a set and a relation, combines them, and prints each result with the bounds of its
/// variables in each conjunct.
/// </summary>
class Example
{
	static void Show(string title, Relation r)
	{
		Console.Write("{0}: ", title);
		r.Print();
		foreach (int c in r.Conjuncts)
		{
			// A relation that has no input tuple falls back to its output variables, so bounds are
			// still reported for each position.
			VariableTuple t = r.Tuple.Count > 0 ? r.Tuple : r.Output;
			// Tuple positions run from 1 to Count, so index 0 is never read.
			for (int i = 1; i <= t.Count; i++)
			{
				int lb, ub;
				Relation.GetVariableBounds(c, t[i], out lb, out ub);
				Console.Write("  {0} in [{1}, {2}]", t[i].Name, lb, ub);
			}
			Console.WriteLine();
		}
	}

	static void Main(string[] args)
	{
		Variable x = new Variable("x"), y = new Variable("y");
		Relation s = new Relation(VariableTuple.Create(x, y), 0 <= x & x <= 10 & x <= y & y <= 2 * x);
		Variable u = new Variable("u"), v = new Variable("v");
		Relation t = new Relation(VariableTuple.Create(u, v), 5 <= u & u <= 20 & v == u);
		Variable i = new Variable("i"), j = new Variable("j"), k = new Variable("k"), l = new Variable("l");
		Relation r = new Relation(VariableTuple.Create(i, j), VariableTuple.Create(k, l), k == i + 1 & l == j - i);

		Show("s", s);
		Show("t", t);
		r.Print();
		Show("s + t", s + t);
		Show("s * t", s * t);
		Show("r[s]", r[s]);
		Relation simplified = s + t;
		simplified.Simplify();
		Show("s + t simplified", simplified);
	}
}
