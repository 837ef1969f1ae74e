/*
 * Turns a C source file into a GALDALIA AST. The constructor builds the lexer, a grammar that
 * receives this object, an NFA from that grammar, a DFA from the NFA, and finally the parser. The
 * public methods whose names start with an underscore act as semantic actions. Each one reads a,
 * the values of a matched production by position, and returns an AST node or a list. The actions
 * share the symbol table in cs. Declarators and function names add identifiers to it, typedefs
 * mark names as types, and scopes opened for function declarators are closed by
 * _function_definition.
 */
namespace GALDALIA.C
{
  using System;
  using System.Diagnostics;
  using System.Collections;
  using System.Globalization;
  using static CUI;
  using GALDALIA.Core.ASTs;
  using GALDALIA.Core.Automatas;
  using GALDALIA.Core.Exceptions;
  using GALDALIA.Core.Grammars;
  using GALDALIA.Core.Grammars.Reductions;
  using GALDALIA.Core.Grammars.Symbols;
  using GALDALIA.Core.Lexers;
  using GALDALIA.Core.Machines;
  using GALDALIA.Core.Parsers;
  using GALDALIA.Core.Passes;
  using IntegerType=GALDALIA.Core.Machines.IntegerType;
  using RealType=GALDALIA.Core.Machines.RealType;

  /// <summary>
  /// A Pass whose Execute replaces its Elements argument with the parsed file. One instance holds
  /// the file name, the lexer, the parser and the per-run symbol table that the instance actions
  /// use, so two Execute calls running at the same time would share cs.
  /// </summary>
  public class CParser: Pass
  {
    /// <summary>
    /// File to parse. Execute's object argument overrides it when that argument is a string, and it
    /// is null after the one-argument constructor.
    /// </summary>
    protected string                                   f;
    protected Lexer                                    l;
    protected Parser                                   p;
    /// <summary>
    /// Symbol table for the current run. It is typed as ICloneable and passed by ref to Parse, so
    /// the parser may store a different object here, and s casts it back to Symbols on every read.
    /// </summary>
    protected ICloneable                               cs;

    public CParser(bool v): this(null, v)
    {}

    /// <summary>
    /// The order of construction matters: the grammar takes this object, the NFA is built from the
    /// grammar, the DFA from the NFA, and the parser needs the grammar's start symbol and the DFA.
    /// Each \r write returns to the start of the line, so the next message overwrites it as
    /// progress. v is handed on to the Parser.
    /// </summary>
    public CParser(string f, bool v)
    {
      this.f = f;
      Console.Write("Building lexer...  \r");
      this.l = new CLexer();
      Console.Write("Building grammar...\r");
      CGrammar g = new CGrammar(this);
      Console.Write("Building NFA...    \r");
      FA       nfa = new FA(g);
      Console.Write("Building DFA...    \r");
      FA       dfa = new FA(nfa);
      
      Console.Write("Building Parser... \r");
      p = new Parser(g.S, dfa, v);
      p.CheckSuccessSet.Add(C.N_external_declaration);
      p.CheckSuccessSet.Add(C.N_translation_unit);
    }

    /// <summary>
    /// The cast happens on each access, so s follows whatever object Parse has stored in cs.
    /// </summary>
    public Symbols                s
    {
      get { return (Symbols)cs; }
    }

    public override void Execute(ref Elements e, object o)
    {
      // A fresh table per run keeps the typedef names and scopes of one file from reaching the
      // next. It must exist before Parse runs, because the instance actions call s.
      cs = new Symbols();
      if (o is string) f = (string)o;
      Console.Write("Parsing ({0})... ", f);
      // The lexer's output for f feeds the parser, and the result is cast to Elements, the type
      // that _start builds.
      e = (Elements)p.Parse(l.Execute(f), ref cs);
      Console.WriteLine(" done!");
      // Prints the parser's count of ambiguities, split into those settled syntactically and those
      // settled semantically.
      Console.WriteLine("  Ambiguity resolutions: {0} ({1} Syntactic + {2} Semantic)", p[Statistics.Ambiguities], p[Statistics.SyntacticallyResolved], p[Statistics.SemanticallyResolved]);
    }
  //==============================================================================================
  // Helpers
  //==============================================================================================

    private    static  string             ObjectToTerminalValue(object o)
    {
      // A null argument is accepted, since casting null succeeds, and it is replaced by
      // C.T_identifier. Callers that pass an optional name slot therefore get that terminal's
      // Value instead of a NullReferenceException.
      Terminal t = (Terminal)o;

      if (t == null) t = C.T_identifier;
      return t.Value;
    }

