/*
 * Checks Omega relations by reading the lower and upper bound of each tuple variable in each
 * conjunct. This covers union (+), intersection (*), application through the indexer, negation,
 * disjunction, global variables, the rejection of nonlinear terms and the numbering of tuples from
 * 1.
 */
using System;
using System.Collections;
using Omega;
using Xunit;

namespace Tests
{
	public class OmegaTests
	{
		/// <summary>
		/// "lb..ub" of each tuple variable in each conjunct, conjuncts sorted.
		/// </summary>
		static string Bounds(Relation r)
		{
			ArrayList conjuncts = new ArrayList();
			VariableTuple t = r.Tuple;
			foreach (int c in r.Conjuncts)
			{
				string s = "";
				for (int i = 1; i <= t.Count; i++)
				{
					int lb, ub;
					Relation.GetVariableBounds(c, t[i], out lb, out ub);
					// int.MinValue and int.MaxValue stand for no bound and print as - and +.
					s += (i > 1 ? " " : "") + (lb == int.MinValue ? "-" : lb.ToString()) + ".." + (ub == int.MaxValue ? "+" : ub.ToString());
				}
				conjuncts.Add(s);
			}
			// Sorting makes the string independent of conjunct order. An empty relation has no
			// conjuncts and gives an empty string.
			conjuncts.Sort();
			return string.Join("; ", conjuncts.ToArray());
		}

		static Relation Interval(int from, int to)
		{
			Variable x = new Variable("x");
			return new Relation(VariableTuple.Create(x), from <= x & x <= to);
		}

		[Fact]
		public void UnionIntersectionAndCompositionGiveTheirBounds()
		{
			Variable x = new Variable("x"), y = new Variable("y");
			Relation s = new Relation(VariableTuple.Create(x, y), 0 <= x & x <= 10 & x <= y & y <= 2 * x);
			// x runs from 0 to 10, and y lies between x and 2x, so y runs from 0 to 20.
			Assert.Equal("0..10 0..20", Bounds(s));
			// The union of disjoint intervals stays as two conjuncts.
			Assert.Equal("0..3; 7..9", Bounds(Interval(0, 3) + Interval(7, 9)));
			Assert.Equal("2..3", Bounds(Interval(0, 3) * Interval(2, 9)));
			Assert.Equal("", Bounds(Interval(0, 3) * Interval(5, 9)));

			Variable i = new Variable("i"), j = new Variable("j"), k = new Variable("k"), l = new Variable("l");
			Relation shift = new Relation(VariableTuple.Create(i, j), VariableTuple.Create(k, l), k == i + 1 & l == j - i);
			// k = x + 1 gives 1..11. l = y - x, and x <= y <= 2x puts it in 0..x, so 0..10.
			Assert.Equal("1..11 0..10", Bounds(shift[s]));

			// r1[r2] applies r2 first: doubling after adding 1 differs from adding 1 after doubling.
			Variable a = new Variable("a"), b = new Variable("b"), c = new Variable("c"), d = new Variable("d");
			Relation add = new Relation(VariableTuple.Create(a), VariableTuple.Create(b), b == a + 1);
			Relation twice = new Relation(VariableTuple.Create(c), VariableTuple.Create(d), d == 2 * c);
			// Traced: x in 0..3, then x + 1 in 1..4, then doubling gives 2..8. Doubling first
			// gives 0..6, and adding 1 gives 1..7.
			Assert.Equal("2..8", Bounds(twice[add][Interval(0, 3)]));
			Assert.Equal("1..7", Bounds(add[twice][Interval(0, 3)]));
		}

		[Fact]
		public void NotAndOrFormulas()
		{
			Variable x = new Variable("x");
			Relation outside = new Relation(VariableTuple.Create(x), 0 <= x & x <= 20 & !(5 <= x & x <= 15));
			// Negating the middle range splits the result into two conjuncts.
			Assert.Equal("0..4; 16..20", Bounds(outside));
			Variable y = new Variable("y");
			Relation either = new Relation(VariableTuple.Create(y), (0 <= y & y <= 2) | (y >= 8 & y <= 9));
			Assert.Equal("0..2; 8..9", Bounds(either));
			Variable z = new Variable("z");
			// Over integers, z > 2 starts at 3 and has no upper bound.
			Assert.Equal("3..+", Bounds(new Relation(VariableTuple.Create(z), z > 2)));
		}

		[Fact]
		public void AGlobalVariableBoundsTheTupleThroughItsValue()
		{
			Variable n = Variable.CreateGlobal("n");
			Variable x = new Variable("x"), y = new Variable("y");
			// n is unconstrained, so x has no upper bound. Fixing n at 10 on the next line bounds
			// y by 10.
			Assert.Equal("0..+", Bounds(new Relation(VariableTuple.Create(x), 0 <= x & x <= n)));
			Assert.Equal("0..10", Bounds(new Relation(VariableTuple.Create(y), 0 <= y & y <= n & n == 10)));
		}

		[Fact]
		public void SquaringAVariableIsNotLinear()
		{
			Variable x = new Variable("x");
			// Multiplying two terms that both contain a variable throws.
			Assert.Throws<InvalidOperationException>(() => x * (2 * x));
		}

		[Fact]
		public void AVariableTupleCountsFromOne()
		{
			VariableTuple t = Interval(0, 1).Tuple;
			Assert.Equal(1, t.Count);
			Assert.Equal("x", t[1].Name);
			// Index 0 and Count + 1 both fall outside 1..Count.
			Assert.Throws<ArgumentOutOfRangeException>(() => t[0]);
			Assert.Throws<ArgumentOutOfRangeException>(() => t[2]);
		}
	}
}
