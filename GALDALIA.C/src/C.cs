/*
 * Defines the grammar symbols for the C language as public static fields that any code can
 * reference directly. Keyword terminals carry their C spelling, as do punctuator terminals.
 * Identifiers, constants and comments get terminals with a name only. Nonterminals follow with
 * names taken from the C standard's grammar. Several fields are aliases that hold the same object
 * as another field. All fields are set by static initializers in textual order when the type is
 * first used. T_keyword keeps its own cache in hKeywords, separate from the T_keyword_* fields.
 */
using System;
using System.Collections;
using System.Linq;
using GALDALIA.Core.Grammars;
using GALDALIA.Core.Grammars.Symbols;

namespace GALDALIA.C
{
	/// <summary>
	/// Has no instance members, so every symbol is shared process-wide; a Terminal or NonTerminal
	/// mutated through one reference is seen by every user of the field.
	/// </summary>
	public class C
	{

		#region keywords

		/// <summary>
		/// Returns one Terminal per keyword spelling, creating it on first request and caching it
		/// in hKeywords so later calls with the same name get the same object. The terminal is
		/// built with the one-argument constructor, so it carries the name "_keyword_" + name but
		/// no spelling argument, and it is a different object from the matching T_keyword_* field
		/// below.
		/// </summary>
		public static Terminal T_keyword(string name)
		{
			// Hashtable compares string keys by ordinal equality, so "Auto" and "auto" are
			// separate entries; a null name makes Contains throw ArgumentNullException before
			// anything is stored.
			if (!hKeywords.Contains(name))
				hKeywords[name] = new Terminal("_keyword_" + name);
			// Hashtable stores values as object, so the cast is needed; it cannot fail because
			// only Terminal values are ever stored under these keys.
			return (Terminal)hKeywords[name];
		}
		