    /// <summary>
    /// Applies the declaration-specifier list a to the element d. It sorts the specifiers into
    /// storage-class keywords (w), type words kept as strings (t) and type objects (x). d is passed
    /// by ref because a typedef replaces it with a TypeDefinition.
    /// </summary>
    private    static  void               SetDeclaration(ref AbstractSemanticElement d, object a)
    {
      ArrayList l = Common.ObjectToList(a);
      ArrayList w = new ArrayList();
      ArrayList t = new ArrayList();
      ArrayList x = new ArrayList();
      
      foreach (object o in l)
      {
        if (o is Terminal)
        {
          Terminal t2 = (Terminal)o;
          // const, volatile and restrict are skipped here; SetQualifiers applies them at the end.
          // Storage keywords go to w, and an identifier, such as the terminal returned by
          // _typedef_name, becomes a NamedType. Every other keyword, for example unsigned or int,
          // is kept as text for Definitions.ListToType.
          if (!t2.IsA(C.T_keyword_const) && !t2.IsA(C.T_keyword_volatile) && !t2.IsA(C.T_keyword_restrict))
            if (t2.IsA(C.T_keyword_typedef) || t2.IsA(C.T_keyword_extern) || t2.IsA(C.T_keyword_static) || t2.IsA(C.T_keyword_auto) || t2.IsA(C.T_keyword_register))
              w.Add(t2);
            else if (t2.IsA(C.T_identifier))
            {
              NamedType nt = new NamedType();
              nt.Name = t2.Value;
              x.Add(nt);
            }
            else
              t.Add(t2.Value);
        }
        else
          x.Add(o);
      }

      // Exactly one source of the type must exist: h1 from the type words, or h2 from a single
      // type object. Two or more type objects leave h2 null. Example: unsigned long gives h1 and
      // no h2, while a NamedType next to int gives both and fails below.
      AbstractType   h1 = Definitions.ListToType(t);
      AbstractType   h2 = (x.Count == 1) ? (AbstractType)x[0] : null;

      if ((h1 != null) == (h2 != null))
        throw new BCException(Core.Exceptions.ExceptionType.Application, Code.c99_6_7_2_2, Definitions.Join(Definitions.TypeSpecifierLists, ", "));

      // Example: static extern int x; has two storage keywords and is rejected here.
      if (w.Count > 1)
        throw new BCException(Core.Exceptions.ExceptionType.Application, Code.c99_6_7_1_2);
      
      AbstractType   h  = (h1 != null) ? h1 : h2;
      
      // Qualifiers are read from the whole list a, so const int and int const both reach h.
      Definitions.SetQualifiers(h, a);
      // The specifier type becomes the innermost base of the type chain the declarator built.
      // Example: for *p[3] the declarator actions build an array whose Base is a pointer, and int
      // lands as that pointer's Base.
      SetType(ref d.Type, h);
      if (w.Count == 1)
      {
        Terminal t2 = (Terminal)w[0];
        if (t2.IsA(C.T_keyword_extern))
        {
          Debug.Assert(d is AbstractLinkableElement);
          ((AbstractLinkableElement)d).Linkage    = Linkage.External;
          // extern and static set the linkage and static storage; Storage is changed only on
          // Declaration, because other linkable elements such as method definitions have
          // no storage field.
          if (d is Declaration) ((Declaration)d).Storage = Storage.Static;
        }
        else if (t2.IsA(C.T_keyword_static) )
        {
          Debug.Assert(d is AbstractLinkableElement);
          ((AbstractLinkableElement)d).Linkage    = Linkage.Internal;
          if (d is Declaration) ((Declaration)d).Storage = Storage.Static;
        }
        else if (t2.IsA(C.T_keyword_register) )
        {
          Debug.Assert(d is Declaration);
          if (d is Declaration) ((Declaration)d).Storage = Storage.Register;
        }
        else if (t2.IsA(C.T_keyword_typedef))
        {
          // typedef must come with no initializer, no linkage and automatic storage, and only the
          // debug assert checks this. The name and the assembled type move into a new
          // TypeDefinition, which replaces d for the caller.
          Debug.Assert(d is Declaration && ((Declaration)d).Value == null && ((Declaration)d).Linkage == Linkage.None && ((Declaration)d).Storage == Storage.Automatic);
          TypeDefinition td = new TypeDefinition();
          td.Name = d.Name;
          td.Type = d.Type;
          d = td;
        }
      }
    }

    /// <summary>
    /// Appends s at the bottom of t's chain. A null t takes s directly, and a compound type is
    /// followed through Base until a null Base is found. Example: t is an array whose Base is a
    /// pointer with a null Base, so s becomes the pointer's Base. Any other non-null t cannot take
    /// a base, so the call fails.
    /// </summary>
    private    static  void               SetType(ref AbstractType t, AbstractType s)
    {
      if (t == null)
        t = s;
      else if (t is AbstractCompoundType)
      {
        AbstractCompoundType ct = (AbstractCompoundType)t;
        if (ct.Base == null)
          ct.Base = s;
        else SetType(ref ct.Base, s);
      }
      else
      {
        Debug.Assert(false, "unknown SetType argument");
        throw new Exception();
      }
    }

    private    static  Declaration        ObjectToDeclaration(object o)
    {
      return (o == null) ? new Declaration() : (Declaration)o;
    }

    private    static  string             CommentContent(string s)
    {
      if (s.StartsWith("/*"))
        return s.Substring(2, s.Length - 4);
      else if (s.StartsWith("//"))
        return s.Substring(2, s.Length - 3);
      else
      {
        Debug.Assert(false, "invalid comment");
        return null;
      }
    }

