using GALDALIA.Core.Lexers;

namespace GALDALIA.X
{
	/// <summary>
	/// Maps each terminal to its regex; "_whitespace" has no grammar terminal, so those matches
	/// are skipped rather than parsed.
	/// </summary>
	internal sealed class ELexer : Lexer
	{
		protected override void Configure()
		{
			this[GrammarSymbols.T_number] = @"[0-9]+";
			this[GrammarSymbols.T_variable] = @"[a-z]+";

			this[GrammarSymbols.TO_add] = @"\+";
			this[GrammarSymbols.TO_multiply] = @"\*";

			this[GrammarSymbols.TP_left] = @"\(";
			this[GrammarSymbols.TP_right] = @"\)";

			this["_whitespace"] = @"[ \t\v\r\n]+";
		}
	}
}