		/// <summary>
		/// Lists the 40 keyword spellings in the same order as the 40 T_keyword_* fields that
		/// follow, so position i in this array matches the i-th field. It holds spellings, not
		/// terminals, and editing it does not change any field.
		/// </summary>
		public static string[] keywords = new string[] { "auto", "break", "case", "char", "const", "continue", "default", "do", "double", "else", "enum", "extern", "float", "for", "goto", "if", "inline", "int", "long", "register", "restrict", "return", "short", "signed", "sizeof", "static", "struct", "switch", "typedef", "union", "unsigned", "void", "volatile", "while", "_Bool", "_Complex", "_Imaginary", "far", "near", "__declspec" };
		/// <summary>
		/// Each keyword field passes a name built as "_keyword_" plus an identifier-like form of
		/// the keyword, and the exact C spelling as the second argument; for ordinary keywords the
		/// two forms are the same, e.g. "auto" gives "_keyword_auto".
		/// </summary>
		public static Terminal T_keyword_auto = new Terminal("_keyword_auto", "auto");
		public static Terminal T_keyword_break = new Terminal("_keyword_break", "break");
		public static Terminal T_keyword_case = new Terminal("_keyword_case", "case");
		public static Terminal T_keyword_char = new Terminal("_keyword_char", "char");
		public static Terminal T_keyword_const = new Terminal("_keyword_const", "const");
		public static Terminal T_keyword_continue = new Terminal("_keyword_continue", "continue");
		public static Terminal T_keyword_default = new Terminal("_keyword_default", "default");
		public static Terminal T_keyword_do = new Terminal("_keyword_do", "do");
		public static Terminal T_keyword_double = new Terminal("_keyword_double", "double");
		public static Terminal T_keyword_else = new Terminal("_keyword_else", "else");
		public static Terminal T_keyword_enum = new Terminal("_keyword_enum", "enum");
		public static Terminal T_keyword_extern = new Terminal("_keyword_extern", "extern");
		public static Terminal T_keyword_float = new Terminal("_keyword_float", "float");
		public static Terminal T_keyword_for = new Terminal("_keyword_for", "for");
		public static Terminal T_keyword_goto = new Terminal("_keyword_goto", "goto");
		public static Terminal T_keyword_if = new Terminal("_keyword_if", "if");
		public static Terminal T_keyword_inline = new Terminal("_keyword_inline", "inline");
		public static Terminal T_keyword_int = new Terminal("_keyword_int", "int");
		public static Terminal T_keyword_long = new Terminal("_keyword_long", "long");
		public static Terminal T_keyword_register = new Terminal("_keyword_register", "register");
		public static Terminal T_keyword_restrict = new Terminal("_keyword_restrict", "restrict");
		public static Terminal T_keyword_return = new Terminal("_keyword_return", "return");
		public static Terminal T_keyword_short = new Terminal("_keyword_short", "short");
		public static Terminal T_keyword_signed = new Terminal("_keyword_signed", "signed");
		public static Terminal T_keyword_sizeof = new Terminal("_keyword_sizeof", "sizeof");
		public static Terminal T_keyword_static = new Terminal("_keyword_static", "static");
		public static Terminal T_keyword_struct = new Terminal("_keyword_struct", "struct");
		public static Terminal T_keyword_switch = new Terminal("_keyword_switch", "switch");
		public static Terminal T_keyword_typedef = new Terminal("_keyword_typedef", "typedef");
		public static Terminal T_keyword_union = new Terminal("_keyword_union", "union");
		public static Terminal T_keyword_unsigned = new Terminal("_keyword_unsigned", "unsigned");
		public static Terminal T_keyword_void = new Terminal("_keyword_void", "void");
		public static Terminal T_keyword_volatile = new Terminal("_keyword_volatile", "volatile");
		public static Terminal T_keyword_while = new Terminal("_keyword_while", "while");
		/// <summary>
		/// For _Bool, _Complex and _Imaginary the name uses a lowercase form without the leading
		/// underscore, so it no longer equals "_keyword_" + spelling; for example
		/// T_keyword("_Bool") builds "_keyword__Bool", while this field is named "_keyword_bool".
		/// </summary>
		public static Terminal T_keyword_bool = new Terminal("_keyword_bool", "_Bool");
		public static Terminal T_keyword_complex = new Terminal("_keyword_complex", "_Complex");
		public static Terminal T_keyword_imaginary = new Terminal("_keyword_imaginary", "_Imaginary");
		public static Terminal T_keyword_far = new Terminal("_keyword_far", "far");
		public static Terminal T_keyword_near = new Terminal("_keyword_near", "near");
		/// <summary>
		/// Likewise "_keyword_" + "__declspec" would give "_keyword___declspec" with three
		/// underscores, while this field's name has two.
		/// </summary>
		public static Terminal T_keyword__declspec = new Terminal("_keyword__declspec", "__declspec");

		/// <summary>
		/// Backs T_keyword only; it maps spelling strings to Terminal objects and is never cleared.
		/// Static initializers run top to bottom, so this field is null while the fields above it
		/// are being initialized. Any initializer placed above this line that called T_keyword
		/// would therefore fail. Calls made from outside the class come after type initialization
		/// and always find the table ready.
		/// </summary>
		private static Hashtable hKeywords = new Hashtable();

		#endregion