  //==============================================================================================
  // Semantic production rules
  //==============================================================================================

    public             object             _primary_expression_0  (object[] a)                // Semantic check
    {
      // The symbol table decides how to read the identifier. A name known as a type cannot be an
      // expression, so bc_003 is thrown for it.
      NamedExpression result = new NamedExpression();

      result.Name = ObjectToTerminalValue(a[0]);
      if (s.Lookup(result.Name) == SymbolType.Type)
        throw new BCException(Core.Exceptions.ExceptionType.Application, Code.bc_003);
      return result;
    }

    public  static     object             _primary_expression_1  (object[] a)
    {
      // Builds a constant node from a single literal terminal, choosing the branch by the
      // terminal's kind. Any other kind throws.
      Terminal t = (Terminal)a[0];

      if (t.IsA(C.T_integer))
      {
        string s = t.Value.ToLower();
        // Sign rule: any 'u' makes it Unsigned; otherwise a literal starting with "0" (octal, hex
        // or plain zero) gets DontKnow, so its signedness is settled later by range. Example:
        // "0x1Fu" and "12u" give Unsigned, "0x1F" gives DontKnow, "12" gives Signed.
        IntegerType.SignType st = (s.IndexOf("u") >= 0)  ? IntegerType.SignType.SignUnsigned :
                                  s.StartsWith("0")      ? IntegerType.SignType.DontKnow :
                                                           IntegerType.SignType.SignSigned;
        // ll is tested first so that ksi stays false for long long; lower-casing has already made
        // LL and ll equal. Example: "7ULL" gives ksl true, ksi false and Unsigned.
        bool ksl = (s.IndexOf("ll") >= 0);
        bool ksi = !ksl && (s.IndexOf("l")  >= 0);
        
        // Drops every trailing u or l, so only the digits and any base prefix remain. Example:
        // "0x1fu" becomes "0x1f", and this text is what Value stores.
        while (s.EndsWith("u") || s.EndsWith("l"))
          s = s.Substring(0, s.Length - 1);
        
        // When IntegerType.Get returns null for this value and sign, the literal is reported as
        // bc_002.
        IntegerType it = IntegerType.Get(s, st);
        
          if (it == null)
            throw new BCException(Core.Exceptions.ExceptionType.Application, Code.bc_002);

        // A long or long long suffix raises the precision to at least that type's; with no suffix
        // the smallest precision that holds the value is kept. The sign choice from above carries
        // into the final lookup.
        int p = it.Precision;
        if (ksl)
          p = Math.Max(p, Definitions.IT_signed_long_long_int.Precision);
        else if (ksi)
          p = Math.Max(p, Definitions.IT_signed_long_int.Precision);
        // Example: for "5l", p is raised to the precision of signed long int, and this lookup
        // returns the type of that precision with the sign chosen above.
        it = IntegerType.Get(p, st);
        
        IntegerConstant result = new IntegerConstant();
        result.Precision = it.Precision;
        result.Signed      = it.Signed;
        result.Value  = s;

        return result;
      }
      else if (t.IsA(C.T_floating))
      {
        string        s   = t.Value.ToLower();
        RealConstant  rc  = new RealConstant();
        RealType      rt;
        
        // An f suffix selects float and an l suffix long double, and the suffix is removed; any
        // other ending means double. Parsing uses the invariant culture, so the decimal point is
        // always '.', and long double values are also parsed as double. A value outside the chosen
        // type's range throws bc_002.
        switch (s[s.Length - 1])
        {
          case 'f': rt = Definitions.RT_float;       s = s.Substring(0, s.Length -1); break;
          case 'l': rt = Definitions.RT_long_double; s = s.Substring(0, s.Length -1); break;
          default:  rt = Definitions.RT_double;      break;
        };
        rc.Value = double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        rc.Precision = rt.Precision;
        if (!rt.Contains(rc.Value))
          throw new BCException(Core.Exceptions.ExceptionType.Application, Code.bc_002);
        return rc;
      }
      else if (t.IsA(C.T_character))
      {
        CharacterConstant result = new CharacterConstant();
        // An L prefix marks a wide literal. Both branches drop the quotes, and the wide branch
        // also drops the L. Example: L'x' gives x with Unicode set. Escape sequences stay as
        // written.
        if (t.Value[0] == 'L')
        {
          result.Unicode = true;
          result.Value = t.Value.Substring(2, t.Value.Length - 3);
        }
        else
          result.Value = t.Value.Substring(1, t.Value.Length - 2);
        return result;
      }
      else if (t.IsA(C.T_string))
      {
        StringConstant result = new StringConstant();
        // Same rule as for characters: "ab" gives ab, and L"ab" gives ab with Unicode set.
        if (t.Value[0] == 'L')
        {
          result.Unicode = true;
          result.Value = t.Value.Substring(2, t.Value.Length - 3);
        }
        else
          result.Value = t.Value.Substring(1, t.Value.Length - 2);
        return result;
      }
      else throw new BCException();
    }

