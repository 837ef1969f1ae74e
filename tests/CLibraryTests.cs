/*
 * Checks rendered C in three ways. The Sequoia program's generated functions and their pointer
 * table are checked by text and then by g++. CRenderer's parentheses and declarators are checked
 * on trees built with Create. Definitions' integer types are checked as chosen from specifier
 * lists and from literal texts. The IntegerType alias names the Machines type, which is why the
 * AST type of the same name is written out in full.
 */
using System.Collections;
using System.Diagnostics;
using System.IO;
using GALDALIA.C;
using GALDALIA.Core.ASTs;
using Xunit;
using IntegerType = GALDALIA.Core.Machines.IntegerType;

namespace Tests
{
	public class CLibraryTests
	{
		[Fact]
		public void SequoiaWritesItsFunctionsAndTheirTableAsValidC()
		{
			string folder = Directory.CreateTempSubdirectory().FullName;
			// Sequoia takes no arguments and writes sequoia_test.cpp into the working folder given
			// here.
			var r = Program.Run("Sequoia.dll", "", "", folder);
			Assert.Equal(0, r.code);
			string file = Path.Combine(folder, "sequoia_test.cpp");
			// Removing carriage returns makes the text checks independent of line endings.
			string text = File.ReadAllText(file).Replace("\r", "");
			Assert.StartsWith("double test1(double d, int R)\n{\n\tdouble t0 = 0;\n\t{\n\t\tint i;\n\t\tfor (i = 0; i < R; i++)\n\t\t{\n\t\t\tt0 -= d;\n\t\t}\n\t}\n\treturn t0;\n}", text);
			Assert.Contains("double test3(double d, int R)", text);
			Assert.Contains("\treturn t0 + t1 + t2;\n", text);
			Assert.Contains("double (* tests[])(double, int) = {\n\ttest1,\n\ttest2,\n", text);
			Assert.EndsWith("\ttest128,\n};", text);

			// The full path is passed, so no working folder is needed. The .cpp extension has g++
			// check the file as C++.
			Process gxx = Process.Start(new ProcessStartInfo("g++", "-fsyntax-only " + file) { RedirectStandardError = true });
			string errors = gxx.StandardError.ReadToEnd();
			gxx.WaitForExit();
			Assert.True(gxx.ExitCode == 0, errors);
		}

		/// <summary>
		/// Renders e as the initializer of a single 32-bit integer declaration and returns the
		/// whole file. The asserts therefore compare the complete text, including int x = and the
		/// semicolon.
		/// </summary>
		static string Render(AbstractExpression e)
		{
			Elements elements = new Elements();
			elements.Element = new AbstractElement[] { Create.Declaration("x", Create.IntegerType(32), Create.Initializer(e)) };
			string file = Path.GetTempFileName();
			new CRenderer(file).Execute(ref elements);
			return File.ReadAllText(file);
		}

		static AbstractExpression N(string name) => Create.Expression(name);

		[Fact]
		public void TheRendererGroupsWhereTheTreeBindsAgainstPrecedenceOrAssociativity()
		{
			// Subtraction groups to the left, so a right-nested b - c needs parentheses and a
			// left-nested one does not. A lower-precedence sum under a product also gets them.
			// Assignment groups to the right, so right-nested a = b = c is bare while a
			// left-nested assignment is parenthesized.
			Assert.Equal("int x = a - (b - c);", Render(Create.Expression(Operator.Subtract, N("a"), Create.Expression(Operator.Subtract, N("b"), N("c")))));
			Assert.Equal("int x = a - b - c;", Render(Create.Expression(Operator.Subtract, Create.Expression(Operator.Subtract, N("a"), N("b")), N("c"))));
			Assert.Equal("int x = (a + b) * c;", Render(Create.Expression(Operator.Multiply, Create.Expression(Operator.Add, N("a"), N("b")), N("c"))));
			Assert.Equal("int x = a + b * c;", Render(Create.Expression(Operator.Add, N("a"), Create.Expression(Operator.Multiply, N("b"), N("c")))));
			Assert.Equal("int x = a = b = c;", Render(Create.Expression(Operator.Assign, N("a"), Create.Expression(Operator.Assign, N("b"), N("c")))));
			Assert.Equal("int x = (a = b) = c;", Render(Create.Expression(Operator.Assign, Create.Expression(Operator.Assign, N("a"), N("b")), N("c"))));
		}

		[Fact]
		public void APointerToAnArrayOrAFunctionKeepsItsParentheses()
		{
			Elements elements = new Elements();
			// p is a pointer to an array of 3 ints, and f is a pointer to a function taking a
			// 64-bit real and returning int. q is an array of 3 pointers, so it needs no
			// parentheses.
			elements.Element = new AbstractElement[] {
				Create.Declaration("p", Create.IndirectType(Create.ArrayType(Create.IntegerType(32), Create.Expressions(Create.Expression(3))))),
				Create.Declaration("f", Create.IndirectType(Create.FunctionType(Create.IntegerType(32), Create.Declarations(Create.Declaration(Create.RealType(64)))))),
				Create.Declaration("q", Create.ArrayType(Create.IndirectType(Create.IntegerType(32)), Create.Expressions(Create.Expression(3)))) };
			string file = Path.GetTempFileName();
			new CRenderer(file).Execute(ref elements);
			// Declarations are separated by a blank CRLF line, which the Replace collapses into a
			// single newline.
			Assert.Equal("int (* p)[3];\nint (* f)(double);\nint * q[3];", File.ReadAllText(file).Replace("\r\n\r\n", "\n"));
		}

		[Fact]
		public void TheMachineTypesTheParserRestsOn()
		{
			IntegerType t = (IntegerType)Definitions.IT_unsigned_long_long_int;
			GALDALIA.Core.ASTs.IntegerType ast = (GALDALIA.Core.ASTs.IntegerType)Definitions.ListToType(new ArrayList(new[] { "unsigned", "long", "long", "int" }));
			Assert.Equal(64, ast.Precision);
			Assert.False(ast.Signed);
			// NotSame only shows that the reordered list yields a distinct instance; precision and
			// sign are not compared here.
			Assert.NotSame(ast, Definitions.ListToType(new ArrayList(new[] { "long", "unsigned", "int", "long" })));
			Assert.Null(Definitions.ListToType(new ArrayList(new[] { "long", "char" })));

			// Get picks a type from the literal's value. 2147483647 fits a signed int, while
			// 2147483648 is one more and lands on signed long long. The hex 0xffffffff with
			// unknown sign gives unsigned int, and octal 0377 (255) gives unsigned char.
			// 18446744073709551615 fits unsigned long long, but one more, or the hex
			// 0x10000000000000000, gives null.
			Assert.Same(Definitions.IT_signed_int, IntegerType.Get("2147483647", IntegerType.SignType.SignSigned));
			Assert.Same(Definitions.IT_signed_long_long_int, IntegerType.Get("2147483648", IntegerType.SignType.SignSigned));
			Assert.Same(Definitions.IT_unsigned_int, IntegerType.Get("0xffffffff", IntegerType.SignType.DontKnow));
			Assert.Same(Definitions.IT_unsigned_char, IntegerType.Get("0377", IntegerType.SignType.SignUnsigned));
			Assert.Same(t, IntegerType.Get("18446744073709551615", IntegerType.SignType.SignUnsigned));
			Assert.Null(IntegerType.Get("18446744073709551616", IntegerType.SignType.SignUnsigned));
			Assert.Null(IntegerType.Get("0x10000000000000000", IntegerType.SignType.DontKnow));
		}
	}
}
