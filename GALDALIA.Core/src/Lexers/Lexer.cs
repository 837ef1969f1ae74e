using System;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using GALDALIA.Core.Exceptions;
using GALDALIA.Core.Grammars;
using GALDALIA.Core.Grammars.Symbols;

namespace GALDALIA.Core.Lexers
{
	/// <summary>
	/// A lexer configured with one regular expression a token kind. At each position every rule
	/// is tried there; the longest match wins, and on a tie the rule configured later.
	/// </summary>
	[Serializable]
	public abstract class Lexer
	{
		protected ArrayList terminals= new ArrayList(); // null for a rule whose matches are skipped
		protected ArrayList rules= new ArrayList();
		public Lexer()
		{
			Configure();
		}
		protected abstract void Configure();
		public string this[Terminal t]
		{set{
			terminals.Add(t);
			// \G anchors the rule at the position tried, while look-behinds still see the text before it.
			rules.Add(new Regex(@"\G(?:" + value + ")"));
		}}
		public string this[string skipped]
		{set{
			terminals.Add(null);
			rules.Add(new Regex(@"\G(?:" + value + ")"));
		}}
		public Sequence Execute(string path)
		{
			string text= File.ReadAllText(path);
			Sequence s= new Sequence();
			int i= 0;
			while (i < text.Length)
			{
				int best= -1, length= 0;
				for (int r= 0; r < rules.Count; r++)
				{
					Match m= ((Regex) rules[r]).Match(text, i);
					if (m.Success && m.Length > 0 && m.Length >= length)
					{
						best= r;
						length= m.Length;
					}
				}
				if (best < 0)
				{
					int line= 1, column= 1;
					for (int j= 0; j < i; j++)
						if (text[j] == '\n') {line++; column= 1;}
						else column++;
					throw new BCException(ExceptionType.Lexical, UI.Code.bc_lexical, line, column, text[i]);
				}
				if (terminals[best] != null)
					s.Add(new Terminal(((Terminal) terminals[best]).Name, text.Substring(i, length)));
				i+= length;
			}
			return s;
		}
	}
}