    public  static     object             _postfix_expression_1  (object[] a)                // array index
    {
      // a[0] is the array operand and a[2] the index, which is stored as a one-element Index
      // array.
      ArrayExpression result = new ArrayExpression();
      result.Operand = (AbstractExpression)a[0];
      result.Index = new AbstractExpression[1];
      result.Index[0] = (AbstractExpression)a[2];
      return result;
    }

    public  static     object             _postfix_expression_2  (object[] a)                // Function call
    {
      FunctionExpression result = new FunctionExpression();

      result.Operand  = (AbstractExpression)a[0];
      result.Argument = (AbstractExpression[])Common.ObjectToArray(a[2], typeof(AbstractExpression));
      return result;
    }

    public  static     object             _postfix_expression_3  (object[] a)                // Direct selection
    {
      FieldExpression result = new FieldExpression();

      result.Operand = (AbstractExpression)a[0];
      result.Field   = ObjectToTerminalValue(a[2]);
      return result;
    }

    public  static     object             _postfix_expression_4  (object[] a)                // Selection by pointer
    {
      // p->f is built as (*p).f: a Dereference unary expression inside a field selection, so this
      // node has the same shape as direct selection.
      FieldExpression result = new FieldExpression();
      UnaryExpression ur     = new UnaryExpression();
                      ur.Operator = Operator.Dereference;
                      ur.Operand  = (AbstractExpression)a[0];
      result.Operand = ur;
      result.Field   = ObjectToTerminalValue(a[2]);
      return result;
    }

    public  static     object             _postfix_expression_7  (object[] a)                // Composite literal
    {
      // The type comes from a[1] and the braced list from a[4]. The list is wrapped in an
      // InitializerList, the same node _initializer_1 builds.
      CompositeExpression result = new CompositeExpression();
      InitializerList     il     = new InitializerList();

      il.Initializer  = (AbstractInitializer[])Common.ObjectToArray(a[4], typeof(AbstractInitializer));
      result.Type     = (AbstractType)a[1];
      result.Operand  = il;
      return result;
    }
    
    public  static     object             _postfix_expression    (object[] a)
    {
      UnaryExpression result = new UnaryExpression();

      result.Operand  = (AbstractExpression)a[0];

      // Here the operator follows its operand and is mapped with TerminalToOperator.
      // _unary_expression uses TerminalToUnaryOperator for an operator that comes first.
      result.Operator = Definitions.TerminalToOperator(a[1]);
      return result;
    }

    public  static     object             _unary_expression      (object[] a)
    {
      UnaryExpression result = new UnaryExpression();

      result.Operator = Definitions.TerminalToUnaryOperator(a[0]);
      result.Operand  = (AbstractExpression)a[1];
      return result;
    }

    public  static     object             _sizeof_expression_0   (object[] a)
    {
      SizeOfExpression result = new SizeOfExpression();

      // This form keeps an expression operand from a[1]. _sizeof_expression_1 stores a type from
      // a[2] in a separate node class.
      result.Operand  = (AbstractExpression)a[1];
      return result;
    }

    public  static     object             _sizeof_expression_1   (object[] a)
    {
      SizeOfTypeExpression result = new SizeOfTypeExpression();

      result.Operand  = (AbstractType)a[2];
      return result;
    }

    public  static     object             _cast_expression       (object[] a)
    {
      CastExpression result = new CastExpression();

      result.Type     = (AbstractType)a[1];
      result.Operand  = (AbstractExpression)a[3];
      return result;
    }

    public  static     object             _binary_expression     (object[] a)
    {
      BinaryExpression result = new BinaryExpression();

      result.LeftOperand  = (AbstractExpression)a[0];

      // All binary operators share this action; the operator terminal in the middle slot selects
      // the Operator.
      result.Operator     = Definitions.TerminalToOperator(a[1]);

      result.RightOperand = (AbstractExpression)a[2];
      return result;
    }

    public  static     object             _trinary_expression    (object[] a)
    {
      TrinaryExpression result = new TrinaryExpression();

      // The condition and the two results sit at slots 0, 2 and 4, between the two operator
      // tokens.
      result.Condition    = (AbstractExpression)a[0];
      result.TrueResult   = (AbstractExpression)a[2];
      result.FalseResult  = (AbstractExpression)a[4];
      return result;
    }

    public             object             _declaration           (object[] a)
    {
      // a[1] holds the declarators and a[0] the specifiers.
      ArrayList  stda = Common.ObjectToList(a[1]);
      ArrayList  ret  = new ArrayList();
      AbstractSemanticElement  d;
      
      // A declaration without declarators, such as struct s { int a; };, keeps its type in one
      // unnamed declaration.
      if (stda.Count == 0)
        stda.Add(new Declaration());
      // Each declarator gets the whole specifier list on its own. A typedef declarator comes back
      // as a TypeDefinition, and Typify marks its name as a type at once, so later uses of that
      // name are looked up as types.
      foreach (Declaration d1 in stda)
      {
        d = d1;
        SetDeclaration(ref d, a[0]);
        ret.Add(d);
        if (d is TypeDefinition)
          s.Typify(d.Name);
      }

      return ret;
    }

    public  static     object             _type_name             (object[] a)
    {
      // The abstract declarator may be absent, in which case a fresh Declaration carries the type
      // alone. Only the assembled type is returned.
      AbstractSemanticElement  d = ObjectToDeclaration(a[1]);

