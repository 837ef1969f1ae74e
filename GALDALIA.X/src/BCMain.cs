/*
 * Lexes the sample at a relative path into a token sequence, parses it with the grammar's
 * reductions, and prints the resulting XML indented to the console. Any exception from lexing or
 * parsing is printed and ends the run.
 */
using System;
using System.Xml;
using GALDALIA.Core.Automatas;
using GALDALIA.Core.Grammars;
using GALDALIA.Core.Lexers;
using GALDALIA.Core.Parsers;

namespace GALDALIA.X
{
	class BCMain
	{
		static void Main(string[] args)
		{
			Console.WriteLine("Bernoulli Compiler v0.1beta\n" +
				"Copyright (c) 2002 Northfield Institute\n\n");

			// Lexing stuff.
			Lexer l = new ELexer();

			// Build FA's.
			Grammar g = new EGrammar();
			FA r = new FA(g);
			FA q = new FA(r);

			Sequence s;
			Parser p;
			XmlDocument x;

			try
			{
				s = l.Execute(@"../../samples/test.exp");

				// Parsing stuff.
				p = new Parser(g.S, q);
				// The cast holds because the start rule's reduction returns the grammar's
				// XmlDocument.
				x = (XmlDocument)p.Parse(s);
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				return;
			}

			XmlTextWriter w = new XmlTextWriter(Console.Out);
			w.Formatting = Formatting.Indented;

			x.WriteTo(w);
			Console.WriteLine();
		}
	}
}
