/*
 * Runs four console programs through Program.Run with arguments and standard input, then checks
 * their exit code, output or error stream.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	public class ConsoleProgramsTests
	{
		[Fact]
		public void ScratchWritesOneDataElementPerNameValueLine()
		{
			// The third argument is standard input. A line without = is skipped, and b=x=y splits
			// at its first =, so the value keeps x=y.
			var r = Program.Run("scratch.dll", "", "a=1\nno equals sign\nb=x=y\n");
			Assert.Equal(0, r.code);
			Assert.Contains("<root>", r.output);
			Assert.Contains("<data name=\"a\">\n    <value>1</value>", r.output.Replace("\r", ""));
			Assert.Contains("<data name=\"b\">\n    <value>x=y</value>", r.output.Replace("\r", ""));
			Assert.DoesNotContain("no equals", r.output);
		}

		[Fact]
		public void UtilitiesPrintsItsCommandLineAfterTheProgramName()
		{
			Assert.Equal("a b c", Program.Run("Utilities.dll", "a b c").output);
		}

		[Fact]
		public void TimeEchoesTheCommandThenTheElapsedTime()
		{
			var r = Program.Run("time.dll", "echo hi");
			Assert.Equal(0, r.code);
			// Expected shape: hi, then a number, a dot, three two-digit fields and a seven-digit
			// field, separated by colons.
			Assert.Matches(new Regex(@"^hi\n\d+\.\d\d:\d\d:\d\d:\d{7}\n$"), r.output.Replace("\r", ""));
		}

		[Fact]
		public void FilterFillsTheFormatWithEachMatchAndCounts()
		{
			// Only foo123 and x9 match [0-9]+. Each match fills {0}, and /c sends the count of
			// matching lines to standard error.
			var r = Program.Run("Filter.dll", "[0-9]+ \"n={0}\" /c", "foo123\nbar\nx9\n");
			Assert.Equal("n=123\nn=9\n", r.output.Replace("\r", ""));
			Assert.Equal("2 lines match!\n", r.error.Replace("\r", ""));
		}
	}
}