      SetDeclaration(ref d, a[0]);

      return d.Type;
    }

    public  static     object             _enum_specifier_0      (object[] a)
    {
      EnumerationType result = new EnumerationType();

      // A null tag falls back through ObjectToTerminalValue.
      result.Name = ObjectToTerminalValue(a[1]);
      result.Item = (EnumerationItem[])Common.ObjectToArray(a[3], typeof(EnumerationItem));
      return result;
    }

    public  static     object             _enum_specifier_1      (object[] a)
    {
      NamedType result = new NamedType();

      result.Type = NameTypes.Enumeration;
      result.Name = ObjectToTerminalValue(a[1]);
      return result;
    }

    public             object             _struct_declaration    (object[] a)
    {
      // Reuses _declaration, so typedef handling and Typify apply here too. A declarator with a
      // Value is a bit-field: its width moves into PrecisionExpression, Precision becomes -1 and
      // Value is cleared. Only integer and bool types may take a width; any other type throws
      // c99_6_7_2_1_4.
      ArrayList stda = Common.ObjectToList(_declaration(a));

      foreach (Declaration d in stda)
        if (d.Value != null)
        {
          if (!(d.Type is GALDALIA.Core.ASTs.IntegerType) && !(d.Type is GALDALIA.Core.ASTs.BoolType))
            throw new BCException(Core.Exceptions.ExceptionType.Application, Code.c99_6_7_2_1_4);
          AbstractPrimitiveType pt = (AbstractPrimitiveType)d.Type;
          pt.Precision  = -1;
          pt.PrecisionExpression = ((Initializer)d.Value).Expression;
          d.Value = null;
        }
      return stda;
    }

    public  static     object             _struct_declarator     (object[] a)
    {
      Declaration  result = ObjectToDeclaration(a[0]);

      // a[2] is the optional bit-field width. It is stored as an Initializer so that
      // _struct_declaration can move it.
      if (a[2] != null)
      {
        Initializer value = new Initializer();
        value.Expression = (AbstractExpression)a[2];
        result.Value = value;
      }

      return result;
    }

    public  static     object             _enumerator_0          (object[] a)
    {
      EnumerationItem result = new EnumerationItem();

      result.Name = ObjectToTerminalValue(a[0]);
      return result;
    }

    public  static     object             _enumerator_1          (object[] a)
    {
      EnumerationItem result = new EnumerationItem();

      result.Name = ObjectToTerminalValue(a[0]);
      result.Value = (AbstractExpression)a[2];
      return result;
    }

    public  static     object             _declarator            (object[] a)
    {
      // The pointer prefix in a[0] goes below whatever the direct declarator built. Example: *f()
      // becomes a function type whose Base is the pointer.
      Declaration d = ObjectToDeclaration(a[1]);

      if (a[0] != null)
        SetType(ref d.Type, (IndirectType)a[0]);
      
      return d;
    }

    public             object             _direct_declarator_0   (object[] a)                // Variable declaration with identifier name
    {
      Declaration result = new Declaration();

      // The name is added to the current scope of s before _declaration runs, so Typify can later
      // mark it when the declaration is a typedef.
      result.Name = ObjectToTerminalValue(a[0]);
      s.Add(result.Name);

      return result;
    }

    public  static     object             _direct_declarator_2   (object[] a)                // Array declarator, dimension optional
    {
      // static may stand before the qualifiers (a[2]) or after them (a[4]), but not in both
      // places; only the debug assert checks this. The dimension in a[5] is optional, and without
      // it Dimension stays null.
      Debug.Assert(a[2] == null || a[4] == null);       // 'static' may be set once
      
      Declaration result = ObjectToDeclaration(a[0]);
      ArrayType al = new ArrayType();

      Definitions.SetQualifiers(al, a[3]);
      al.Static = (a[2] != null) || (a[4] != null);
      if (a[5] != null)
      {
        al.Dimension = new AbstractExpression[1];
        al.Dimension[0] = (AbstractExpression)a[5];
      }
      SetType(ref result.Type, al);
      return result;
    }

    public  static     object             _direct_declarator_5   (object[] a)                // Array declarator, dimension unknown (* only)
    {
      Declaration result = ObjectToDeclaration(a[0]);
      // [*] is marked by a one-element Dimension holding null, unlike the null Dimension that
      // _direct_declarator_2 leaves for []. Qualifiers are applied after SetType, which still
      // works because at is the same object.
      AbstractType  at   = new ArrayType();

      ((ArrayType)at).Dimension     = new AbstractExpression[1];
      SetType(ref result.Type, at);
      
      Definitions.SetQualifiers(at, a[2]);

      return result;
    }

    public  static     object             _direct_declarator_6   (object[] a)                // Function declarator with parameter type list
    {
      Declaration  result = ObjectToDeclaration(a[0]);
      FunctionType al = new FunctionType();
      
      // The parameters in a[2] become a Declaration array. When _parameter_type_list_1 added a
      // varargs entry, it is the last element.
      al.Argument = (Declaration[])Common.ObjectToArray(a[2], typeof(Declaration));
      SetType(ref result.Type, al);
      return result;
    }

