/*
 * Tests the grammar symbols and the lexer. An optional symbol expands into one alternative with it
 * and one without, and each reduction receives values through its index map. The lexer prefers the
 * longest match, breaks ties by the later rule and reports line and column for unmatched text.
 * Terminal.IsA matches by name prefix at underscore boundaries, and equality ignores the value.
 */
using System.Collections;
using System.IO;
using GALDALIA.Core.Exceptions;
using GALDALIA.Core.Grammars;
using GALDALIA.Core.Grammars.Reductions;
using GALDALIA.Core.Grammars.Symbols;
using GALDALIA.Core.Lexers;
using Xunit;

namespace Tests
{
	public class CoreSymbolsTests
	{
		static Terminal a = new Terminal("_a"), b = new Terminal("_b"), c = new Terminal("_c");
		static NonTerminal n = new NonTerminal("n");

		class OptionalGrammar : Grammar
		{
			public OptionalGrammar()
			{
				// The reduction sees (c, a, b) through its map, b being optional.
				this[n] = a + O(b) + c + X(Join, 2, 0, 1);
			}
			static object Join(object[] x)
			{
				string s = "";
				// A null slot, the omitted b, prints as -.
				foreach (object o in x) s += (o == null) ? "-" : ((Terminal)o).Value;
				return s;
			}
		}

		[Fact]
		public void AnOptionalSymbolGivesBothExpansionsAndNullInTheOmittedSlot()
		{
			ArrayList found = new ArrayList();
			foreach (Alternative alt in new OptionalGrammar()[n])
			{
				object[] values = new object[alt.Sequence.Count];
				for (int i = 0; i < values.Length; i++)
					values[i] = new Terminal(alt.Sequence[i].Name, alt.Sequence[i].Name.Substring(1));
				found.Add(alt.Sequence + " => " + alt.Reduction(values));
			}
			// Through map 2, 0, 1, the full alternative yields c, a, b, giving cab. Without b the
			// third slot is null, giving ca-. Each Sequence prints with a leading space.
			Assert.Equal(new[] { " _a _b _c => cab", " _a _c => ca-" }, found.ToArray());
		}

		class TestLexer : Lexer
		{
			public static Terminal word = new Terminal("_word"), keyword = new Terminal("_word_keyword"), assign = new Terminal("_assign"), equal = new Terminal("_equal");
			protected override void Configure()
			{
				this[word] = "[a-z]+";
				this[keyword] = "if";
				this[assign] = "=";
				this[equal] = "==";
				// No token is produced for _whitespace, as the expected output shows.
				this["_whitespace"] = "[ \n]+";
			}
		}

		static string Lex(string text)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, text);
			string s = "";
			Sequence tokens = new TestLexer().Execute(path);
			for (int i = 0; i < tokens.Count; i++)
				s += tokens[i].Name + ":" + ((Terminal)tokens[i]).Value + " ";
			return s;
		}

		[Fact]
		public void TheLongestMatchWinsAndOnATieTheLaterRule()
		{
			// if matches both word and keyword at length 2, and the later keyword rule wins. iffy
			// is longer only as a word. == beats = by length.
			Assert.Equal("_word_keyword:if _word:iffy _equal:== _assign:= ", Lex("if iffy\n== ="));
		}

		[Fact]
		public void NoMatchingRuleIsALexicalErrorNamingLineAndColumn()
		{
			BCException e = Assert.Throws<BCException>(() => Lex("a =\n b ?"));
			Assert.Equal(ExceptionType.Lexical, e.Type);
			Assert.Contains("line 2, column 4", e.Message);
		}

		[Fact]
		public void ATerminalIsAnyTerminalWhoseNameIsItsOwnOrAPrefixBeforeAnUnderscore()
		{
			Terminal token = new Terminal("_constant_integer_decimal", "12");
			Assert.True(token.IsA(new Terminal("_constant")));
			Assert.True(token.IsA(new Terminal("_constant_integer_decimal")));
			// _constant_int is not a prefix that ends at an underscore, because the name goes on
			// with eger. The reverse direction fails too.
			Assert.False(token.IsA(new Terminal("_constant_int")));
			Assert.False(new Terminal("_constant").IsA(token));
			Assert.Equal(new Terminal("_constant", "x"), new Terminal("_constant"));
		}
	}
}
