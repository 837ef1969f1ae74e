/*
 * Prints the raw command-line text following the program name, unparsed and without a trailing
 * newline.
 */
using System;


namespace Utilities {
	class String {
	    [STAThread]
		static void Main(string[] args) {
			string fullCommandLine = Environment.CommandLine;
			int programLength = Environment.GetCommandLineArgs()[0].Length;
			if (fullCommandLine.StartsWith("\"")) {
				// Quotes around the program path are not counted in its argument length.
				programLength += 2;
			}
			string commandLine = fullCommandLine.Substring(Math.Min(programLength, fullCommandLine.Length));
			if (commandLine.Length > 0) {
				commandLine = commandLine.Substring(1);				
			}
			Console.Write(commandLine);						
		}
	}
}