    public  static     object             _direct_declarator_7   (object[] a)                // Function declarator with identifier list
    {
      Declaration d = ObjectToDeclaration(a[0]);
      ArrayList   l = new ArrayList();

      // An identifier list only names the parameters, so each becomes a Declaration with no type.
      foreach (Terminal t in Common.ObjectToList(a[2]))
      {
        Debug.Assert(t.IsA(C.T_identifier));
        Declaration d1 = new Declaration();
        d1.Name = t.Value;
        l.Add(d1);
      }
      FunctionType  al = new FunctionType();
      al.Argument = (Declaration[])Common.ListToArray(l, typeof(Declaration));
      SetType(ref d.Type, al);
      return d;
    }

    public  static     object             _parameter_type_list_1 (object[] a)
    {
      // Appends a Declaration of VarArgType to the parameter list in a[0], changing that list in
      // place.
      ArrayList   al = (ArrayList)a[0];
      Declaration d  = new Declaration();

      d.Type = new VarArgType();
      al.Add(d);
      return al;
    }

    public  static     object             _declaration_1         (object[] a)
    {
      // Works like _type_name but returns the whole element, which is a TypeDefinition if the
      // specifiers contained typedef.
      AbstractSemanticElement result = ObjectToDeclaration(a[1]);

      SetDeclaration(ref result, a[0]);

      return result;
    }

    public  static     object             _pointer               (object[] a)
    {
      // Qualifiers come from a[1]. a[2] is a further pointer or null, so ** builds a chain of two
      // IndirectTypes that SetType later walks.
      IndirectType result = new IndirectType();

      Definitions.SetQualifiers(result, a[1]);
      result.Base   = (AbstractType)a[2];
      return result;
    }

    public  static     object             _init_declarator_0     (object[] a)
    {
      // Only the declarator's Type and Name are copied into a fresh Declaration.
      Declaration result = new Declaration();

      Declaration d = (Declaration)a[0];
      result.Type     = d.Type;
      result.Name     = d.Name;

      return result;
    }

    public  static     object             _init_declarator_1     (object[] a)
    {
      Declaration result = (Declaration)_init_declarator_0(a);

      // Adds the initializer from a[2] to the Declaration built by _init_declarator_0.
      result.Value    = (AbstractInitializer)a[2];
      return result;
    }

    public  static     object             _struct_or_union_specifier_0
                                                                 (object[] a)
    {
      CompositeType result = new CompositeType();

      // One action serves both struct and union. The keyword in a[0] sets Union, and the tag in
      // a[1] may be absent.
      result.Union    = ((Terminal)a[0]).IsA(C.T_keyword_union);
      result.Name     =  ObjectToTerminalValue(a[1]);
      result.Field    =  (Declaration[])Common.ObjectToArray(a[3], typeof(Declaration));

      return result;
    }

    public  static     object             _struct_or_union_specifier_1
                                                                 (object[] a)
    {
      NamedType result = new NamedType();

      result.Type     = ((Terminal)a[0]).IsA(C.T_keyword_union) ? NameTypes.Union : NameTypes.Structure;
      // Unlike _struct_or_union_specifier_0, this reads the tag directly, so a[1] must be a
      // Terminal here.
      result.Name     = ((Terminal)a[1]).Value;

      return result;
    }

    public             object             _typedef_name          (object[] a)
    {
      string name = ObjectToTerminalValue(a[0]);

      // A name not known as a type in s throws bc_001 with the name. The terminal itself is
      // returned, so SetDeclaration turns it into a NamedType.
      if (s.Lookup(name) != SymbolType.Type)
        throw new BCException(Core.Exceptions.ExceptionType.Application, Code.bc_001, name);
      
      return a[0];
    }

    public  static     object             _initializer_0         (object[] a)
    {
      Initializer result = new Initializer();

      result.Expression = (AbstractExpression)a[0];
      return result;
    }

    public  static     object             _initializer_1         (object[] a)
    {
      InitializerList result = new InitializerList();

      result.Initializer = (AbstractInitializer[])Common.ObjectToArray(a[1], typeof(AbstractInitializer));
      return result;
    }

    public  static     object             _designated_initializer(object[] a)
    {
      // Returns the initializer from a[1] with its Designator set from the list in a[0].
      AbstractInitializer result = (AbstractInitializer)a[1];

      result.Designator = (AbstractDesignator[])Common.ObjectToArray(a[0], typeof(AbstractDesignator));
      return result;
    }

    public  static     object             _designator_0          (object[] a)
    {
      IndexDesignator result = new IndexDesignator();

      result.Index = (AbstractExpression)a[1];
      return result;
    }

    public  static     object             _designator_1          (object[] a)
    {
      FieldDesignator result = new FieldDesignator();

      result.Field = ObjectToTerminalValue(a[1]);
      return result;
    }

  // statement

    public  static     object             _if_header             (object[] a)
    {
      IfStatement result = new IfStatement();

      // _conditional_statement adds the statement and any else part later.
      result.Expression = (AbstractExpression)a[1];
      return result;
    }


