/*
 * Defines the sum, product and factor expression grammar, with a reduction for each production
 * that builds XML nodes in one shared XmlDocument. Each reduction receives its right-hand-side
 * values in order. ToElement turns terminals into item elements, and Unwrap drops a wrapper
 * element that has a single child so lone operands are not nested. The start reduction appends the
 * finished tree to the document and returns the document.
 */
using System.Xml;
using GALDALIA.Core.Grammars;
using GALDALIA.Core.Grammars.Symbols;

namespace GALDALIA.X
{
	internal sealed class EGrammar : Grammar
	{
		public EGrammar()
		{
			this[GrammarSymbols.StartNonTerminal] = GrammarSymbols.SumNonTerminal + _S; /*

			SumNonTerminal ::= SumNonTerminal TO_add ProductNonTerminal | ProductNonTerminal;
			ProductNonTerminal ::= ProductNonTerminal TO_multiply FactorNonTerminal | FactorNonTerminal;
			FactorNonTerminal ::= T_primitive | TP_left SumNonTerminal TP_right; */
			this[GrammarSymbols.SumNonTerminal] = (GrammarSymbols.SumNonTerminal + GrammarSymbols.TO_add + GrammarSymbols.ProductNonTerminal + _X1) | (GrammarSymbols.ProductNonTerminal + _X2);
			this[GrammarSymbols.ProductNonTerminal] = (GrammarSymbols.ProductNonTerminal + GrammarSymbols.TO_multiply + GrammarSymbols.FactorNonTerminal + _A1) | (GrammarSymbols.FactorNonTerminal + _A2);
			this[GrammarSymbols.FactorNonTerminal] = (GrammarSymbols.T_primitive + _F1) | (GrammarSymbols.TP_left + GrammarSymbols.SumNonTerminal + GrammarSymbols.TP_right + _F2);
		}

		private XmlElement ToElement(object o)
		{
			if (o is Terminal) {
				XmlElement t = document.CreateElement("item");
				t.Attributes.Append(document.CreateAttribute("value"));

				t.Attributes["value"].Value = (o as Terminal).Value;
				return t;
			}

			return (XmlElement)o;
		}

		private XmlNode Unwrap(XmlElement element)
		{
			if (element.ChildNodes.Count == 1)
				return element.FirstChild;

			return element;
		}

		// Define reductions in a symmetric way to bison grammar syntax.
		private object _S(object[] a) { document.AppendChild(Unwrap(ToElement(a[0]))); return document; }
		/// <summary>
		/// a[0] is the add element from an earlier sum reduction, and the right operand a[2] is
		/// appended to it. Tracing a+b: a reduces through _F1, _A2 and _X2 to add[item a], then
		/// this step appends item b, giving add[a, b]. Longer sums stay flat this way.
		/// </summary>
		private object _X1(object[] a) { XmlElement t = ToElement(a[0]); t.AppendChild(Unwrap(ToElement(a[2]))); return t; }
		private object _X2(object[] a) { XmlElement t = document.CreateElement("add"); t.AppendChild(Unwrap(ToElement(a[0]))); return t; }

		private object _A1(object[] a) { XmlElement t = ToElement(a[0]); t.AppendChild(ToElement(a[2])); return t; }
		private object _A2(object[] a) { XmlElement t = document.CreateElement("multiply"); t.AppendChild(ToElement(a[0])); return t; }

		private object _F1(object[] a) => a[0];
		/// <summary>
		/// A parenthesised sum keeps its add element unless that element has one child, so (x)
		/// reduces to the item for x.
		/// </summary>
		private object _F2(object[] a) => Unwrap(ToElement(a[1]));

		private XmlDocument document = new XmlDocument();
	}
}