		/// <summary>
		/// Terminals from here to T_string are built without a spelling argument, since comments,
		/// identifiers and constants have no single fixed text, unlike keywords and punctuators.
		/// </summary>
		public static Terminal T_comment = new Terminal("_comment");
		public static Terminal T_identifier = new Terminal("_identifier");
		public static Terminal T_constant = new Terminal("_constant");
		/// <summary>
		/// The constant terminals use nested names, e.g. "_constant_integer_decimal" begins with
		/// "_constant_integer", which begins with "_constant". They are still separate objects, so
		/// the shared prefix exists only in the name strings.
		/// </summary>
		public static Terminal T_integer = new Terminal("_constant_integer");
		public static Terminal T_integer_decimal = new Terminal("_constant_integer_decimal");
		public static Terminal T_integer_octal = new Terminal("_constant_integer_octal");
		public static Terminal T_integer_hexadecimal = new Terminal("_constant_integer_hexadecimal");
		public static Terminal T_floating = new Terminal("_constant_floating");
		public static Terminal T_floating_decimal = new Terminal("_constant_floating_decimal");
		public static Terminal T_floating_hexadecimal = new Terminal("_constant_floating_hexadecimal");
		public static Terminal T_character = new Terminal("_constant_character");
		public static Terminal T_string = new Terminal("_constant_string");
		/// <summary>
		/// An alias, not a new terminal: it holds the same object as T_identifier. It must stay
		/// below T_identifier, or it would copy a null reference during static initialization.
		/// </summary>
		public static Terminal T_enumeration = T_identifier;

