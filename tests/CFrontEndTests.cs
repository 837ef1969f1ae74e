/*
 * Exercises the C front end end to end. One test runs the Example program twice, rendering
 * sample.c to C and then that C again, and checks that both texts match and that gcc accepts them.
 * Other tests parse source from temporary files, then check the resulting trees, the parser's
 * ambiguity counters, error messages, rendering under a comma-decimal culture, and that a Walker
 * reaches every node. Parse is the shared entry point, and Program.Run launches the console
 * programs.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using GALDALIA.C;
using GALDALIA.Core;
using GALDALIA.Core.ASTs;
using GALDALIA.Core.Exceptions;
using GALDALIA.Core.Parsers;
using GALDALIA.Core.Passes;
using Xunit;

namespace Tests
{
	public class CFrontEndTests
	{
		static CFrontEndTests()
		{
			// Runs once, before the first test, and wraps the Global.GetString already installed
			// in a CUI, so any message lookup goes through it.
			Global.GetString = new CUI(Global.GetString).GetString;
		}

		[Fact]
		public void TheExampleRendersCThatParsesBackToTheSameText()
		{
			// A fresh folder per run keeps out.c and again.c apart from other runs; the second
			// call names its files relative to that folder.
			string folder = Directory.CreateTempSubdirectory().FullName;
			string input = Path.Combine(Program.Root, "tests", "data", "sample.c");
			// The first run turns sample.c into out.c and the second parses out.c back into
			// again.c. Equal texts mean that rendering the rendered C changes nothing.
			var first = Program.Run("Example.dll", input + " out.c", "", folder);
			Assert.Contains("done!", first.output);
			var second = Program.Run("Example.dll", "out.c again.c", "", folder);
			Assert.Contains("done!", second.output);
			string text = File.ReadAllText(Path.Combine(folder, "out.c"));
			Assert.Equal(text, File.ReadAllText(Path.Combine(folder, "again.c")));
			// The expected fragments use CRLF line endings and tab indentation, so they match only
			// that exact rendering.
			Assert.Contains("point_t origin = {\r\n\t.x = 0,\r\n\t.y = 0,\r\n};", text);
			Assert.Contains("int grid[2][2] = {\r\n\t[0][1] = 1,", text);
			Assert.Contains("} nest = {\r\n\t.p.x = 1,\r\n};", text);
			Assert.Contains("struct point corners[2]", text);
			Assert.Contains("\tRED,\r\n\tGREEN = 2,\r\n\tBLUE\r\n} paint = GREEN;", text);
			Assert.Contains("s = sizeof(int (*)[10]) + i + (int)sizeof(s);", text);
			Assert.Contains("enum side\r\n{\tLEFT,\r\n\tRIGHT\r\n};", text);
			Assert.Contains("pairs[3] = {\r\n\t[1] = {\r\n\t\t.b = 4,\r\n\t},\r\n\t[0].a = 3,", text);
			Assert.Contains("float f = 2.0F;\r\n\r\ndouble h = 1 / 2.0;", text);
			Assert.Contains("void vla(int, int [*]);", text);
			Assert.Contains("unsigned int ul = 10U;\r\n\r\nint wide = 3000000000LL;\r\n\r\nunsigned int hex = 0x1fU;", text);
			Assert.Contains("const char * quote = \"say \\\"hi\\\"?\";", text);
			Assert.Contains("void rows(int n, int (* m)[*]);", text);

			// Needs gcc on the PATH. With -fsyntax-only, gcc only checks out.c and writes no
			// output. Its stderr is read to the end before WaitForExit and is used as the failure
			// message.
			Process gcc = Process.Start(new ProcessStartInfo("gcc", "-fsyntax-only -x c out.c") { WorkingDirectory = folder, RedirectStandardError = true });
			string errors = gcc.StandardError.ReadToEnd();
			gcc.WaitForExit();
			Assert.True(gcc.ExitCode == 0, errors);
		}

		class StatisticsParser : CParser
		{
			/// <summary>
			/// Exposes the protected field p, the underlying Parser, so that a test can read its
			/// statistics after parsing.
			/// </summary>
			public StatisticsParser() : base(false) { }
			public Parser Parser { get { return p; } }
		}

		/// <summary>
		/// Execute takes a file path, so the source is written to a temporary file first. e starts
		/// as null and is filled through the ref argument.
		/// </summary>
		static Elements Parse(string source, CParser parser = null)
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, source);
			Elements e = null;
			(parser ?? new CParser(false)).Execute(ref e, path);
			return e;
		}

		[Fact]
		public void ATypedefNameIsATypeUntilAVariableHidesItInAnInnerScope()
		{
			StatisticsParser parser = new StatisticsParser();
			// Traced: T * x at file scope is a pointer declaration, and inside f so is T * w.
			// After int T = 2 hides the typedef, T * 3 is a multiplication. Outside f, T * z is a
			// declaration again.
			Elements e = Parse("typedef int T;\nT * x;\nint f(void) { T * w; int T = 2; T * 3; return 0; }\nT * z;\n", parser);

			Declaration x = (Declaration)e.Element[1];
			Assert.Equal("T", ((NamedType)((IndirectType)x.Type).Base).Name);
			// body[0] is T * w, body[1] is int T = 2, and body[2] is T * 3.
			AbstractStatement[] body = ((MethodDefinition)e.Element[2]).Body.Statement;
			Assert.IsType<DeclarationStatement>(body[0]);
			BinaryExpression product = (BinaryExpression)((ExpressionStatement)body[2]).Expression;
			Assert.Equal(Operator.Multiply, product.Operator);
			Assert.Equal("T", ((NamedExpression)product.LeftOperand).Name);
			Assert.IsType<Declaration>(e.Element[3]);

			// The expected counts make syntactic plus semantic resolutions equal the ambiguities,
			// 1 + 4 = 5.
			Assert.Equal(1, parser.Parser[Statistics.SyntacticallyResolved]);
			Assert.Equal(4, parser.Parser[Statistics.SemanticallyResolved]);
			Assert.Equal(5, parser.Parser[Statistics.Ambiguities]);
		}

		[Theory]
		[InlineData("static extern int x;", "At most one storage-class specifier")]
		[InlineData("long char c;", "not a valid list")]
		[InlineData("struct s { double d : 3; } v;", "A bit-field shall have a type")]
		[InlineData("int x = 99999999999999999999;", "out of the range")]
		[InlineData("float f = 1e40f;", "out of the range")]
		[InlineData("int x = ;", "unexpected \";\"")]
		[InlineData("T x;", "\"T\" is not a type name")]
		public void AUserMistakeComesOutAsItsMessage(string source, string message)
		{
			BCException e = Assert.Throws<BCException>(() => Parse(source));
			// Contains checks only a substring, so any message that includes the text passes.
			Assert.Contains(message, e.Message);
		}

		[Fact]
		public void ImaginaryTypesAndRealConstantsRenderAsCUnderAnyCulture()
		{
			Elements e = Parse("float _Imaginary fi;\nlong double _Imaginary li;\ndouble h = 0.5;\n");
			string path = Path.GetTempFileName();
			CultureInfo culture = CultureInfo.CurrentCulture;
			// Under de-DE the decimal separator is a comma. Restoring the culture in finally keeps
			// it from leaking into other tests even if rendering throws.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try { new CRenderer(path).Execute(ref e); }
			finally { CultureInfo.CurrentCulture = culture; }
			string text = File.ReadAllText(path);
			Assert.Contains("float _Imaginary fi;", text);
			// Being a substring check, this also passes for the full long double _Imaginary li;.
			Assert.Contains("double _Imaginary li;", text);
			Assert.Contains("double h = 0.5;", text);
		}

		class PathWalker : Walker
		{
			public ArrayList Visited = new ArrayList();
			public string PathToB;
			/// <summary>
			/// Records every non-null node it is handed, then calls base so that the walk continues
			/// below it.
			/// </summary>
			protected override void VisitAbstractNode(AbstractNode a, object o)
			{
				if (a != null) Visited.Add(a);
				base.VisitAbstractNode(a, o);
			}
			protected override void VisitNamedExpression(NamedExpression a, object o)
			{
				// Appends the type names in Context, one per entry. A second NamedExpression named
				// b would add its own path to the same string.
				if (a.Name == "b")
					foreach (object n in Context) PathToB += n.GetType().Name + " ";
			}
		}

		/// <summary>
		/// Follows public fields by reflection and descends into arrays. The Contains check keeps
		/// nodes reached more than once from being counted or followed again. Null, strings and
		/// other values that are not nodes are skipped.
		/// </summary>
		static void Reachable(object o, ArrayList found)
		{
			if (o is Array)
				foreach (object x in (Array)o) Reachable(x, found);
			else if (o is AbstractNode && !found.Contains(o))
			{
				found.Add(o);
				foreach (FieldInfo f in o.GetType().GetFields())
					Reachable(f.GetValue(o), found);
			}
		}

		[Fact]
		public void AWalkerReachesEveryNodeWithTheContextPath()
		{
			Elements e = Parse("struct s { int a[2]; } v = { { 1, 2 } };\nint f(int a, int b) { if (a) return a + b; return -a; }\n");
			PathWalker w = new PathWalker();
			w.Execute(ref e);
			ArrayList all = new ArrayList();
			foreach (AbstractElement x in e.Element) Reachable(x, all);
			// Equal counts plus the check that each reachable node was visited mean the Walker
			// covers exactly the nodes that reflection finds.
			Assert.Equal(all.Count, w.Visited.Count);
			foreach (object n in all) Assert.True(w.Visited.Contains(n), n.GetType().Name);
			// b is reached as the right operand of a + b, inside the return, inside the if, inside
			// f's body. Context lists these outermost first, and the concatenation leaves a
			// trailing space.
			Assert.Equal("MethodDefinition CompoundStatement IfStatement ReturnStatement BinaryExpression NamedExpression ", w.PathToB);
		}
	}
}
