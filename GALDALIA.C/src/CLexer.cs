/*
 * Defines the regular-expression pattern for every C terminal by assigning one pattern per
 * terminal through the indexer inherited from Lexer, inside the Configure override. Small
 * fragments such as digit classes, universal character names, integer suffixes and escape
 * sequences are built with string.Format and combined into the patterns for identifiers, keywords,
 * numeric constants, character literals and string literals. Operator patterns use negative
 * lookaheads so that a shorter operator does not claim the first characters of a longer one or of
 * a digraph.
 */
using System;
using System.Text.RegularExpressions;

using GALDALIA.Core.Grammars.Symbols;
using GALDALIA.Core.Lexers;

namespace GALDALIA.C
{
    [Serializable()]
    public sealed class CLexer: Lexer
    {
        #region Auxiliary members

        /// <summary>
        /// Strips every leading underscore and then lowercases, so "_Bool" becomes "bool"; an
        /// all-underscore input gives an empty string.
        /// </summary>
        private string name(string t)
        {
            while (t.Length > 0 && t[0] == '_') t = t.Substring(1);
            return t.ToLower();
        }

        #endregion

        #region Overridden members

        protected override void Configure()
        {
            this[C.T_comment] = @"\/\*([^\*]|\*(?!\/))*\*\/|\/\/[^\n\r]*(\n|\r)";
            string digit_nz = @"[1-9]", digit_o = @"[0-7]", digit_d = @"[0-9]", digit_h = @"[0-9a-fA-F]";
            string cnondigit = @"[_a-zA-Z]";
            string universalcharactername = string.Format(@"\\(u{0}{{4}}|U{0}{{8}})", digit_h);
            string nondigit = string.Format(@"({0}|{1})", cnondigit, universalcharactername);
            // The lookbehind keeps a match from starting inside a run of identifier or digit
            // characters.
            this[C.T_identifier] = string.Format(@"(?<!{0}|{1}){0}({0}|{1})*", nondigit, digit_d);
            // The lookahead stops a keyword from matching the start of a longer identifier, so
            // "int" does not match inside "integer".
            foreach (string k in C.keywords) this[C.T_keyword(name(k))] = string.Format(@"{0}(?!{1}|{2})", k, nondigit, digit_d);
            // The string starts with "|" so the "|x|" duplicate test below also works for the
            // first alternative.
            string integer_suffix = "|";

            string[] sign_tags = { string.Empty, "u", "U" }, size_tags = { string.Empty, "l", "L", "ll", "LL" };
            string no_greedy = @"(?![lLuU])";
            // Adds each non-empty sign and size pair in both orders as a suffix alternative, for
            // example "u", "ul", "lu" and "ULL". The trailing (?![lLuU]) makes a shorter suffix fail
            // when more suffix letters follow, so "1lu" cannot stop after "l".
            foreach (string sign_tag in sign_tags) foreach (string size_tag in size_tags) if ((sign_tag + size_tag) != string.Empty)
                {
                    // When size_tag is empty, both orders give the same text, and these IndexOf
                    // checks keep it from being added twice.
                    if (integer_suffix.IndexOf("|" + sign_tag + size_tag + no_greedy + "|") < 0) integer_suffix += sign_tag + size_tag + no_greedy + "|";
                    if (integer_suffix.IndexOf("|" + size_tag + sign_tag + no_greedy + "|") < 0) integer_suffix += size_tag + sign_tag + no_greedy + "|";
                }
            // Drops the leading and trailing "|" and makes the suffix group optional.
            integer_suffix = string.Format("({0})?", integer_suffix.Substring(1, integer_suffix.Length - 2));
            string integer_prefix = "0[xX]";
            this[C.T_integer_decimal] = string.Format("{0}{1}*{2}", digit_nz, digit_d, integer_suffix);
            // A lone "0" matches here, and the lookahead hands "0x" to the hexadecimal pattern.
            this[C.T_integer_octal] = string.Format("0(?![xX]){0}*{1}", digit_o, integer_suffix);
            this[C.T_integer_hexadecimal] = string.Format("{0}{1}*{2}", integer_prefix, digit_h, integer_suffix);

            string digit_seq_d = string.Format(@"({0}+)", digit_d);
            string fractional_constant_d = string.Format(@"({0}?\.{0}|{0}\.)", digit_seq_d);
            string exponent_part_d = string.Format(@"([eE][-+]?{0})", digit_seq_d);
            // Either a fractional constant with an optional exponent, such as "1." or ".5e3", or
            // digits with a required exponent, such as "2e10".
            this[C.T_floating_decimal] = string.Format(@"({1}{2}?|{0}{2})[flFL]?", digit_seq_d, fractional_constant_d, exponent_part_d);

            string digit_seq_h = string.Format(@"({0}+)", digit_h);
            string fractional_constant_h = string.Format(@"({0}?\.{0}|{0}\.)", digit_seq_h);
            // The binary exponent takes decimal digits and is required in both alternatives below.
            string exponent_part_h = string.Format(@"([pP][-+]?{0})", digit_seq_d);
            this[C.T_floating_hexadecimal] = string.Format(@"{0}({2}{3}|{1}{3})[flFL]?", integer_prefix, digit_seq_h, fractional_constant_h, exponent_part_h);

            string escape_sequence = @"'""?abfnrtv";
            // Octal escapes of one to three digits, hex escapes, an escaped backslash and
            // universal character names; the leading "|" lets this follow the plain-character
            // class.
            string char_const_common = string.Format(@"|\\{0}{{1,3}}|\\x{1}+|\\\\|{2}", digit_o, digit_h, universalcharactername);
            // Regex.Escape keeps characters such as '?' and '"' literal in each simple escape.
            foreach (char x in escape_sequence) char_const_common += string.Format(@"|\\{0}", Regex.Escape(x.ToString()));
            string c_char = string.Format(@"([^\'\\\n]{0})", char_const_common);
            // A character constant needs at least one character, and a string literal below may be
            // empty.
            this[C.T_character] = string.Format(@"L?'{0}+'", c_char);
            string s_char = string.Format(@"([^\{0}\\\n]{1})", "\"", char_const_common);
            this[C.T_string] = string.Format(@"L?\""{0}*\""", s_char);

            // The second alternatives are the digraphs "<:", ":>", "<%" and "%>".
            this[C.T_leftbracket] = @"\[|\<\:";
            this[C.T_rightbracket] = @"\]|\:\>";
            this[C.T_leftparenthesis] = @"\(";
            this[C.T_rightparenthesis] = @"\)";
            this[C.T_leftbrace] = @"\{|\<\%";
            this[C.T_rightbrace] = @"\}|\%\>";
            this[C.T_assign_add] = @"\+\=";
            this[C.T_assign_subtract] = @"\-\=";
            this[C.T_assign_multiply] = @"\*\=";
            this[C.T_assign_divide] = @"\/\=";
            this[C.T_assign_modulo] = @"\%\=";
            this[C.T_assign_shiftleft] = @"\<\<\=";
            this[C.T_assign_shiftright] = @"\>\>\=";
            this[C.T_assign_and] = @"\&\=";
            this[C.T_assign_or] = @"\|\=";
            this[C.T_assign_xor] = @"\^\=";
            this[C.T_assign_plain] = @"\=(?![\=])";
            // The lookahead leaves "..." to the ellipsis pattern.
            this[C.T_dot] = @"\.(?!\.)";
            this[C.T_reference] = @"\-\>";
            this[C.T_increment] = @"\+\+";
            this[C.T_decrement] = @"\-\-";
            this[C.T_ampersand] = @"\&(?![&=])";
            this[C.T_asterisk] = @"\*(?![=])";
            this[C.T_add] = @"\+(?![\+\=])";
            this[C.T_subtract] = @"\-(?![\-\=\>])";
            this[C.T_divide] = @"\/(?![\/\=\*])";
            this[C.T_modulo] = @"\%(?![\%\=\>])";
            this[C.T_tilda] = @"\~";
            // Besides "<=" and "<<", it excludes "<%" and "<:" so the digraph patterns can match.
            this[C.T_less] = @"\<(?![\=\<\%\:])";
            this[C.T_greater] = @"\>(?![\=\>])";
            this[C.T_lessorequal] = @"\<\=";
            this[C.T_greaterorequal] = @"\>\=";
            this[C.T_equal] = @"\=\=";
            this[C.T_notequal] = @"\!\=";
            this[C.T_logical_not] = @"\!(?![\=])";
            this[C.T_logical_and] = @"\&\&";
            this[C.T_logical_or] = @"\|\|";
            this[C.T_bitwise_or] = @"\|(?![\|\=])";
            this[C.T_xor] = @"\^(?![\=])";
            this[C.T_shiftleft] = @"\<\<";
            this[C.T_shiftright] = @"\>\>";
            this[C.T_question] = @"\?";
            this[C.T_colon] = @"\:(?![\>])";
            this[C.T_semicolon] = @"\;";
            this[C.T_ellipsis] = @"\.\.\.";
            this[C.T_coma] = @"\,";
            // Stored under a plain name rather than a terminal from C.
            this["_whitespace"] = "[ \\t\\v\\n\\r\\f]";
        }

        #endregion
    }
}