		/// <summary>
		/// Grouping punctuators: each name begins with "_punctuator_grouping_", and the bracket
		/// character itself is passed as the spelling.
		/// </summary>
		public static Terminal T_leftbracket = new Terminal("_punctuator_grouping_leftbracket", "[");
		public static Terminal T_rightbracket = new Terminal("_punctuator_grouping_rightbracket", "]");
		public static Terminal T_leftparenthesis = new Terminal("_punctuator_grouping_leftparenthesis", "(");
		public static Terminal T_rightparenthesis = new Terminal("_punctuator_grouping_rightparenthesis", ")");
		public static Terminal T_leftbrace = new Terminal("_punctuator_grouping_leftbrace", "{");
		public static Terminal T_rightbrace = new Terminal("_punctuator_grouping_rightbrace", "}");
		/// <summary>
		/// Has no spelling argument and is a separate object from all the compound assignment
		/// terminals and from T_assign_plain, which carries "=".
		/// </summary>
		public static Terminal T_assign = new Terminal("_punctuator_operator_assign");
		public static Terminal T_assign_add = new Terminal("_punctuator_operator_assign_add", "+=");
		public static Terminal T_assign_subtract = new Terminal("_punctuator_operator_assign_subtract", "-=");
		public static Terminal T_assign_multiply = new Terminal("_punctuator_operator_assign_multiply", "*=");
		public static Terminal T_assign_divide = new Terminal("_punctuator_operator_assign_divide", "/=");
		public static Terminal T_assign_modulo = new Terminal("_punctuator_operator_assign_modulo", "%=");
		public static Terminal T_assign_shiftleft = new Terminal("_punctuator_operator_assign_shiftleft", "<<=");
		public static Terminal T_assign_shiftright = new Terminal("_punctuator_operator_assign_shiftright", ">>=");
		public static Terminal T_assign_and = new Terminal("_punctuator_operator_assign_and", "&=");
		public static Terminal T_assign_or = new Terminal("_punctuator_operator_assign_or", "|=");
		public static Terminal T_assign_xor = new Terminal("_punctuator_operator_assign_xor", "^=");
		public static Terminal T_assign_plain = new Terminal("_punctuator_operator_assign_plain", "=");
		public static Terminal T_dot = new Terminal("_punctuator_operator_dot", ".");
		public static Terminal T_reference = new Terminal("_punctuator_operator_reference", "->");
		public static Terminal T_increment = new Terminal("_punctuator_operator_increment", "++");
		public static Terminal T_decrement = new Terminal("_punctuator_operator_decrement", "--");
		/// <summary>
		/// "&amp;" and "*" each have one terminal that several aliases below reuse, so a "*" token
		/// is the same symbol whether it is read as pointer or multiplication. Only the grammar
		/// context can tell the two roles apart.
		/// </summary>
		public static Terminal T_ampersand = new Terminal("_punctuator_operator_ampersand", "&");
		public static Terminal T_asterisk = new Terminal("_punctuator_operator_asterisk", "*");
		/// <summary>
		/// T_pointer, T_address and T_multiply copy references to the terminals above. Like every
		/// alias here, each must appear textually after the field it copies.
		/// </summary>
		public static Terminal T_pointer = T_asterisk;
		public static Terminal T_address = T_ampersand;
		public static Terminal T_add = new Terminal("_punctuator_operator_arithmetic_add", "+");
		public static Terminal T_subtract = new Terminal("_punctuator_operator_arithmetic_subtract", "-");
		public static Terminal T_multiply = T_asterisk;
		public static Terminal T_divide = new Terminal("_punctuator_operator_arithmetic_divide", "/");
		public static Terminal T_modulo = new Terminal("_punctuator_operator_arithmetic_modulo", "%");
		/// <summary>
		/// The "~" terminal is reused as T_bitwise_not further down, so bitwise-not has no terminal
		/// of its own.
		/// </summary>
		public static Terminal T_tilda = new Terminal("_punctuator_operator_tilda", "~");
		/// <summary>
		/// "&lt;" and "&lt;=" (and "&gt;" and "&gt;=") are separate terminals with overlapping
		/// spellings. "&lt;&lt;" and "&lt;&lt;=" add two more terminals that start with "&lt;".
		/// </summary>
		public static Terminal T_less = new Terminal("_punctuator_operator_compare_less", "<");
		public static Terminal T_greater = new Terminal("_punctuator_operator_compare_greater", ">");
		public static Terminal T_lessorequal = new Terminal("_punctuator_operator_compare_lessorequal", "<=");
		public static Terminal T_greaterorequal = new Terminal("_punctuator_operator_compare_greaterorequal", ">=");
		public static Terminal T_equal = new Terminal("_punctuator_operator_compare_equal", "==");
		public static Terminal T_notequal = new Terminal("_punctuator_operator_compare_notequal", "!=");
		/// <summary>
		/// Separate from T_notequal ("!="), which shares the leading "!".
		/// </summary>
		public static Terminal T_logical_not = new Terminal("_punctuator_operator_logical_not", "!");
		public static Terminal T_logical_and = new Terminal("_punctuator_operator_logical_and", "&&");
		public static Terminal T_logical_or = new Terminal("_punctuator_operator_logical_or", "||");
		public static Terminal T_bitwise_not = T_tilda;
		/// <summary>
		/// Reuses T_ampersand, so the bitwise and, address-of and "&amp;" symbols are one object.
		/// "|" below gets its own terminal because it has no second role.
		/// </summary>
		public static Terminal T_bitwise_and = T_ampersand;
		/// <summary>
		/// A separate object from T_logical_or ("||") and from T_assign_or ("|=").
		/// </summary>
		public static Terminal T_bitwise_or = new Terminal("_punctuator_operator_bitwise_or", "|");
		public static Terminal T_xor = new Terminal("_punctuator_operator_bitwise_xor", "^");
		public static Terminal T_shiftleft = new Terminal("_punctuator_operator_bitwise_shiftleft", "<<");
		public static Terminal T_shiftright = new Terminal("_punctuator_operator_bitwise_shiftright", ">>");
		public static Terminal T_question = new Terminal("_punctuator_operator_question", "?");
		public static Terminal T_colon = new Terminal("_punctuator_operator_colon", ":");
		public static Terminal T_semicolon = new Terminal("_punctuator_operator_semicolon", ";");
		/// <summary>
		/// Three-character spelling, a separate terminal from T_dot.
		/// </summary>
		public static Terminal T_ellipsis = new Terminal("_punctuator_operator_ellipsis", "...");
		/// <summary>
		/// The comma terminal, named "_punctuator_operator_coma" as written.
		/// </summary>
		public static Terminal T_coma = new Terminal("_punctuator_operator_coma", ",");

