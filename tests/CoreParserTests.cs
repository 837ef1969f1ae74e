/*
 * Tests the core parsing machinery. One test runs the GALDALIA.X expression compiler and checks
 * its tree. Others build a Parser from a grammar's start symbol and an automaton, FA(new FA(g)),
 * then parse token sequences to check error messages and how a reduce/reduce conflict is settled
 * by a throwing reduction with a cloned state. The last checks the value slots of nested optional
 * symbols.
 */
using System;
using System.Collections;
using System.IO;
using GALDALIA.Core.Automatas;
using GALDALIA.Core.Exceptions;
using GALDALIA.Core.Grammars;
using GALDALIA.Core.Grammars.Symbols;
using GALDALIA.Core.Lexers;
using GALDALIA.Core.Parsers;
using Xunit;

namespace Tests
{
	public class CoreParserTests
	{
		[Fact]
		public void TheExpressionCompilerPrintsTheTreeOfItsSample()
		{
			string folder = Path.Combine(Program.Root, "GALDALIA.X", "bin", "Debug");
			var r = Program.Run(Path.Combine(folder, "GALDALIA.X.dll"), "", "", folder);
			Assert.Equal(0, r.code);
			Assert.Contains("Bernoulli Compiler", r.output);
			// The tree nests the multiply under the add and the inner add under the multiply, as
			// in a + 2 * (b + c).
			Assert.Contains(string.Join("\n",
				"<add>",
				"  <item value=\"a\" />",
				"  <multiply>",
				"    <item value=\"2\" />",
				"    <add>",
				"      <item value=\"b\" />",
				"      <item value=\"c\" />",
				"    </add>",
				"  </multiply>",
				"</add>"), r.output.Replace("\r", ""));
		}

		[Fact]
		public void ASyntaxErrorInAnExpressionNamesTheUnexpectedToken()
		{
			Type main = typeof(GALDALIA.X.GrammarSymbols);
			// These grammar and lexer types are looked up by name. Passing true lets Activator use
			// non-public constructors.
			Grammar g = (Grammar)Activator.CreateInstance(main.Assembly.GetType("GALDALIA.X.EGrammar"), true);
			Lexer l = (Lexer)Activator.CreateInstance(main.Assembly.GetType("GALDALIA.X.ELexer"), true);
			Parser p = new Parser(g.S, new FA(new FA(g)));
			string path = Path.GetTempFileName();

			File.WriteAllText(path, "a + * b");
			// In a + * b the token that cannot follow + is *, and the message quotes it.
			BCException e = Assert.Throws<BCException>(() => p.Parse(l.Execute(path)));
			Assert.Equal(ExceptionType.Syntactic, e.Type);
			Assert.Contains("\"*\"", e.Message);

			// The parenthesis is never closed, so input runs out before ).
			File.WriteAllText(path, "(a + b");
			e = Assert.Throws<BCException>(() => p.Parse(l.Execute(path)));
			Assert.Contains("end of input", e.Message);
		}

		class Log : ArrayList, ICloneable
		{
			/// <summary>
			/// Clone copies the entries into a new Log, so each reading can own a separate list.
			/// </summary>
			public override object Clone() { Log l = new Log(); l.AddRange(this); return l; }
		}

		/// <summary>
		/// S -> A | B, A -> id, B -> id: a reduce/reduce conflict that A's reduction settles by
		/// throwing unless the name was declared; both read the state through the ref field.
		/// </summary>
		class ConflictGrammar : Grammar
		{
			public static Terminal id = new Terminal("_id");
			/// <summary>
			/// Typed as ICloneable so that Parse can take it by ref and swap in the state of the
			/// reading that survives.
			/// </summary>
			public ICloneable state = new Log();
			public ConflictGrammar()
			{
				NonTerminal a = N("A"), b = N("B");
				this[S] = (a + Pass) | (b + Pass);
				this[a] = id + Declared;
				this[b] = id + Undeclared;
			}
			static object Pass(object[] x) => x[0];
			object Declared(object[] x)
			{
				((Log)state).Add("A");
				// Throwing BCException rejects this reading of the input.
				if (!((Log)state).Contains("declared")) throw new BCException();
				return "A";
			}
			object Undeclared(object[] x) { ((Log)state).Add("B"); return "B"; }
		}

		[Fact]
		public void AConflictSettledByAThrowingReductionKeepsTheOtherReading()
		{
			ConflictGrammar g = new ConflictGrammar();
			Parser p = new Parser(g.S, new FA(new FA(g)));
			Sequence tokens = new Sequence(new Terminal("_id", "x"));
			ICloneable before = g.state;

			// Afterwards the field holds a Log with only B, while the original object holds only
			// A. The failed reading's entry never reaches the surviving state.
			Assert.Equal("B", p.Parse(tokens, ref g.state));
			Assert.Equal(new object[] { "B" }, ((Log)g.state).ToArray());
			Assert.Equal(new object[] { "A" }, ((Log)before).ToArray());
			Assert.Equal(1, p[Statistics.SemanticallyResolved]);
			Assert.Equal(0, p[Statistics.SyntacticallyResolved]);
			Assert.Equal(1, p[Statistics.Ambiguities]);

			((Log)g.state).Add("declared");
			Assert.Equal("A", p.Parse(tokens, ref g.state));
		}

		/// <summary>
		/// S -> [a [b d]] c: the reduction takes one slot per symbol, the optional ones included.
		/// </summary>
		class NestedOptionalGrammar : Grammar
		{
			public NestedOptionalGrammar()
			{
				// X maps the symbols a, b, d and c to slots 0 to 3 of the reduction's array.
				this[S] = O(T("_a") + O(T("_b") + T("_d"))) + T("_c") + X(Slots, 0, 1, 2, 3);
			}
			static object Slots(object[] x) => x;
		}

		[Fact]
		public void ASkippedOptionalPartLeavesEmptyTheSlotsOfItsNestedParts()
		{
			NestedOptionalGrammar g = new NestedOptionalGrammar();
			Parser p = new Parser(g.S, new FA(new FA(g)));
			Terminal c = new Terminal("_c", "c");
			// Only c is given, so the slots of a, b and d stay null.
			Assert.Equal(new object[] { null, null, null, c }, (object[])p.Parse(new Sequence(c)));
		}
	}
}