    public  static     object             _left_recursive_header_0  (object[] a)
    {
      // Returns a pair instead of a node: the ForStatement and the init clause a[2]. That clause
      // is null, an expression, or a list of declarations, and _conditional_statement recognises
      // this form by its object[] type.
      ForStatement result = new ForStatement();

      result.Expression = (AbstractExpression)a[4];
      result.Update     = (AbstractExpression)a[6];
      return new object[] { result, a[2] };
    }

    public  static     object             _left_recursive_header_1  (object[] a)
    {
      LoopStatement result = new LoopStatement();

      // Only the condition is set here; _conditional_statement adds the body.
      result.Expression = (AbstractExpression)a[1];
      return result;
    }

    public  static     object             _left_recursive_header_2  (object[] a)
    {
      LabeledStatement result = new LabeledStatement();

      result.Label = ObjectToTerminalValue(a[0]);
      return result;
    }

    public  static     object             _left_recursive_header_3  (object[] a)
    {
      LabeledStatement result = new LabeledStatement();

      result.Expression = (AbstractExpression)a[1];
      // A case label with an Expression; _left_recursive_header_4 sets Case with no Expression.
      result.Case = true;
      return result;
    }

    public  static     object             _left_recursive_header_4  (object[] a)
    {
      LabeledStatement result = new LabeledStatement();

      result.Case = true;
      return result;
    }

    public  static     object             _left_recursive_header_5  (object[] a)
    {
      SwitchStatement result = new SwitchStatement();

      result.Expression = (AbstractExpression)a[1];
      return result;
    }

    /// <summary>
    /// Joins a header built by the header actions with its body in a[1]. When a for init declares
    /// variables, the result is a compound statement: one DeclarationStatement per variable, then
    /// the loop. Example: for (int i = 0, j = 1; ...) gives { int i; int j = 1; for (i = 0; ...) }.
    /// Only the for path closes a scope in s, so a scope must be open when it runs.
    /// </summary>
    public             object             _conditional_statement (object[] a)
    {
      AbstractStatement result;

      if (a[0] is object[])
      {
        object[] a1 = (object[])a[0];
        ForStatement   fs = (ForStatement)a1[0];
        fs.Statement = (AbstractStatement)a[1];

        // A null or expression init goes straight into Init; otherwise a1[1] is the list of
        // declarations.
        if (a1[1] == null || a1[1] is AbstractExpression)  // list || expression
        {
          fs.Init = (AbstractExpression)a1[1];
          result = fs;
        }
        else
        {
          CompoundStatement cs = new CompoundStatement();
          ArrayList la = (ArrayList)a1[1];
          // The loop takes the last slot, after the declarations.
          cs.Statement = new AbstractStatement[la.Count + 1];
          cs.Statement[la.Count] = fs;
          for (int i = 0; i < la.Count; i++)
          {
            DeclarationStatement ds = new DeclarationStatement();
            ds.Declaration = (Declaration)la[i];
            cs.Statement[i] = ds;
            // The fs.Init == null test limits this to the first declaration with a plain
            // Initializer. An InitializerList is not moved, and later declarations keep their own
            // initializers.
            if (ds.Declaration.Value != null && ds.Declaration.Value is Initializer && fs.Init == null)
            {
              BinaryExpression bei = new BinaryExpression();
              NamedExpression  nei = new NamedExpression();
              nei.Name = ds.Declaration.Name;
              bei.LeftOperand = nei;
              bei.Operator = Operator.Assign;
              bei.RightOperand = ((Initializer)ds.Declaration.Value).Expression;
              fs.Init = bei;
              ds.Declaration.Value = null;
            }
          }
          result = cs;
        }

        s.CloseScope();
      }
      else
      {
        AbstractCombinationStatement cs = (AbstractCombinationStatement)a[0];

        cs.Statement = (AbstractStatement)a[1];

        // A non-null a[3] is taken as an else branch, and cs is cast to IfStatement to receive it.
        if (a[3] != null)
        {
          ((IfStatement)cs).ElseStatement = (AbstractStatement)a[3];
        }

        result = cs;
      }
      return result;
    }

    public  static     object             _compound_statement    (object[] a)
    {
      CompoundStatement result = new CompoundStatement();

      result.Statement = (AbstractStatement[])Common.ObjectToArray(a[1], typeof(AbstractStatement));
      return result;
    }

    public  static     object             _declaration_statements(object[] a)
    {
      // Each declaration from a[0] is wrapped in its own DeclarationStatement, keeping the
      // original order.
      ArrayList ret = new ArrayList();

      foreach (Declaration d in Common.ObjectToList(a[0]))
      {
        DeclarationStatement ds = new DeclarationStatement();
        ds.Declaration = d;
        ret.Add(ds);
      }
      return ret;
    }

    public  static     object             _comment_statement     (object[] a)
    {
      CommentStatement result = new CommentStatement();

      // CommentContent strips the comment delimiters from the terminal's text.
      result.Content = CommentContent(ObjectToTerminalValue(a[0]));
      return result;
    }

    public  static     object             _expression_statement  (object[] a)
    {
      ExpressionStatement result = new ExpressionStatement();

