/*
 * Holds the terminal and non-terminal objects that the grammar and lexer key their rules on, as
 * shared static instances.
 */
using System;
using System.Collections;
using GALDALIA.Core;
using GALDALIA.Core.Grammars.Symbols;

namespace GALDALIA.X
{
	public class GrammarSymbols
	{
		public static string[] keywords = new string[0];

		private static Hashtable hKeywords = new Hashtable();

		/// <summary>
		/// TO_multiply reuses this instance rather than creating its own.
		/// </summary>
		public static Terminal T_asterisk = new Terminal("_asterisk");

		/// <summary>
		/// Creates one Terminal per keyword name on first request and caches it in hKeywords, so
		/// repeated calls return the same object.
		/// </summary>
		public static Terminal T_keyword(string name)
		{
			if (!hKeywords.Contains(name))
				hKeywords[name] = new Terminal("_keyword_" + name);

			return hKeywords[name] as Terminal;
		}

		// Define parser terminals.
		public static Terminal
			T_primitive = new Terminal("_primitive"),
			T_number = new Terminal("_primitive_number"),
			T_variable = new Terminal("_primitive_variable"),

			TO_add = new Terminal("_punctuator_operator_add"),
			TO_multiply = T_asterisk,

			TP_left = new Terminal("_punctuator_grouping_left"),
			TP_right = new Terminal("_punctuator_grouping_right");

		// Define parser non-terminals.
		public static NonTerminal
			StartNonTerminal = new NonTerminal("S"),
			SumNonTerminal = new NonTerminal("X"),
			ProductNonTerminal = new NonTerminal("A"),
			FactorNonTerminal = new NonTerminal("F");
	}
}
