/*
 * Builds the grammar for C source: the constructor assigns every production, from primary
 * expressions up through declarations, statements and function definitions to the goal symbol
 * N_start. Each alternative ends in a reduction. Some reductions are members of the parser
 * instance p, so those rules report to that one parser object. The others are CParser members,
 * used without an instance, or one of the Common reductions. Expression rules are layered so that
 * each operator level uses the next tighter level as its operand. Statements are split into open
 * and closed forms so that an else always has exactly one possible owner. Small helper
 * nonterminals wrap braces and parentheses so that p's scope reductions run as those tokens are
 * met, not only when the enclosing rule ends.
 */
using System;
using GALDALIA.Core.ASTs;
using GALDALIA.Core.Grammars;
using GALDALIA.Core.Grammars.Reductions;
using GALDALIA.Core.Grammars.Symbols;
using static GALDALIA.C.C;

namespace GALDALIA.C {
  /// <summary>
  /// The attribute lets the .NET binary serializers accept a CGrammar, but the whole object graph
  /// must be serializable for that to work, including the Grammar base and every Reduction built in
  /// the constructor.
  /// </summary>
  [Serializable]
  sealed class CGrammar : Grammar {
    Symbols       s;
    
    /// <summary>
    /// All rules are assigned inside this constructor, so the grammar is complete once construction
    /// returns, and p must already exist because its instance members are captured into Reduction
    /// objects here. The N_ and T_ symbols can be used in rules before their own rule is assigned,
    /// as N_expression is in primary_expression, so the order of the shared-symbol assignments does
    /// not matter. The local helpers (the scope wrappers, di, dai, fdecl) are C# locals and must be
    /// declared before the lines that use them.
    /// </summary>
    public CGrammar (CParser p) {
      //------------------------------------------------------------------------
      // Symbols
      s = new Symbols ();

      //------------------------------------------------------------------------
      // Helper
        // N_start is the goal symbol, and parsing succeeds only when the whole input reduces to
        // it.
        S = N_start;

        // A rule made of one token is complete as soon as that token is matched, so wrapping '{'
        // and '}' in their own nonterminals lets p._scope_open and p._scope_close run at the brace
        // itself. Without the wrapper, they would only run once the whole struct body or block had
        // been reduced. Only rules that name these helpers get scope calls: struct and union
        // bodies and compound statements use them, while enum bodies and brace initializers use
        // the raw T_leftbrace and T_rightbrace.
        NonTerminal _brace_scope_open         = new NonTerminal ("_brace_scope_open");
        NonTerminal _brace_scope_close        = new NonTerminal ("_brace_scope_close");
        this[_brace_scope_open]               =  T_leftbrace               + new Reduction (p._scope_open);
        this[_brace_scope_close]              =  T_rightbrace              + new Reduction (p._scope_close);

        // The parenthesis helpers call the same two p reductions as the brace helpers, so a
        // parameter list opens and closes a scope like a block does. They are used by
        // function-style direct declarators and by the function declarator of a definition. The
        // for header uses only the opening helper. Parameter lists inside abstract declarators use
        // plain parentheses and trigger no scope call.
        NonTerminal _parenthesis_scope_open   = new NonTerminal ("_parenthesis_scope_open");
        NonTerminal _parenthesis_scope_close  = new NonTerminal ("_parenthesis_scope_close");
        this[_parenthesis_scope_open]         =  T_leftparenthesis         + new Reduction (p._scope_open);
        this[_parenthesis_scope_close]        =  T_rightparenthesis        + new Reduction (p._scope_close);

      //------------------------------------------------------------------------
      // C.y

      // primary_expression
      //   : IDENTIFIER
      //   | CONSTANT
      //   | STRING_LITERAL
      //   | '(' expression ')'
      //   ;
      {
        // An identifier is reduced through p, an instance member, while a constant uses a static
        // CParser member. In "(a + b)", the index array {1} names N_expression, the middle of the
        // three symbols, leaving both parentheses out.
        this[N_primary_expression]            =  T_identifier              + new Reduction (p._primary_expression_0)
                                              |  T_constant                + new Reduction (CParser._primary_expression_1)
                                              
                                              | T_leftparenthesis 
                                              + N_expression 
                                              + T_rightparenthesis         + X (Common.RShortCut, new[] { 1 });
      }

      // postfix_expression
      //   : primary_expression
      //   | postfix_expression '[' expression ']'
      //   | postfix_expression '(' argument_expression_list ')'
      //   | postfix_expression '.' identifier
      //   | postfix_expression '++'
      //   | postfix_expression '--'
      //   | '(' type_name ')' '{' initializer_list ','_opt '}'
      //   ;
      {
        // Every suffix form is left-recursive on N_postfix_expression, so suffixes apply left to
        // right. For "a.b[i](x)++" the parser builds a, then a.b, then a.b[i], then the call with
        // argument list (x), then the increment, each new node wrapping the previous one. The call
        // form has an optional argument list, so "f()" reduces with the argument slot empty. The
        // T_reference form takes a member name the same way T_dot does but has its own reduction.
        // The last alternative is the compound literal "(struct P){1, 2,}", whose trailing comma
        // is optional.
        this[N_postfix_expression]            =  N_primary_expression     + Common.RShortCut
                                              |  N_postfix_expression
                                              +  T_leftbracket
                                              +  N_expression
                                              +  T_rightbracket           + new Reduction (CParser._postfix_expression_1)

                                              |  N_postfix_expression
                                              +  T_leftparenthesis                                                
                                              +  O (N_argument_expression_list) 
                                              +  T_rightparenthesis       + new Reduction (CParser._postfix_expression_2)

                                              // Added
                                              |  N_postfix_expression 
                                              +  T_dot 
                                              +  T_identifier             + new Reduction (CParser._postfix_expression_3)

                                              // Added
                                              |  N_postfix_expression 
                                              +  T_reference 
                                              +  T_identifier             + new Reduction (CParser._postfix_expression_4)

                                              |  N_postfix_expression
                                              +  T_increment              + new Reduction (CParser._postfix_expression)
                                              |  N_postfix_expression
                                              +  T_decrement              + new Reduction (CParser._postfix_expression)
                                              |  T_leftparenthesis 
                                              +  N_type_name 
                                              +  T_rightparenthesis
                                              +  T_leftbrace
                                              +  N_initializer_list
                                              +  O (T_coma)
                                              +  T_rightbrace             + new Reduction (CParser._postfix_expression_7)
                                              ;
      }

      // argument_expression_list
      //   : assignment_expression
      //   | argument_expression_list ',' assignment_expression
      //   ;
      {
        // ale is only a shorter name for N_argument_expression_list, so both names below refer to
        // the same symbol.
        NonTerminal ale             = N_argument_expression_list;

        // For "f(a, b, c)", a starts the list through Common.RCreateList, then b and c each come
        // from the recursive alternative. Its index array {0, 2} names the existing list and the
        // new assignment expression, leaving out the comma at position 1. Arguments are assignment
        // expressions rather than full expressions, so a comma here always separates arguments and
        // is never read as the comma operator.
        this[ale]                   =  N_assignment_expression  + Common.RCreateList
                                    |  ale
                                    +  T_coma
                                    +  N_assignment_expression  + X (Common.RAddToList, new[] { 0, 2 });
      }

      // unary_expression
      //   : postfix_expression
      //   | '++' unary_expression
      //   | '--' unary_expression
      //   | unary_operator cast_expression
      //   | 'sizeof' unary_expression
      //   | 'sizeof' '(' type_name ')'
      //   ;
      {
        // The prefix increment, prefix decrement and unary-operator forms share
        // CParser._unary_expression, so the symbol at position 0 is what tells them apart. The two
        // sizeof forms have separate reductions: "sizeof x" matches two symbols, and "sizeof
        // (int)" matches four, with the type name at position 2. Because the unary-operator form
        // takes a cast expression, "-(int)x" negates the result of the cast.
        this[N_unary_expression]              =  N_postfix_expression       + Common.RShortCut
                                              |  T_increment
                                              +  N_unary_expression         + new Reduction (CParser._unary_expression)

                                              |  T_decrement
                                              +  N_unary_expression         + new Reduction (CParser._unary_expression)

                                              |  N_unary_operator
                                              +  N_cast_expression          + new Reduction (CParser._unary_expression)

                                              |  T_keyword_sizeof
                                              +  N_unary_expression         + new Reduction (CParser._sizeof_expression_0)

                                              |  T_keyword_sizeof
                                              +  T_leftparenthesis
                                              +  N_type_name
                                              +  T_rightparenthesis         + new Reduction (CParser._sizeof_expression_1)
                                              ;

        // Each unary operator is a single token. '&' and '*' arrive here as T_address and
        // T_pointer, terminals distinct from T_bitwise_and and T_multiply, which the binary levels
        // use.
        this[N_unary_operator]                =  T_address                  + Common.RShortCut // Added
                                              |  T_pointer                  + Common.RShortCut // Added
                                              |  T_add                      + Common.RShortCut
                                              |  T_subtract                 + Common.RShortCut
                                              |  T_bitwise_not              + Common.RShortCut
                                              |  T_logical_not              + Common.RShortCut  ;
      }

      // cast_expression
      //   : unary_expression
      //   | '(' type_name ')' cast_expression
      //   ;
      {
        // The cast form is right-recursive, so "(int)(char)c" becomes a cast to int whose operand
        // is the cast of c to char. The matched symbols are '(' type ')' operand, with the operand
        // at position 3.
        this[N_cast_expression]               =  N_unary_expression         + Common.RShortCut
                                              |  T_leftparenthesis
                                              +  N_type_name
                                              +  T_rightparenthesis
                                              +  N_cast_expression          + new Reduction (CParser._cast_expression);
      }

      // multiplicative_expression
      //   : cast_expression
      //   | multiplicative_expression '*' cast_expression
      //   | multiplicative_expression '/' cast_expression
      //   | multiplicative_expression '%' cast_expression
      //   ;
      {
        // This is the tightest binary level. Each binary level below repeats the same shape: the
        // left operand is the level itself and the right operand is the next tighter level, so
        // operators of one level associate to the left. "a * b / c" reduces a * b first and then
        // divides that result by c. Every two-operand form, here and at the levels below, uses
        // CParser._binary_expression. The operator token at position 1 is therefore the only part
        // of the matched symbols that distinguishes '*' from '/' or '%'.
        this[N_multiplicative_expression]     =  N_cast_expression          + Common.RShortCut
                                              |  N_multiplicative_expression
                                              +  T_multiply
                                              +  N_cast_expression          + new Reduction (CParser._binary_expression)

                                              |  N_multiplicative_expression
                                              +  T_divide
                                              +  N_cast_expression          + new Reduction (CParser._binary_expression)
                                              
                                              |  N_multiplicative_expression
                                              +  T_modulo
                                              +  N_cast_expression          + new Reduction (CParser._binary_expression);
      }

      // additive_expression
      //   : multiplicative_expression
      //   | additive_expression '+' multiplicative_expression
      //   | additive_expression '-' multiplicative_expression
      //   ;
      this[N_additive_expression]             =  N_multiplicative_expression  + Common.RShortCut
                                              |  N_additive_expression
                                              +  T_add
                                              +  N_multiplicative_expression  + new Reduction (CParser._binary_expression)
                                              
                                              |  N_additive_expression
                                              +  T_subtract 
                                              +  N_multiplicative_expression  + new Reduction (CParser._binary_expression)
                                              ;

      // shift_expression
      //   : additive_expression
      //   | shift_expression '<<' additive_expression
      //   | shift_expression '>>' additive_expression
      //   ;
      {
        // Shift operands are additive expressions, so "a + b << c" shifts the sum a + b by c.
        this[N_shift_expression]              =  N_additive_expression        + Common.RShortCut
                                              |  N_shift_expression
                                              +  T_shiftleft
                                              +  N_additive_expression        + new Reduction (CParser._binary_expression)
                                              
                                              |  N_shift_expression
                                              +  T_shiftright
                                              +  N_additive_expression        + new Reduction (CParser._binary_expression);
      }

      // relational_expression
      //   : shift_expression
      //   | relational_expression '<' shift_expression
      //   | relational_expression '>' shift_expression
      //   | relational_expression '<=' shift_expression
      //   | relational_expression '>=' shift_expression
      //   ;
      {
        // The four comparison operators share one level, so "a < b <= c" groups as (a < b) <= c.
        this[N_relational_expression]         =  N_shift_expression           + Common.RShortCut
                                              |  N_relational_expression
                                              +  T_less
                                              +  N_shift_expression           + new Reduction (CParser._binary_expression)

                                              |  N_relational_expression
                                              +  T_greater
                                              +  N_shift_expression           + new Reduction (CParser._binary_expression)

                                              |  N_relational_expression
                                              +  T_lessorequal
                                              +  N_shift_expression           + new Reduction (CParser._binary_expression)

                                              |  N_relational_expression
                                              +  T_greaterorequal
                                              +  N_shift_expression           + new Reduction (CParser._binary_expression);
      }
      
      // equality_expression
      //   : relational_expression
      //   | equality_expression '==' relational_expression
      //   | equality_expression '!=' relational_expression
      //   ;
      {
        // Equality operands are relational expressions, so "a < b == c < d" compares the two
        // comparison results.
        this[N_equality_expression]           =  N_relational_expression      + Common.RShortCut
                                              |  N_equality_expression
                                              +  T_equal
                                              +  N_relational_expression      + new Reduction (CParser._binary_expression)

                                              |  N_equality_expression
                                              +  T_notequal
                                              +  N_relational_expression      + new Reduction (CParser._binary_expression);
      }

      // and_expression
      //   : equality_expression
      //   | and_expression '&' equality_expression
      //   ;
      {
        // The operands of '&' are equality expressions, so "a == b & c" applies the bitwise and to
        // the result of a == b.
        this[N_and_expression]                =  N_equality_expression        + Common.RShortCut
                                              |  N_and_expression
                                              +  T_bitwise_and
                                              +  N_equality_expression        + new Reduction (CParser._binary_expression);
      }

      // exclusive_or_expression
      //   : and_expression
      //   | exclusive_or_expression '^' and_expression
      //   ;
      {
        // The operands of '^' are and-expressions, so "a & b ^ c & d" takes the exclusive or of (a
        // & b) and (c & d).
        this[N_exclusive_or_expression]       =  N_and_expression             + Common.RShortCut
                                              |  N_exclusive_or_expression
                                              +  T_xor
                                              +  N_and_expression             + new Reduction (CParser._binary_expression);                                          
      }

      // inclusive_or_expression
      //   : exclusive_or_expression
      //   | inclusive_or_expression '|' exclusive_or_expression
      //   ;
      {
        // The operands of '|' are exclusive-or expressions, so "a ^ b | c" groups as (a ^ b) | c.
        this[N_inclusive_or_expression]       =  N_exclusive_or_expression    + Common.RShortCut
                                              |  N_inclusive_or_expression
                                              +  T_bitwise_or
                                              +  N_exclusive_or_expression    + new Reduction (CParser._binary_expression);
      }

      // logical_and_expression
      //   : inclusive_or_expression
      //   | logical_and_expression '&&' inclusive_or_expression
      //   ;
      {
        // The operands of '&&' are inclusive-or expressions, so "a | b && c" groups as (a | b) &&
        // c.
        this[N_logical_and_expression]        =  N_inclusive_or_expression    + Common.RShortCut
                                              |  N_logical_and_expression
                                              +  T_logical_and
                                              +  N_inclusive_or_expression    + new Reduction (CParser._binary_expression);
      }

      // logical_or_expression
      //   : logical_and_expression
      //   | logical_or_expression '||' logical_and_expression
      //   ;
      {
        // The loosest binary level apart from assignment and comma: "a && b || c && d" groups as
        // (a && b) || (c && d).
        this[N_logical_or_expression]         =  N_logical_and_expression     + Common.RShortCut
                                              |  N_logical_or_expression
                                              +  T_logical_or
                                              +  N_logical_and_expression     + new Reduction (CParser._binary_expression);
      }

      // conditional_expression
      //   : logical_or_expression
      //   | logical_or_expression '?' expression ':' conditional_expression
      //   ;
      {
        // The middle operand is a full expression, which may contain commas, and the last operand
        // recurses on this rule, so "a ? b : c ? d : e" nests the second conditional as the else
        // part of the first. CParser._trinary_expression receives five symbols: condition, '?',
        // middle, ':' and the else part.
        this[N_conditional_expression]        =  N_logical_or_expression      + Common.RShortCut
                                              |  N_logical_or_expression
                                              +  T_question
                                              +  N_expression
                                              +  T_colon
                                              +  N_conditional_expression     + new Reduction (CParser._trinary_expression);
      }

      // assignment_expression
      //   : conditional_expression
      //   | unary_expression assignment_operator assignment_expression
      //   ;
      {
        // The rule is right-recursive, so "a = b = c" assigns c to b first and then assigns that
        // result to a. Only T_assign is accepted here. Initializers, enumerator values and
        // designations use the separate terminal T_assign_plain. Assignment reuses
        // CParser._binary_expression, so its operator also sits at position 1.
        this[N_assignment_expression]         =  N_conditional_expression     + Common.RShortCut
                                              |  N_conditional_expression     // spec says: N_unary_expression (needs lvalue)
                                              +  T_assign
                                              +  N_assignment_expression      + new Reduction (CParser._binary_expression);
      }

      // expression
      //   : assignment_expression
      //   | expression ',' assignment_expression
      //   ;
      this[N_expression]                      =  N_assignment_expression      + Common.RShortCut
                                              |  N_expression
                                              +  T_coma
                                              +  N_assignment_expression      + new Reduction (CParser._binary_expression);

      // constant_expression
      //   : conditional_expression        /* with constraints */
      //   ;
      this[N_constant_expression]             =  N_conditional_expression      + Common.RShortCut;

      // declaration
      //   : declaration_specifiers init_declarator_list_opt ';'
      //   ;
      this[N_declaration]                     =  N_declaration_specifiers
                                              +  O (N_init_declarator_list)
                                              +  T_semicolon                  + new Reduction (p._declaration);

      // declaration_specifiers
      //   : declaration_specifier
      //   | declaration_specifiers declaration_specifier
      //   ;
      this[N_declaration_specifiers]          =  N_declaration_specifier      + Common.RCreateList
                                              |  N_declaration_specifiers 
                                              +  N_declaration_specifier      + Common.RAddToList;

      // declaration_specifier
      // storage_class_specifier
      //   : TYPEDEF
      //   | EXTERN
      //   | STATIC
      //   | AUTO
      //   | REGISTER
      //   ;
      // type_specifier
      //   : VOID
      //   | CHAR
      //   | SHORT
      //   | INT
      //   | LONG
      //   | FLOAT
      //   | DOUBLE
      //   | SIGNED
      //   | UNSIGNED
      //   | _BOOL
      //   | _COMPLEX
      //   | _IMAGINARY          /* non-mandated extension */
      //   | struct_or_union_specifier
      //   | enum_specifier
      //   | typedef_name
      //   ;
      {
        // Because declaration_specifiers is a left-recursive list over this rule, the five
        // categories can be mixed in any order. "static inline const unsigned long" yields five
        // list items: the first comes from Common.RCreateList and each later one from
        // Common.RAddToList. An identifier reaches this rule only through N_typedef_name in the
        // type_specifier alternative.
        this[N_declaration_specifier]         =  N_implementation_defined_specifier   + Common.RShortCut

                                        // storage_class_specifier
                                              |  N_storage_class_specifier            + Common.RShortCut
                                        
                                        // type_qualifier
                                              |  N_type_qualifier                     + Common.RShortCut

                                        // function_specifier
                                              |  N_function_specifier                 + Common.RShortCut
                                              
                                        // type_specifier
                                              |  N_type_specifier                     + Common.RShortCut                                              
                                              ;
      }

      // init_declarator_list
      //   : init_declarator
      //   | init_declarator_list ',' init_declarator
      //   ;
      this[N_init_declarator_list]            =  N_init_declarator            + Common.RCreateList
                                              |  N_init_declarator_list 
                                              +  T_coma 
                                              +  N_init_declarator            + X (Common.RAddToList, new[] { 0, 2 });

      // init_declarator
      //   : declarator
      //   | declarator '=' initializer
      //           {}
      //   ;
      {
        // "x" uses CParser._init_declarator_0 with one symbol. "x = {1, 2}" uses
        // CParser._init_declarator_1 with three symbols, the initializer at position 2.
        this[N_init_declarator]               =  N_declarator                 + new Reduction (CParser._init_declarator_0)
        
                                              |  N_declarator 
                                              +  T_assign_plain
                                              +  N_initializer                + new Reduction (CParser._init_declarator_1);
      }

      // implementation_defined_specifier
      //   : FAR
      //   | NEAR
      //   | __DECLSPEC
      //   ;
      {
        // The same three keywords are also accepted in specifier_qualifier_list, so they can
        // appear in struct member declarations and type names as well as in ordinary declarations.
        this[N_implementation_defined_specifier]  =  T_keyword_far            + Common.RShortCut
                                                  |  T_keyword_near           + Common.RShortCut
                                                  |  T_keyword__declspec      + Common.RShortCut;
      }

      // C.y
      //   | TYPEDEF
      //   | EXTERN
      //   | STATIC
      //   | AUTO
      //   | REGISTER
      //   ;
      {
        // Each storage-class keyword is one token, and the rule does not limit how many appear,
        // since any number of specifiers can be listed.
        this[N_storage_class_specifier]       =  T_keyword_typedef            + Common.RShortCut
                                              |  T_keyword_extern             + Common.RShortCut
                                              |  T_keyword_static             + Common.RShortCut
                                              |  T_keyword_auto               + Common.RShortCut
                                              |  T_keyword_register           + Common.RShortCut;               
      }
      
      // C.y
      //   | VOID
      //   | CHAR
      //   | SHORT
      //   | INT
      //   | LONG
      //   | FLOAT
      //   | DOUBLE
      //   | SIGNED
      //   | UNSIGNED
      //   | BOOL
      //   | _COMPLEX
      //   | _IMAGINARY          /* non-mandated extension */
      //   | struct_or_union_specifier
      //   | enum_specifier
      //   | typedef_name
      //   ;
      {
        // Apart from the keyword types, a type can be a struct or union, an enum, or an
        // identifier. An identifier is taken through N_typedef_name, whose reduction belongs to p.
        // An identifier can also begin a primary expression or a direct declarator.
        this[N_type_specifier]                =  T_keyword_void               + Common.RShortCut
                                              |  T_keyword_char               + Common.RShortCut
                                              |  T_keyword_short              + Common.RShortCut
                                              |  T_keyword_int                + Common.RShortCut
                                              |  T_keyword_long               + Common.RShortCut
                                              |  T_keyword_float              + Common.RShortCut
                                              |  T_keyword_double             + Common.RShortCut
                                              |  T_keyword_signed             + Common.RShortCut
                                              |  T_keyword_unsigned           + Common.RShortCut
                                              |  T_keyword_bool               + Common.RShortCut
                                              |  T_keyword_complex            + Common.RShortCut
                                              |  T_keyword_imaginary          + Common.RShortCut  // non-mandated extension
                                              |  N_struct_or_union_specifier  + Common.RShortCut
                                              |  N_enum_specifier             + Common.RShortCut
                                              |  N_typedef_name               + Common.RShortCut;                                          
      }

      // struct_or_union_specifier
      //   : struct_or_union identifier_opt '{' struct_declaration_list '}'
      //   | struct_or_union identifier
      //   ;
      {
        // The first form covers both "struct P { int x; }" and the tagless "struct { int x; }", so
        // the tag slot at position 1 may be empty. Its body uses the brace scope helpers, so p
        // opens a scope before the members are parsed and closes it at the closing brace. The
        // second form, "struct P", only names a tag and has two symbols.
        this[N_struct_or_union_specifier]     =  N_struct_or_union 
                                              +  O (T_identifier) 
                                              +  _brace_scope_open 
                                              +  N_struct_declaration_list 
                                              +  _brace_scope_close       + new Reduction (CParser._struct_or_union_specifier_0)

                                              |  N_struct_or_union 
                                              +  T_identifier             + new Reduction (CParser._struct_or_union_specifier_1)
                                              ;
      }

      // struct_or_union
      //   : 'struct'
      //   | 'union'
      //   ;
      this[N_struct_or_union]                 =  T_keyword_struct           + Common.RShortCut
                                              |  T_keyword_union            + Common.RShortCut;

      // struct_declaration_list
      //   : struct_declaration
      //   | struct_declaration_list struct_declaration
      //   ;
      this[N_struct_declaration_list]         =  N_struct_declaration       + Common.RShortCut
                                              |  N_struct_declaration_list
                                              +  N_struct_declaration       + Common.RMergeLists;

      // struct_declaration
      //   : specifier_qualifier_list struct_declarator_list ';'
      //   | ';'
      //   ;
      {
        // A member declaration such as "unsigned a, b : 3;" has the type list at position 0 and a
        // list of two declarators at position 1. The bit-field width stays with the second
        // declarator. The reduction is an instance member of p.
        this[N_struct_declaration]            =  N_specifier_qualifier_list
                                              +  N_struct_declarator_list 
                                              +  T_semicolon              + new Reduction (p._struct_declaration)
                                              ;
      }

      // specifier_qualifier_list
      //   : type_specifier specifier_qualifier_listopt
      //   | type_qualifier specifier_qualifier_list_opt
      //   ;
      {
        // Type specifiers, qualifiers and implementation-defined specifiers can be mixed in any
        // order. "const unsigned long" gives three items: the first from Common.RCreateList and
        // each later one from Common.RAddToList.
        this[N_specifier_qualifier_list]      =  N_type_specifier                     + Common.RCreateList
                                              |  N_specifier_qualifier_list
                                              +  N_type_specifier                     + Common.RAddToList

                                              |  N_type_qualifier                     + Common.RCreateList
                                              |  N_specifier_qualifier_list 
                                              +  N_type_qualifier                     + Common.RAddToList

                                              // non-mandated extension
                                              |  N_implementation_defined_specifier   + Common.RCreateList
                                              |  N_specifier_qualifier_list 
                                              +  N_implementation_defined_specifier   + Common.RAddToList;
      }

      // struct_declarator_list
      //   : struct_declarator
      //   | struct_declarator_list ',' struct_declarator
      //   ;
      this[N_struct_declarator_list]          =  N_struct_declarator        + Common.RCreateList
                                              |  N_struct_declarator_list
                                              +  T_coma
                                              +  N_struct_declarator         + X (Common.RAddToList, new[] { 0, 2 });

      // struct_declarator
      //   : declarator
      //   | declarator_opt ':' constant_expression
      //   ;
      {
        // A plain declarator passes straight through. The bit-field form has three symbols, and
        // its declarator is optional, so "unsigned : 4" reduces with an empty slot 0 and the width
        // expression at position 2.
        this[N_struct_declarator]             =  N_declarator             + Common.RShortCut
                                              |  O(N_declarator)
                                              +  T_colon
                                              +  N_constant_expression    + new Reduction (CParser._struct_declarator);
      }

      // enum_specifier
      //   : 'enum' OPTIONAL_ATTRIBUTES identifier_opt '{' enumerator_list comma_opt '}' OPTIONAL_ATTRIBUTES
      //   | 'enum' OPTIONAL_ATTRIBUTES identifier
      //   ;
      {
        // The enum body uses raw braces, so unlike struct bodies it triggers no scope call on p.
        // "enum E { A, B, }" accepts the trailing comma and matches six symbols, with the tag slot
        // empty when there is no tag. "enum E" alone takes the two-symbol form.
        this[N_enum_specifier]                =  T_keyword_enum
                                              +  O (T_identifier)
                                              +  T_leftbrace
                                              +  N_enumerator_list
                                              +  O (T_coma)
                                              +  T_rightbrace             + new Reduction (CParser._enum_specifier_0)

                                              |  T_keyword_enum 
                                              +  T_identifier             + new Reduction (CParser._enum_specifier_1);
      }

      // enumerator_list
      //   : enumerator
      //   | enumerator_list ',' enumerator
      //   ;
      this[N_enumerator_list]                 =  N_enumerator               + Common.RCreateList
                                              |  N_enumerator_list
                                              +  T_coma 
                                              +  N_enumerator               + X (Common.RAddToList, new[] { 0, 2 });


      // enumerator
      //   : enumeration_constant
      //   | enumeration_constant '=' constant_expression
      //   ;
      {
        // Enumerator names are matched as T_enumeration, not T_identifier, so the rule matches
        // only where that terminal appears in the input. "A" uses _enumerator_0, and "A = 4" uses
        // _enumerator_1 with the value expression at position 2.
        this[N_enumerator]                   =  T_enumeration               + new Reduction (CParser._enumerator_0)

                                             |  T_enumeration 
                                             +  T_assign_plain
                                             +  N_constant_expression       + new Reduction (CParser._enumerator_1);
      }

      // type_qualifier
      //   : CONST
      //   | RESTRICT
      //   | VOLATILE
      //   ;
      this[N_type_qualifier]                  =  T_keyword_const              + Common.RShortCut
                                              |  T_keyword_restrict           + Common.RShortCut
                                              |  T_keyword_volatile           + Common.RShortCut;

      // function_specifier
      //   : INLINE
      //   ;
      this[N_function_specifier]              =  T_keyword_inline             + Common.RShortCut;

      // declarator
      //   : direct_declarator
      //   | pointer direct_declarator
      //           {}
      //   ;
      this[N_declarator]                      =  O (N_pointer)
                                              +  N_direct_declarator         + new Reduction (CParser._declarator);

      // direct_declarator
      //   : IDENTIFIER                { }
      //   | '(' declarator ')'        { }
      //   | direct_declarator '[' OPTIONAL_ATTRIBUTES type_qualifier_list assignment_expression ']'
      //           { }
      //   | direct_declarator '[' OPTIONAL_ATTRIBUTES type_qualifier_list ']'
      //           { }
      //   | direct_declarator '[' OPTIONAL_ATTRIBUTES STATIC type_qualifier_list assignment_expression ']'
      //           { }
      //   | direct_declarator '[' OPTIONAL_ATTRIBUTES type_qualifier_list STATIC assignment_expression ']'
      //           { }
      //   | direct_declarator '[' OPTIONAL_ATTRIBUTES assignment_expression ']'      {}
      //   | direct_declarator '[' OPTIONAL_ATTRIBUTES ']'
      //           { }
      //   | direct_declarator '(' parameter_type_list ')'
      //           { }
      //   | direct_declarator '(' identifier_list_opt ')'
      //           { }
      //   ;
      {
        // dd is only a shorter name for N_direct_declarator.
        NonTerminal dd                        = N_direct_declarator;

        // A bare name goes through p._direct_declarator_0, an instance member. In "int
        // (*fp)(void)", the parenthesized form takes "(*fp)", and the index array {1} names the
        // inner declarator; the parameter suffix then wraps it. The array form matches seven
        // symbols: declarator, '[', static, qualifiers, static, size, ']'. This lets "a[10]",
        // "a[static 10]" and "a[const 10]" share one reduction, with the absent slots empty. The
        // "[*]" form matches five symbols. The function form opens and closes a parameter scope on
        // p, and its parameter list may be empty, as in "f()".
        this[dd]                              =  T_identifier                   + new Reduction (p._direct_declarator_0)
                                        
                                              |  T_leftparenthesis 
                                              +  N_declarator 
                                              +  T_rightparenthesis             + X (Common.RShortCut, new[] { 1 })

                                              |  N_direct_declarator
                                              +  T_leftbracket
                                              +  O (T_keyword_static)
                                              +  O (N_type_qualifier_list)
                                              +  O (T_keyword_static)
                                              +  O (N_assignment_expression)
                                              +  T_rightbracket               + new Reduction (CParser._direct_declarator_2)

                                              |  N_direct_declarator
                                              +  T_leftbracket
                                              +  O (N_type_qualifier_list)
                                              +  T_pointer
                                              +  T_rightbracket               + new Reduction (CParser._direct_declarator_5)

                                              |  N_direct_declarator
                                              +  _parenthesis_scope_open
                                              +  O (N_parameter_type_list)
                                              +  _parenthesis_scope_close     + new Reduction (CParser._direct_declarator_6)

                                              ;
      }
      
      // pointer
      //   : '*' OPTIONAL_ATTRIBUTES type_qualifier_list_opt          {}
      //   | '*' OPTIONAL_ATTRIBUTES type_qualifier_list_opt pointer  { }
      //   ;
      {
        // The rule is right-recursive, so "* const * volatile" is one '*' with the qualifier list
        // [const] at position 1, and a nested pointer at position 2 holding the second '*' and
        // [volatile]. Both optional parts can be empty, as for a plain "*".
        this[N_pointer]                       =  T_pointer 
                                              +  O(N_type_qualifier_list) 
                                              +  O (N_pointer)                + new Reduction (CParser._pointer)
                                              ;
      }

      // type_qualifier_list
      //   : type_qualifier
      //   | type_qualifier_list type_qualifier
      //   ;
      this[N_type_qualifier_list]             =  N_type_qualifier             + Common.RCreateList
                                              |  N_type_qualifier_list 
                                              +  N_type_qualifier             + Common.RAddToList;

      // parameter_type_list
      //   : parameter_list
      //   | parameter_list ',' ELLIPSIS
      //   ;
      {
        // "int a, ..." gives the parameter list at position 0 and the ellipsis at position 2 of a
        // three-symbol match. A list without an ellipsis passes through as is. Parameters are
        // collected left to right, and the index array {0, 2} names the list and the new
        // parameter, leaving out the comma.
        this[N_parameter_type_list]           =  N_parameter_list             + Common.RShortCut
                                              |  N_parameter_list
                                              +  T_coma 
                                              +  T_ellipsis                   + new Reduction (CParser._parameter_type_list_1);
      }

      // parameter_list
      //   : parameter_declaration
      //   | parameter_list ',' parameter_declaration
      //   ;
      this[N_parameter_list]                  =  N_parameter_declaration      + Common.RCreateList
                                              |  N_parameter_list 
                                              +  T_coma 
                                              +  N_parameter_declaration      + X (Common.RAddToList, new[] { 0, 2 });


      // parameter_declaration
      //   : declaration_specifiers declarator
      //   | declaration_specifiers abstract_declarator_opt
      //           { }
      //   ;
      {
        // Both forms share CParser._declaration_1 with two symbols: the specifier list and either
        // a named or an abstract declarator. The abstract declarator is optional, so "int x", "int
        // *" and a bare "int" all reduce through the same member.
        this[N_parameter_declaration]         =  N_declaration_specifiers 
                                              +  N_declarator                 + new Reduction (CParser._declaration_1)
              
                                              |  N_declaration_specifiers 
                                              +  O (N_abstract_declarator)    + new Reduction (CParser._declaration_1)
                                              ;
      }

      // identifier_list
      //   : IDENTIFIER
      //   | identifier_list ',' IDENTIFIER
      //           {}
      //   ;
      this[N_identifier_list]                 =  T_identifier                 + Common.RCreateList
                                              |  N_identifier_list 
                                              +  T_coma 
                                              +  T_identifier                 + X (Common.RAddToList, new[] { 0, 2 });

      // type_name
      //   : specifier_qualifier_list abstract_declarator_opt
      //    | declaration_specifier > 1  && specifier_qualifier abstract_declarator
      //   ;
      {
        // Casts, both sizeof forms and compound literals all reach a type through this rule.
        // "unsigned long *" gives a specifier list of two items and an abstract declarator holding
        // one pointer. The abstract declarator may be absent, as in "(int)".
        this[N_type_name]                     =  N_specifier_qualifier_list 
                                              +  O (N_abstract_declarator)    + new Reduction (CParser._type_name);
      }

      // abstract_declarator
      //   : pointer 
      //   | pointer direct_abstract_declarator_opt    {  } 
      //   | direct_abstract_declarator                {}
      //   ;
      this[N_abstract_declarator]             =  N_pointer 
                                              +  O (N_direct_abstract_declarator)
                                                                              + new Reduction (CParser._declarator)
                                              
                                              |  N_direct_abstract_declarator + Common.RShortCut;
      
      // direct_abstract_declarator
      //   : '(' abstract_declarator ')'
      //   | '[' OPTIONAL_ATTRIBUTES assignment_expression_opt ']'
      //   | direct_abstract_declarator '[' OPTIONAL_ATTRIBUTES assignment_expression_opt ']'
      //   | direct_abstract_declarator '[' OPTIONAL_ATTRIBUTES '*' ']'
      //                           { }
      //   | '[' OPTIONAL_ATTRIBUTES '*' ']'
      //   | '(' parameter_type_list_opt ')'
      //   | direct_abstract_declarator '(' parameter_type_list_opt ')'
      //                                                      {}
      //   ;
      {
        // Each array and function form begins with an optional abstract declarator, so "[3]",
        // "[3][4]" and "(int)" can each start one. "int (*)(int)" combines the parenthesized "(*)"
        // with a function suffix. A pointer with an optional tail reuses CParser._declarator, the
        // same member as a named declarator, and its two positions, pointer and tail, line up with
        // the named form's pointer and direct declarator. The parameter list here uses plain
        // parentheses, so no scope call reaches p.
        NonTerminal dad         = N_direct_abstract_declarator;

        // These forms reuse the direct_declarator reductions. The -1 entries leave an empty slot
        // where the named form has a part that the abstract form lacks. For _direct_declarator_2
        // "dad [ assign ]" leaves the two static slots and the qualifier slot empty. For
        // _direct_declarator_5 the four symbols "dad [ * ]" are spread over five positions, with
        // the type-qualifier slot 2 left empty, which matches "dd [ qualifiers * ]".
        this[dad]               =  T_leftparenthesis
                                +  N_abstract_declarator
                                +  T_rightparenthesis             + X (Common.RShortCut, new[] { 1 })

                                |  O (N_direct_abstract_declarator)
                                +  T_leftbracket 
                                +  O (N_assignment_expression)
                                +  T_rightbracket                 + X (new Reduction (CParser._direct_declarator_2), new[] { 0, 1, -1, -1, -1, 2, 3 })

                                |  O (N_direct_abstract_declarator)
                                +  T_leftbracket
                                +  T_pointer
                                +  T_rightbracket                 + X (new Reduction (CParser._direct_declarator_5), new[] { 0, 1, -1, 2, 3 })

                                |  O (N_direct_abstract_declarator)
                                +  T_leftparenthesis
                                +  O (N_parameter_type_list)
                                +  T_rightparenthesis             + new Reduction (CParser._direct_declarator_6);
      }

      // typedef_name
      //   : IDENTIFIER
      //   ;
      {
        // The typedef name is checked through p, an instance member. Because T_identifier also
        // begins a primary expression and a direct declarator, the same token kind can start any
        // of these three rules.
        this[N_typedef_name]                  =  T_identifier               + new Reduction (p._typedef_name);
      }

      // initializer
      //   : assignment_expression
      //   | '{' initializer_list '}'
      //   | '{' initializer_list ',' '}'
      //   ;
      {
        // "x + 1" uses CParser._initializer_0 with one symbol. "{1, 2,}" uses
        // CParser._initializer_1 with four symbols: the list at position 1, and the trailing comma
        // at position 2, which may be empty.
        this[N_initializer]                   =  N_assignment_expression    + new Reduction (CParser._initializer_0)
                                              |  T_leftbrace
                                              +  N_initializer_list
                                              +  O (T_coma)
                                              +  T_rightbrace               + new Reduction (CParser._initializer_1);
      }

      // C.y
      {
        // di is a rule defined only in this constructor: one list element, made of an optional
        // designation at position 0 and the value at position 1.
        NonTerminal di = new NonTerminal ("_designated_initializer");

        this[di]                                =  O (N_designation)
                                                +  N_initializer              + new Reduction (CParser._designated_initializer);

        // il is only a shorter name for N_initializer_list.
        NonTerminal il                          =  N_initializer_list;


        // "{ [0] = 1, .y = 2, 3 }" yields three _designated_initializer items. The third has an
        // empty designation slot. Later items come from the recursive alternative, whose index
        // array {0, 2} leaves out the separating comma.
        this[il]                                =  di                         + Common.RCreateList
                                                |  il
                                                +  T_coma 
                                                +  di                         + X (Common.RAddToList, new[] { 0, 2 });
      }
  
      // C.y
      {
        // The '=' of a designation is the T_assign_plain terminal. The rule has two symbols and
        // ends in Common.RShortCut with no index array.
        this[N_designation]                     =  N_designator_list 
                                                +  T_assign_plain             + Common.RShortCut;

        NonTerminal dl                          =  N_designator_list;

        // Designators chain without separators, so "[1].a[2]" is three items, each appended by
        // the {0, 1} map.
        this[dl]                                =  N_designator               + Common.RCreateList
                                                |  dl 
                                                +  N_designator               + X (Common.RAddToList, new[] { 0, 1 });

        // "[2]" matches three symbols, with the index expression at position 1. ".x" matches two,
        // with the member name at position 1. This is the same T_dot terminal that member access
        // uses in postfix expressions.
        this[N_designator]                      =  T_leftbracket
                                                +  N_constant_expression
                                                +  T_rightbracket             + new Reduction (CParser._designator_0)

                                                |  T_dot 
                                                +  T_identifier               + new Reduction (CParser._designator_1);
      }

      // statement
      //   : labeled_statement
      //   | compound_statement
      //   | expression_statement
      //   | selection_statement
      //   | iteration_statement
      //   | jump_statement
      //   ;
      // has been separated into simple statements and if/else:
      {
        // Only these five kinds are simple statements. Every form that starts with a header (if,
        // for, while, switch, labels, case, default) is built by the open and closed statement
        // rules instead, so the else rule can apply to them.
        this[N_simple_statement]              =  N_expression_statement     + Common.RShortCut
                                              |  N_compound_statement       + Common.RShortCut
                                              |  N_jump_statement           + Common.RShortCut
                                              |  N_iteration_statement      + Common.RShortCut
                                              |  N_comment_statement        + Common.RShortCut;
      }

      // C.y
      {
        // One rule serves if, while, switch and the do-while condition. The index array {1} names
        // the expression between the parentheses, leaving both parentheses out.
        NonTerminal epe         = N_parenthesized_expression;
        this[epe]               = T_leftparenthesis
                                + N_expression
                                + T_rightparenthesis                          + X (Common.RShortCut, new[] { 1 });
      }

      // C.y
      {
        // The if header is only the keyword and its condition. The statement that follows is
        // attached by the open and closed statement rules.
        this[N_if_header]     =  T_keyword_if 
                              +  N_parenthesized_expression                   + new Reduction (CParser._if_header);
        
        NonTerminal lrh       = N_left_recursive_header;
        // Every header here takes the statement that follows it in the open and closed rules. The
        // first for form has eight symbols: for, '(', init, ';', condition, ';', step, ')'. In the
        // declaration form, the declaration supplies its own ';', so only seven symbols are
        // matched. The array {0, 1, 2, -1, 3, 4, 5, 6} puts the declaration in the init slot and
        // leaves the first-semicolon slot empty, matching the first form's layout. Both for forms
        // open a parameter scope on p but end with a plain T_rightparenthesis, so no close
        // reduction is attached to the header.
        this[lrh]             =  T_keyword_for
                              +  _parenthesis_scope_open
                              +  O (N_expression)
                              +  T_semicolon 
                              +  O (N_expression)
                              +  T_semicolon 
                              +  O (N_expression)
                              +  T_rightparenthesis                          + new Reduction (CParser._left_recursive_header_0)
                              
                              |  T_keyword_for
                              +  _parenthesis_scope_open
                              +  N_declaration 
                              +  O (N_expression)
                              +  T_semicolon 
                              +  O (N_expression)
                              +  T_rightparenthesis                          + X (new Reduction (CParser._left_recursive_header_0), new[] { 0, 1, 2, -1, 3, 4, 5, 6 })
                              
                              |  T_keyword_while
                              +  N_parenthesized_expression                   + new Reduction (CParser._left_recursive_header_1)
                              
                              |  T_identifier
                              +  T_colon                                      + new Reduction (CParser._left_recursive_header_2)
                              
                              |  T_keyword_case
                              +  N_constant_expression 
                              +  T_colon                                      + new Reduction (CParser._left_recursive_header_3)
                              
                              |  T_keyword_default 
                              +  T_colon                                      + new Reduction (CParser._left_recursive_header_4)
                              
                              |  T_keyword_switch 
                              +  N_parenthesized_expression                   + new Reduction (CParser._left_recursive_header_5);
      }

      // SGG2.0
      {
        // Splitting statements into open and closed forms settles which if an else belongs to. An
        // open statement still has an if without an else somewhere at its end, and only a closed
        // statement may come before an else. In "if (a) if (b) x; else y;", the inner "if (b) x;"
        // without its else would be open, so the else can only join the inner if. The outer if
        // then takes the closed inner if-else as its body. All forms share
        // p._conditional_statement in a four-slot layout of header, statement, else and
        // else-statement. The one-statement forms fill only the first two slots via {0, 1, -1,
        // -1}.
        this[N_open_statement]    =  N_if_header + N_statement                  + X (new Reduction (p._conditional_statement), new[] { 0, 1, -1, -1 })
                                  |  N_if_header 
                                  +  N_closed_statement 
                                  +  T_keyword_else 
                                  +  N_open_statement                           + new Reduction (p._conditional_statement)
                                  |  N_left_recursive_header
                                  +  N_open_statement                           + X (new Reduction (p._conditional_statement), new[] { 0, 1, -1, -1 });

        // A header followed by a closed statement is itself closed. So "while (x) if (y) a; else
        // b;" remains closed and can come before another else, while a header followed by an open
        // statement stays open.
        this[N_closed_statement]  =  N_simple_statement                         + Common.RShortCut
                                  |  N_if_header 
                                  +  N_closed_statement 
                                  +  T_keyword_else
                                  +  N_closed_statement                         + new Reduction (p._conditional_statement)
                                  |  N_left_recursive_header
                                  +  N_closed_statement                         + X (new Reduction (p._conditional_statement), new[] { 0, 1, -1, -1 });
      }

      // statement: see comments above.
      this[N_statement]           =  N_open_statement                           + Common.RShortCut
                                  |  N_closed_statement                         + Common.RShortCut;

      // C.y
      {
        // dai is a rule defined only in this constructor. It gives each declaration inside a block
        // its own CParser._declaration_statements reduction before the block list takes it.
        NonTerminal dai   = new NonTerminal ("_declaration_statements");

        // The braces use the scope helpers, so p opens a scope before the block items are parsed
        // and closes it at the closing brace. The item list is optional, so "{}" reduces with an
        // empty middle slot.
        this[N_compound_statement]      =  _brace_scope_open 
                                        +  O (N_block_item_list) 
                                        +  _brace_scope_close                   + new Reduction (CParser._compound_statement);

        this[dai]                       =  N_declaration                        + new Reduction (CParser._declaration_statements);
        // A T_comment token is accepted as a statement. At file level the same token becomes a
        // comment element instead.
        this[N_comment_statement]       =  T_comment                            + new Reduction (CParser._comment_statement);

        // Declarations and statements are combined differently. A leading declaration passes
        // through with Common.RShortCut and later ones are combined with Common.RMergeLists, while
        // a leading statement starts a list with Common.RCreateList and later ones are appended
        // with Common.RAddToList. Any mix of the two is accepted, so "{ int a; a = 1; int b; }"
        // uses the declaration, statement and declaration branches in that order.
        this[N_block_item_list]         =  dai                                  + Common.RShortCut

                                        |  N_statement                          + Common.RCreateList
                                        |  N_block_item_list 
                                        +  dai                                  + Common.RMergeLists

                                        |  N_block_item_list 
                                        +  N_statement                          + Common.RAddToList
                                        ;
      }

      // C.y
      // 
      // expression_statement
      //   : expression_opt ';'        {}
      //   ;
      {
        // The expression is optional, so a lone ";" is an empty statement with an empty slot 0.
        this[N_expression_statement]     =  O (N_expression) 
                                         +  T_semicolon                         + new Reduction (CParser._expression_statement);
      }

      // C.y
      // iteration_statement
      //   : 'do' statement 'while' '(' expression ')' ';'
      //   ;
      {
        // Only do-while is defined here; for and while come from the statement headers. The five
        // symbols are do, body, while, the condition and the final ';', with the body at position
        // 1 and the condition at position 3.
        this[N_iteration_statement]      =  T_keyword_do 
                                         +  N_statement 
                                         +  T_keyword_while 
                                         +  N_parenthesized_expression 
                                         +  T_semicolon                         + new Reduction (CParser._iteration_statement);
      }

      // C.y
      // jump_statement
      //   : 'break' ';'               {}
      //   | 'continue' ';'            { }
      //   | 'goto' '*' expression ';' /* GNU extension */
      //   | 'goto' identifier ';'     {}
      //   | 'return' expression_opt ';'          {}
      //   ;
      {
        // Each jump form has its own reduction. goto takes only an identifier, and return accepts
        // an empty expression slot, as in "return;".
        this[N_jump_statement]           =  T_keyword_goto 
                                         +  T_identifier 
                                         +  T_semicolon                         + new Reduction (CParser._jump_statement_0)
                                         |  T_keyword_continue 
                                         +  T_semicolon                         + new Reduction (CParser._jump_statement_1)
                                         |  T_keyword_break 
                                         +  T_semicolon                         + new Reduction (CParser._jump_statement_2)
                                         |  T_keyword_return 
                                         +  O (N_expression) 
                                         +  T_semicolon                         + new Reduction (CParser._jump_statement_3)
                                         ;
      }

      // C.y
      // start
      //   : translation_unit
      //   ;
      {
        // The whole input must reduce to one translation unit under the goal symbol, and
        // CParser._start receives that unit as its only symbol.
        this[N_start]                           =  N_translation_unit         + new Reduction (CParser._start);
      }

      // C.y
      // translation_unit
      //   : translation_unit external_declaration
      //   | external_declaration
      // 
      // external_declaration
      //   : function_definition
      //   | declaration
      // 
      // function_definition
      //   : declaration_specifiers declarator declaration_list_opt compound_statement
      // 
      // declaration_list
      //   : declaration
      //   | declaration_list declaration
      // 
      {
        // A translation unit is built by merging each external declaration into the list built so
        // far. That is why the alternatives of external_declaration are the ones that produce the
        // list pieces being merged.
        this[N_translation_unit]                =  N_external_declaration       + Common.RShortCut

                                                |  N_translation_unit 
                                                +  N_external_declaration       + Common.RMergeLists;

        // Function definitions and comments are each wrapped by Common.RCreateList, while a
        // declaration is passed through with Common.RShortCut, the same way declarations and
        // declaration lists are joined elsewhere with Common.RMergeLists.
        this[N_external_declaration]            =  N_function_definition        + Common.RCreateList
                                                |  N_declaration                + Common.RShortCut
                                                |  N_comment_element            + Common.RCreateList;
      }

      {
        // The function name must be a plain identifier after an optional pointer, unlike the
        // general declarator rule. The first form takes "f(int a, char *b)" or "f()". The second
        // form takes an identifier list followed by declarations, as in "f(a, b) int a; char *b;".
        // In that form, the parameter scope on p closes at the ')', before the declarations after
        // it are parsed. Both forms use instance members of p.
        NonTerminal fdecl = new NonTerminal ("_function_declarator");

        this[fdecl]                             =  O (N_pointer)
                                                +  T_identifier 
                                                +  _parenthesis_scope_open 
                                                +  O (N_parameter_type_list) 
                                                +  _parenthesis_scope_close   + new Reduction (p._function_declarator_1)
                                                
                                                |  O (N_pointer)
                                                +  T_identifier 
                                                +  _parenthesis_scope_open 
                                                +  N_identifier_list 
                                                +  _parenthesis_scope_close 
                                                +  N_declaration_list         + new Reduction (p._function_declarator_2);
        
        // "static int f(void) { return 0; }" matches three symbols: the specifier list, the
        // function declarator and the body. The body's braces open their own scope on p, separate
        // from the parameter scope that has already closed.
        this[N_function_definition]             =  N_declaration_specifiers 
                                                +  fdecl 
                                                +  N_compound_statement        + new Reduction (p._function_definition);
      }        

      // C.y
      {
        // A comment at file level becomes one element with its own reduction, then is wrapped as a
        // list by the external declaration rule.
        this[N_comment_element]            =  T_comment                         + new Reduction (CParser._comment_element);
        // Declarations are combined with Common.RMergeLists, the same way as in the translation
        // unit. This list is only used after the identifier list of the second function declarator
        // form.
        this[N_declaration_list]           =  N_declaration                     + Common.RShortCut
                                           |  N_declaration_list 
                                           +  N_declaration                     + Common.RMergeLists;
      }

    }
  }
}
