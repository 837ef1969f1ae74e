/*
 * Runs the XmlSignature program on a sample signature document and its schema, then checks what it
 * prints. One test checks that the valid sample yields generated C# symbol classes on standard
 * output and a clean log on standard error. The other breaks the sample and expects a schema
 * validation error.
 */
using System.IO;
using Xunit;

namespace Tests
{
	public class XmlSignatureTests
	{
		/// <summary>
		/// The tests pass the document path first and the schema path second.
		/// </summary>
		static string Folder = Path.Combine(Program.Root, "XmlSignature");

		[Fact]
		public void TheSampleSignatureGivesItsSymbolClass()
		{
			var r = Program.Run("XmlSignature.dll", Path.Combine(Folder, "samples", "expressions.xml") + " " + Path.Combine(Folder, "Signature.xsd"));
			Assert.Equal(0, r.code);
			Assert.Contains("Done!", r.error);
			Assert.DoesNotContain("Warning", r.error);
			// Dropping carriage returns lets the expected text use plain "\n" line breaks.
			string c = r.output.Replace("\r", "");
			const string terminal = "GALDALIA.Core.Grammars.Symbols.Terminal";
			Assert.Contains("namespace Expressions {", c);
			Assert.Contains("public class Symbols {", c);
			Assert.Contains("public static string[] keywords = new string[] {\n                \"if\",\n                \"While\",\n                \"_Bool\"};", c);
			Assert.Contains("public static " + terminal + " T_keyword_while = new " + terminal + "(\"_keyword_while\", \"While\");", c);
			Assert.Contains("public static " + terminal + " T_keyword_bool = new " + terminal + "(\"_keyword_bool\", \"_Bool\");", c);
			Assert.Contains("public static " + terminal + " T_number = new " + terminal + "(\"_primitive_number\");", c);
			Assert.Contains("public static " + terminal + " TVariable = new " + terminal + "(\"_primitive_variable\");", c);
			Assert.Contains("public static " + terminal + " T_asterisk = new " + terminal + "(\"_punctuator_asterisk\", \"*\");", c);
			// A second terminal here is expected to reuse the existing T_asterisk field rather
			// than build a new Terminal.
			Assert.Contains("public static " + terminal + " T_multiply = T_asterisk;", c);
			Assert.Contains("public static GALDALIA.Core.Grammars.Symbols.NonTerminal NSum = new GALDALIA.Core.Grammars.Symbols.NonTerminal(\"Sum\");", c);
			Assert.Contains("hKeywords[name] = new " + terminal + "((\"_keyword_\" + name));", c);
		}

		[Fact]
		public void ADocumentBreakingTheSchemaIsReported()
		{
			string bad = Path.GetTempFileName();
			// Inserts an empty terminals element before nonterminals, a child the schema rejects
			// at that place.
			File.WriteAllText(bad, File.ReadAllText(Path.Combine(Folder, "samples", "expressions.xml")).Replace("<s:nonterminals>", "<s:terminals/><s:nonterminals>"));
			var r = Program.Run("XmlSignature.dll", bad + " " + Path.Combine(Folder, "Signature.xsd"));
			Assert.Contains("Error: The element 'root' in namespace 'http://signature.example/Signature.xsd' has invalid child element 'terminals'", r.error);
		}
	}
}
