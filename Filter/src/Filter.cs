/*
 * Prints each standard-input line matching regex args[0] through format args[1], counting matches
 * and reporting the count to standard error when a third argument is /c.
 */
using System.Text.RegularExpressions;

namespace Filter
{
	class Filter
	{
		[System.STAThread]
		static void Main(string[] args)
		{
			Regex re = new Regex(args[0]);

			int matches = 0;
			string s;
			while((s = System.Console.ReadLine()) != null)
			{
				Match m = re.Match(s);
				// Failed matches have no captures, so non-matching lines are skipped.
				if(m.Captures.Count > 0)
				{
					object[] matched = new object[m.Captures.Count];

					for(int i = 0; i < matched.Length; ++i)
					{
						matched[i] = m.Captures[i].Value;
					}

					System.Console.WriteLine(args[1], matched);
					++matches;
				}
			}

			if(args.Length >= 3 && args[2].ToLower() == "/c")
			{
				System.Console.Error.WriteLine("{0} lines match!", matches);
			}
		}
	}
}