		/// <summary>
		/// Each nonterminal takes only a name, formed from the field name without its "N" prefix.
		/// These expression symbols follow the C standard's levels, from primary, the
		/// tightest-binding, down to assignment and the comma-level expression.
		/// </summary>
		public static NonTerminal N_primary_expression = new NonTerminal("_primary_expression");
		public static NonTerminal N_postfix_expression = new NonTerminal("_postfix_expression");
		public static NonTerminal N_argument_expression_list = new NonTerminal("_argument_expression_list");
		public static NonTerminal N_unary_expression = new NonTerminal("_unary_expression");
		public static NonTerminal N_unary_operator = new NonTerminal("_unary_operator");
		public static NonTerminal N_cast_expression = new NonTerminal("_cast_expression");
		public static NonTerminal N_multiplicative_expression = new NonTerminal("_multiplicative_expression");
		public static NonTerminal N_additive_expression = new NonTerminal("_additive_expression");
		public static NonTerminal N_shift_expression = new NonTerminal("_shift_expression");
		public static NonTerminal N_relational_expression = new NonTerminal("_relational_expression");
		public static NonTerminal N_equality_expression = new NonTerminal("_equality_expression");
		public static NonTerminal N_and_expression = new NonTerminal("_and_expression");
		public static NonTerminal N_exclusive_or_expression = new NonTerminal("_exclusive_or_expression");
		public static NonTerminal N_inclusive_or_expression = new NonTerminal("_inclusive_or_expression");
		public static NonTerminal N_logical_and_expression = new NonTerminal("_logical_and_expression");
		public static NonTerminal N_logical_or_expression = new NonTerminal("_logical_or_expression");
		public static NonTerminal N_conditional_expression = new NonTerminal("_conditional_expression");
		public static NonTerminal N_assignment_expression = new NonTerminal("_assignment_expression");
		public static NonTerminal N_expression = new NonTerminal("_expression");
		/// <summary>
		/// Declared separately from N_conditional_expression, so the two are distinct symbols even
		/// though they share a name pattern.
		/// </summary>
		public static NonTerminal N_constant_expression = new NonTerminal("_constant_expression");
		/// <summary>
		/// Declaration nonterminals, named after the standard's declaration grammar. They add a
		/// singular N_declaration_specifier and an N_implementation_defined_specifier next to the
		/// plural list.
		/// </summary>
		public static NonTerminal N_declaration = new NonTerminal("_declaration");
		public static NonTerminal N_declaration_specifiers = new NonTerminal("_declaration_specifiers");
		public static NonTerminal N_declaration_specifier = new NonTerminal("_declaration_specifier");
		public static NonTerminal N_init_declarator_list = new NonTerminal("_init_declarator_list");
		public static NonTerminal N_init_declarator = new NonTerminal("_init_declarator");
		public static NonTerminal N_implementation_defined_specifier = new NonTerminal("_implementation_defined_specifier");
		public static NonTerminal N_storage_class_specifier = new NonTerminal("_storage_class_specifier");
		public static NonTerminal N_type_specifier = new NonTerminal("_type_specifier");
		public static NonTerminal N_struct_or_union_specifier = new NonTerminal("_struct_or_union_specifier");
		public static NonTerminal N_struct_or_union = new NonTerminal("_struct_or_union");
		public static NonTerminal N_struct_declaration_list = new NonTerminal("_struct_declaration_list");
		public static NonTerminal N_struct_declaration = new NonTerminal("_struct_declaration");
		public static NonTerminal N_specifier_qualifier_list = new NonTerminal("_specifier_qualifier_list");
		public static NonTerminal N_struct_declarator_list = new NonTerminal("_struct_declarator_list");
		public static NonTerminal N_struct_declarator = new NonTerminal("_struct_declarator");
		public static NonTerminal N_enum_specifier = new NonTerminal("_enum_specifier");
		public static NonTerminal N_enumerator_list = new NonTerminal("_enumerator_list");
		public static NonTerminal N_enumerator = new NonTerminal("_enumerator");
		public static NonTerminal N_type_qualifier = new NonTerminal("_type_qualifier");
		public static NonTerminal N_function_specifier = new NonTerminal("_function_specifier");
		public static NonTerminal N_declarator = new NonTerminal("_declarator");
		public static NonTerminal N_direct_declarator = new NonTerminal("_direct_declarator");
		public static NonTerminal N_pointer = new NonTerminal("_pointer");
		public static NonTerminal N_type_qualifier_list = new NonTerminal("_type_qualifier_list");
		public static NonTerminal N_parameter_type_list = new NonTerminal("_parameter_type_list");
		public static NonTerminal N_parameter_list = new NonTerminal("_parameter_list");
		public static NonTerminal N_parameter_declaration = new NonTerminal("_parameter_declaration");
		public static NonTerminal N_identifier_list = new NonTerminal("_identifier_list");
		public static NonTerminal N_type_name = new NonTerminal("_type_name");
		public static NonTerminal N_abstract_declarator = new NonTerminal("_abstract_declarator");
		public static NonTerminal N_direct_abstract_declarator = new NonTerminal("_direct_abstract_declarator");
		/// <summary>
		/// A nonterminal that is separate from the identifier terminal, even though typedef names
		/// are written as identifiers.
		/// </summary>
		public static NonTerminal N_typedef_name = new NonTerminal("_typedef_name");
		public static NonTerminal N_initializer = new NonTerminal("_initializer");
		public static NonTerminal N_initializer_list = new NonTerminal("_initializer_list");
		public static NonTerminal N_designation = new NonTerminal("_designation");
		public static NonTerminal N_designator_list = new NonTerminal("_designator_list");
		public static NonTerminal N_designator = new NonTerminal("_designator");
		/// <summary>
		/// Statement nonterminals: besides the standard's statement kinds, there are names for
		/// headers, open and closed statements, and comment statements and elements.
		/// </summary>
		public static NonTerminal N_statement = new NonTerminal("_statement");
		public static NonTerminal N_parenthesized_expression = new NonTerminal("_parenthesized_expression");
		public static NonTerminal N_if_header = new NonTerminal("_if_header");
		public static NonTerminal N_left_recursive_header = new NonTerminal("_left_recursive_header");
		public static NonTerminal N_simple_statement = new NonTerminal("_simple_statement");
		public static NonTerminal N_open_statement = new NonTerminal("_open_statement");
		public static NonTerminal N_closed_statement = new NonTerminal("_closed_statement");
		public static NonTerminal N_labeled_statement = new NonTerminal("_labeled_statement");
		public static NonTerminal N_compound_statement = new NonTerminal("_compound_statement");
		public static NonTerminal N_block_item_list = new NonTerminal("_block_item_list");
		public static NonTerminal N_expression_statement = new NonTerminal("_expression_statement");
		public static NonTerminal N_iteration_statement = new NonTerminal("_iteration_statement");
		public static NonTerminal N_comment_statement = new NonTerminal("_comment_statement");
		public static NonTerminal N_jump_statement = new NonTerminal("_jump_statement");
		public static NonTerminal N_comment_element = new NonTerminal("_comment_element");
		/// <summary>
		/// Top-level symbols named after the standard's external definitions: translation unit,
		/// external declaration, function definition and declaration list.
		/// </summary>
		public static NonTerminal N_translation_unit = new NonTerminal("_translation_unit");
		public static NonTerminal N_external_declaration = new NonTerminal("_external_declaration");
		public static NonTerminal N_function_definition = new NonTerminal("_function_definition");
		public static NonTerminal N_declaration_list = new NonTerminal("_declaration_list");
		/// <summary>
		/// A separate symbol named "_start", declared last. Nothing shown in this class links it to
		/// N_translation_unit or any other nonterminal.
		/// </summary>
		public static NonTerminal N_start = new NonTerminal("_start");
	}
}
