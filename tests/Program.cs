using System.Diagnostics;
using System.IO;

namespace Tests
{
	/// <summary>
	/// Runs a program of the solution as its users do: dotnet on its assembly, with arguments,
	/// standard input and a working folder; gives back what it printed.
	/// </summary>
	static class Program
	{
		public static string Root
		{
			get
			{
				string d = System.AppContext.BaseDirectory;
				while (!File.Exists(Path.Combine(d, "GALDALIA.sln")))
					d = Path.GetDirectoryName(d.TrimEnd('/'));
				return d;
			}
		}

		public static (int code, string output, string error) Run(string assembly, string arguments, string input = "", string folder = null)
		{
			ProcessStartInfo psi = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, assembly) + " " + arguments);
			psi.WorkingDirectory = folder ?? System.AppContext.BaseDirectory;
			psi.RedirectStandardInput = psi.RedirectStandardOutput = psi.RedirectStandardError = true;
			psi.UseShellExecute = false;
			psi.Environment["PATH"] = Path.Combine(Root, "stubs") + ":" + System.Environment.GetEnvironmentVariable("PATH");
			Process p = Process.Start(psi);
			p.StandardInput.Write(input);
			p.StandardInput.Close();
			var error = p.StandardError.ReadToEndAsync();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return (p.ExitCode, output, error.Result);
		}
	}
}