      result.Expression = (AbstractExpression)a[0];
      return result;
    }

    public  static     object             _iteration_statement   (object[] a)
    {
      LoopStatement result = new LoopStatement();

      // The body comes from a[1] and the condition from a[3]. PostCheck places the test after the
      // body.
      result.Expression = (AbstractExpression)a[3];
      result.Statement = (AbstractStatement)a[1];
      result.PostCheck = true;
      return result;
    }

    public  static     object             _jump_statement_0      (object[] a)
    {
      GotoStatement result = new GotoStatement();

      result.Target = ObjectToTerminalValue(a[1]);
      return result;
    }

    public  static     object             _jump_statement_1      (object[] a)
    {
      return new ContinueStatement();
    }

    public  static     object             _jump_statement_2      (object[] a)
    {
      return new BreakStatement();
    }

    public  static     object             _jump_statement_3      (object[] a)
    {
      ReturnStatement result = new ReturnStatement();

      // a[1] is null when return has no value.
      result.Expression = (AbstractExpression)a[1];
      return result;
    }

    /// <summary>
    /// Shared start of both function declarators. The function name is added before OpenNewScope,
    /// so it stays in the enclosing scope while the parameters and the body go into the new one,
    /// which _function_definition closes. The pointer prefix is handed to SetType under the
    /// FunctionType, and the specifier type attached later ends up below it.
    /// </summary>
    private            MethodDefinition   _function_declarator   (IndirectType it, string n)
    {
      MethodDefinition d = new MethodDefinition();
      d.Name = n;
      d.Type = new FunctionType();
      s.Add(n);
      if (it != null)
        SetType(ref d.Type, it);
      s.OpenNewScope();
      return d;
    }

    public             object             _function_declarator_1 (object[] a)
    {
      // The parameter names from a[3] are added to the function's new scope.
      MethodDefinition   d = _function_declarator((IndirectType)a[0], ObjectToTerminalValue(a[1]));
      
      ((FunctionType)d.Type).Argument = (Declaration[])Common.ObjectToArray(a[3], typeof(Declaration));
      foreach (Declaration ad in ((FunctionType)d.Type).Argument)
        s.Add(ad.Name);
      return d;
    }

    /// <summary>
    /// Old-style definition: each identifier in a[3] is matched by name against the declarations in
    /// a[5]. A name declared twice throws c99_6_7_3, and a name never declared throws
    /// c99_6_9_1_6_s1. Argument keeps the order of the identifier list, and declarations that name
    /// no listed identifier are dropped.
    /// </summary>
    public             object             _function_declarator_2 (object[] a)
    {
      MethodDefinition d = _function_declarator((IndirectType)a[0], ObjectToTerminalValue(a[1]));
      ArrayList l = new ArrayList();

      foreach (object o in Common.ObjectToList(a[3]))
      {
        string        name = ObjectToTerminalValue(o);
        Declaration   dec  = null;
        foreach (Declaration d1 in Common.ObjectToList(a[5]))
          if (d1.Name == name)
          {
            if (dec != null)
              throw new BCException(Core.Exceptions.ExceptionType.Application,CUI.Code.c99_6_7_3);
            dec = d1;
          }
        if (dec == null)
          throw new BCException(Core.Exceptions.ExceptionType.Application,CUI.Code.c99_6_9_1_6_s1);
        l.Add(dec);
      }
      
      ((FunctionType)d.Type).Argument = (Declaration[])Common.ObjectToArray(l, typeof(Declaration));
      foreach (Declaration ad in ((FunctionType)d.Type).Argument)
        s.Add(ad.Name);
      return d;
    }

    public             object             _function_definition   (object[] a)
    {
      // a[1] is the MethodDefinition from a function declarator and a[0] holds its specifiers.
      // SetDeclaration sets the return type and any extern or static linkage; Storage is left
      // alone because the element is not a Declaration.
      AbstractSemanticElement d = (AbstractSemanticElement)a[1];
      SetDeclaration(ref d, a[0]);

      MethodDefinition  result = (MethodDefinition)d;
      result.Body     = (CompoundStatement)a[2];
      // Pairs with the OpenNewScope in _function_declarator, leaving the parameters and body names
      // behind.
      s.CloseScope();
      return result;
    }

    public  static     object             _comment_element       (object[] a)
    {
      CommentElement result = new CommentElement();

      result.Content = CommentContent(ObjectToTerminalValue(a[0]));
      return result;
    }


    public  static     object             _start                 (object[] a)
    {
      Elements result = new Elements();
      // Root of the tree: all top-level elements in a[0] become the Elements object that Execute
      // returns.
      result.Element = (AbstractElement[])Common.ObjectToArray(a[0], typeof(AbstractElement));
      return result;
    }

  // auxiliary

    public             object             _scope_open             (object[] a)
    {
      // Opens a scope in s and passes a[0] through unchanged, so the production keeps its value.
      // _scope_close does the same with CloseScope.
      s.OpenNewScope();
      return a[0];
    }

    public             object             _scope_close            (object[] a)
    {
      s.CloseScope();
      return a[0];
    }
  }

}
