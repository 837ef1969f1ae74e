using System;
using System.Diagnostics;

namespace time
{
    class time
    {
        [STAThread]
        static void Main(string[] args)
        {
            DateTime start = DateTime.Now;

            ProcessStartInfo psi = new ProcessStartInfo();

            // Skips the program name, its quote marks if it has them, and the space after it in the
            // raw command line, so quoting is passed on unchanged. For "time.exe dir /b", offset is
            // 9, leaving "dir /b".
            int offset = Environment.GetCommandLineArgs()[0].Length + (Environment.CommandLine.StartsWith("\"") ? 3 : 1);
            psi.FileName = "cmd.exe";
            psi.Arguments = "/c " +
                (Environment.CommandLine.Length > offset
                    ? Environment.CommandLine.Substring(offset)
                    : string.Empty);
            // Output redirection requires shell execution to be off.
            psi.UseShellExecute =
                false;
            psi.RedirectStandardOutput = true;
            psi.CreateNoWindow = true;

            Process p =
                Process.Start(psi);

            // ReadLine returns null once the command closes its output.
            while (true) {
                string response = p.StandardOutput.ReadLine();
                if (response == null)
                    break;
                Console.WriteLine(response);
            }

            Console.WriteLine(@"{0:d\.hh\:mm\:ss\:fffffff}", (DateTime.Now - start));
        }
    }
}
