/*
 * Builds fixed lookup tables in a static constructor, then answers queries against them. One set
 * of tables ties C type-specifier keyword lists to machine types. A type's keywords are stored
 * sorted as a canonical key, so any order of the same words finds the same type. The first
 * spelling registered for a type is kept as its printable name. Another set maps operators to
 * parser terminals and back, with separate reverse tables for binary or postfix use and for prefix
 * use. Precedence helpers rank expression nodes, and the Join overloads format collections.
 */
using System;
using System.Collections;
using List=System.Collections.ArrayList;
using System.Diagnostics;
using GALDALIA.Core.ASTs;
using GALDALIA.Core.Machines;
using GALDALIA.Core.Grammars.Reductions;
using GALDALIA.Core.Grammars.Symbols;
using IntegerType=GALDALIA.Core.Machines.IntegerType;
using RealType=GALDALIA.Core.Machines.RealType;
using ComplexType=GALDALIA.Core.Machines.ComplexType;
using ImaginaryType=GALDALIA.Core.Machines.ImaginaryType;
using VoidType=GALDALIA.Core.Machines.VoidType;
using BoolType=GALDALIA.Core.Machines.BoolType;

namespace GALDALIA.C
{

  // This class holds all the constants in C that do not depend
  // on the architecture.
  public class Definitions
  {

    /// <summary>
    /// These are assigned in the static constructor, and long int aliases int at 32 bits while long
    /// long is 64 bits.
    /// </summary>
    public static IntegerType IT_signed_char;
    public static IntegerType IT_unsigned_char;
    public static IntegerType IT_signed_short_int;
    public static IntegerType IT_unsigned_short_int;
    public static IntegerType IT_signed_int;
    public static IntegerType IT_unsigned_int;
    public static IntegerType IT_signed_long_int;
    public static IntegerType IT_unsigned_long_int;
    public static IntegerType IT_signed_long_long_int;
    public static IntegerType IT_unsigned_long_long_int;

    public static RealType RT_float;
    public static RealType RT_double;
    public static RealType RT_long_double;

    public static ComplexType CT_float;
    public static ComplexType CT_double;
    public static ComplexType CT_long_double;

    /// <summary>
    /// Holds every registered spelling, joined with single spaces in the order given to AddType, so
    /// it has one entry per AddType call.
    /// </summary>
    public static List TypeSpecifierLists = new List();
    
    /// <summary>
    /// Keys are sorted, space-joined keyword lists, so "unsigned int" and "int unsigned" both
    /// become the key "int unsigned".
    /// </summary>
    private static Hashtable TypeSpecifierList2MachineType = new Hashtable();
    /// <summary>
    /// Only the first spelling registered for a machine type is stored here, and TypeToString
    /// returns it.
    /// </summary>
    private static Hashtable MachineType2String = new Hashtable();
    /// <summary>
    /// Binary and postfix operators are kept apart from prefix ones in Terminal2UnaryOperator,
    /// because T_add, T_subtract, T_increment and T_decrement each serve both forms.
    /// </summary>
    private static Hashtable Terminal2Operator = new Hashtable();
    private static Hashtable Terminal2UnaryOperator = new Hashtable();
    /// <summary>
    /// Holds both binary and unary entries; the keys are distinct operators, so nothing collides.
    /// </summary>
    private static Hashtable Operator2Terminal = new Hashtable();

    /// <summary>
    /// The same array is the assignment level of Precedence and the set AssignmentOperation checks
    /// against.
    /// </summary>
    public static readonly Operator[] AssignmentOperators = new Operator[] {
        Operator.Assign,
        Operator.AddAssign,
        Operator.SubtractAssign,
        Operator.MultiplyAssign,
        Operator.DivideAssign,
        Operator.ModuloAssign,
        Operator.ShiftLeftAssign,
        Operator.ShiftRightAssign,
        Operator.BitwiseAndAssign,
        Operator.BitwiseOrAssign,
        Operator.XOrAssign
      };
    // the precedence of binary/unary operators / operands
    // descending order (-1 = higher than any unary or binary op):
    // -1 operand
    //  0 x++ x-- x[] x() x.y x->y
    //  1 unary: ++x --x &x *x +x -x ! ~x sizeof
    //  2 (type)x
    //  3 binary: * /  %
    //  4 binary: + -
    //  5 binary:  << >>
    //  6 binary:  < <= > >= 
    //  7 binary: == !=
    //  8: binary: &
    //  9: binary: ^
    // 10: binary: |
    // 11: binary: &&
    // 12: binary: ||
    // 13: assignment: = += -= *= /= %= <<= >>= &= ^= |=
    // 14: comma ,


    private static readonly Operator[][] Precedence = new Operator[][] {
    new Operator[]{Operator.PostIncrement,Operator.PostDecrement},
    new Operator[]{Operator.PreIncrement,Operator.PreDecrement,Operator.Address,Operator.Dereference,Operator.UnaryPlus,Operator.UnaryMinus,Operator.BitwiseNot,Operator.LogicalNot},
    new Operator[]{},
    new Operator[]{Operator.Multiply,Operator.Divide,Operator.Modulo},
    new Operator[]{Operator.Add,Operator.Subtract},
    new Operator[]{Operator.ShiftLeft,Operator.ShiftRight},
    new Operator[]{Operator.Less,Operator.LessOrEqual,Operator.Greater,Operator.GreaterOrEqual},
    new Operator[]{Operator.Equal,Operator.NotEqual},
    new Operator[]{Operator.BitwiseAnd},
    new Operator[]{Operator.XOr},
    new Operator[]{Operator.BitwiseOr},
    new Operator[]{Operator.LogicalAnd},
    new Operator[]{Operator.LogicalOr},
    AssignmentOperators,
    new Operator[]{Operator.Coma}};

    /// <summary>
    /// The Hashtable field initializers run before this body, so AddType can fill them. The type
    /// fields must be assigned before the AddType calls that read them.
    /// </summary>
    static Definitions()
    {
      Definitions.IT_signed_char = IntegerType.Get(8, IntegerType.SignType.SignSigned);
      Definitions.IT_unsigned_char = IntegerType.Get(8, IntegerType.SignType.SignUnsigned);

      Definitions.IT_signed_short_int = IntegerType.Get(16, IntegerType.SignType.SignSigned);
      Definitions.IT_unsigned_short_int = IntegerType.Get(16, IntegerType.SignType.SignUnsigned);

      Definitions.IT_signed_int = IntegerType.Get(32, IntegerType.SignType.SignSigned);
      Definitions.IT_unsigned_int = IntegerType.Get(32, IntegerType.SignType.SignUnsigned);

      // long shares the int instance, so "int" (registered first) stays the printed name for both,
      // and "long" parses to the same 32-bit type.
      Definitions.IT_signed_long_int = Definitions.IT_signed_int;
      Definitions.IT_unsigned_long_int = Definitions.IT_unsigned_int;

      Definitions.IT_signed_long_long_int = IntegerType.Get(64, IntegerType.SignType.SignSigned);
      Definitions.IT_unsigned_long_long_int = IntegerType.Get(64, IntegerType.SignType.SignUnsigned);

      Definitions.RT_float = RealType.Get(32);
      Definitions.RT_double = RealType.Get(64);
      // long double shares the double instance, so a 64-bit real always prints as "double".
      Definitions.RT_long_double = Definitions.RT_double;

      Definitions.CT_float = ComplexType.Get(32);
      Definitions.CT_double = ComplexType.Get(64);
      Definitions.CT_long_double = Definitions.CT_double;

      AddType(VoidType.TheVoidType,"void");
      AddType(BoolType.TheBoolType,"_Bool");

      // Plain "char" maps to signed char, and because it is registered before "signed char" it
      // becomes the printed name.
      AddType(Definitions.IT_signed_char,"char");
      AddType(Definitions.IT_signed_char,"signed","char");
      AddType(Definitions.IT_unsigned_char,"unsigned","char");

      AddType(Definitions.IT_signed_short_int,"short","int");
      AddType(Definitions.IT_signed_short_int,"signed","short","int");
      AddType(Definitions.IT_unsigned_short_int,"unsigned","short","int");

      AddType(Definitions.IT_signed_short_int,"short");
      AddType(Definitions.IT_signed_short_int,"signed","short");
      AddType(Definitions.IT_unsigned_short_int,"unsigned","short");

      AddType(Definitions.IT_signed_int,"int");
      AddType(Definitions.IT_signed_int,"signed","int");
      // "signed" or "unsigned" alone means int.
      AddType(Definitions.IT_signed_int,"signed");
      AddType(Definitions.IT_unsigned_int,"unsigned","int");
      AddType(Definitions.IT_unsigned_int,"unsigned");

      AddType(Definitions.IT_signed_long_int,"long");
      AddType(Definitions.IT_signed_long_int,"signed","long");
      AddType(Definitions.IT_unsigned_long_int,"unsigned","long");
      AddType(Definitions.IT_signed_long_int,"long","int");
      AddType(Definitions.IT_signed_long_int,"signed","long","int");
      AddType(Definitions.IT_unsigned_long_int,"unsigned","long","int");

      // The sorted key for these is "int long long", which differs from the "int long" key of long
      // int, so the repeated word still tells the two apart.
      AddType(Definitions.IT_signed_long_long_int,"long","long","int");
      AddType(Definitions.IT_signed_long_long_int,"signed","long","long","int");
      AddType(Definitions.IT_unsigned_long_long_int,"unsigned","long","long","int");
      AddType(Definitions.IT_signed_long_long_int,"long","long");
      AddType(Definitions.IT_signed_long_long_int,"signed","long","long");
      AddType(Definitions.IT_unsigned_long_long_int,"unsigned","long","long");

      AddType(Definitions.RT_float,"float");
      AddType(Definitions.RT_double,"double");
      AddType(Definitions.RT_long_double,"long","double");

      AddType(Definitions.CT_float,"float","_Complex");
      AddType(Definitions.CT_double,"double","_Complex");
      AddType(Definitions.CT_long_double,"long","double","_Complex");

      // Imaginary types are fetched inline. The long double form reuses the 64-bit type, so its
      // printed name stays "double _Imaginary".
      AddType(ImaginaryType.Get(32),"float","_Imaginary");
      AddType(ImaginaryType.Get(64),"double","_Imaginary");
      AddType(ImaginaryType.Get(64),"long","double","_Imaginary");
      
      AddOperator(Operator.Add,C.T_add);
      AddOperator(Operator.Subtract,C.T_subtract);
      AddOperator(Operator.Multiply,C.T_multiply);
      AddOperator(Operator.Divide,C.T_divide);
      AddOperator(Operator.Modulo,C.T_modulo);

      AddOperator(Operator.ShiftLeft,C.T_shiftleft);
      AddOperator(Operator.ShiftRight,C.T_shiftright);

      AddOperator(Operator.Less,C.T_less);
      AddOperator(Operator.LessOrEqual,C.T_lessorequal);
      AddOperator(Operator.Greater,C.T_greater);
      AddOperator(Operator.GreaterOrEqual,C.T_greaterorequal);

      AddOperator(Operator.Equal,C.T_equal);
      AddOperator(Operator.NotEqual,C.T_notequal);

      AddOperator(Operator.LogicalAnd,C.T_logical_and);
      AddOperator(Operator.LogicalOr,C.T_logical_or);

      AddOperator(Operator.BitwiseAnd,C.T_bitwise_and);
      AddOperator(Operator.BitwiseOr,C.T_bitwise_or);
      AddOperator(Operator.XOr,C.T_xor);
      // Postfix ++ and -- share their terminals with the prefix forms registered below.
      // Terminal2Operator gives the postfix operator and Terminal2UnaryOperator gives the prefix
      // one.
      AddOperator(Operator.PostIncrement,C.T_increment);
      AddOperator(Operator.PostDecrement,C.T_decrement);

      AddOperator(Operator.Assign,C.T_assign_plain);
      AddOperator(Operator.AddAssign,C.T_assign_add);
      AddOperator(Operator.SubtractAssign,C.T_assign_subtract);
      AddOperator(Operator.MultiplyAssign,C.T_assign_multiply);
      AddOperator(Operator.DivideAssign,C.T_assign_divide);
      AddOperator(Operator.ModuloAssign,C.T_assign_modulo);

      AddOperator(Operator.ShiftLeftAssign,C.T_assign_shiftleft);
      AddOperator(Operator.ShiftRightAssign,C.T_assign_shiftright);
      AddOperator(Operator.BitwiseAndAssign,C.T_assign_and);
      AddOperator(Operator.BitwiseOrAssign,C.T_assign_or);
      AddOperator(Operator.XOrAssign,C.T_assign_xor);
      AddOperator(Operator.Coma,C.T_coma);

      AddUnaryOperator(Operator.PreIncrement,C.T_increment);
      AddUnaryOperator(Operator.PreDecrement,C.T_decrement);
      AddUnaryOperator(Operator.Address,C.T_address);
      AddUnaryOperator(Operator.Dereference,C.T_pointer);
      // Unary plus and minus reuse the binary + and - terminals, so OperatorToString prints both
      // forms the same.
      AddUnaryOperator(Operator.UnaryPlus,C.T_add);
      AddUnaryOperator(Operator.UnaryMinus,C.T_subtract);
      AddUnaryOperator(Operator.BitwiseNot,C.T_bitwise_not);
      AddUnaryOperator(Operator.LogicalNot,C.T_logical_not);
   }

    /// <summary>
    /// The default Stringer for the Join overloads. A null element throws a NullReferenceException
    /// here.
    /// </summary>
    public static string SimpleStringer(object o) { return o.ToString(); }

    /// <summary>
    /// Puts d between the elements, then adds d at the back and/or front as t requests. For
    /// example, {a,b} with d="," and Both gives ",a,b,". A null or empty collection returns the
    /// empty string with no delimiters, whatever t is.
    /// </summary>
    public static string Join(ICollection c, Stringer s, string d, 
                             JoinDelimiter t)
    {
      string res = string.Empty;
      if (c != null && c.Count > 0)
      {
        bool first = true;
        foreach (object o in c)
        {
          res = string.Format("{0}{1}{2}", res, (first ? string.Empty : d), s(o));
          first = false;
        }
        if ((t & JoinDelimiter.Back) != 0)
          res += d;
        if ((t & JoinDelimiter.Front) != 0)
          res = d + res;
      }
      return res;
    }

    public static string Join(ICollection c, Stringer s, string d)
    {
      return Join(c,s,d,JoinDelimiter.Nowhere);
    }

    public static string Join(ICollection c, string d, JoinDelimiter t)
    {
      return Join(c,new Stringer(SimpleStringer),d,t);
    }

    public static string Join(ICollection c, string d)
    {
      return Join(c,new Stringer(SimpleStringer),d,JoinDelimiter.Nowhere);
    }

    /// <summary>
    /// Array.Sort reorders the caller's array in place, which is why AddType takes its display
    /// string before calling this.
    /// </summary>
    private static string ArrayToString(string[] k)
    {
      Array.Sort(k);
      return Join(k," ");
    }

    public static AbstractPrimitiveType ListToType(List t)
    {
      // Builds the canonical key from the specifier strings and looks it up. For example,
      // ["unsigned","long","int"] becomes "int long unsigned" and gives the unsigned 32-bit type.
      // An unknown combination finds nothing, and the method returns null.
      MachineType mt = (MachineType)TypeSpecifierList2MachineType[ArrayToString((string[])Common.ListToArray(t, typeof(string)))] ;
      return (mt == null ? null : (AbstractPrimitiveType)(mt.ASTType));
    }

    /// <summary>
    /// Maps an AST primitive type back to a machine type and returns that type's first registered
    /// spelling. The lookups use the results of the Get calls as Hashtable keys, so a name is found
    /// only if Get gives an equal key to the one registered. A precision with no registered name
    /// returns null.
    /// </summary>
    public static string TypeToString(AbstractPrimitiveType t)
    {
      if (t is GALDALIA.Core.ASTs.VoidType)
        return MachineType2String[VoidType.TheVoidType] as string;
      else if (t is GALDALIA.Core.ASTs.BoolType)
        return MachineType2String[BoolType.TheBoolType] as string;
      else if (t is GALDALIA.Core.ASTs.IntegerType)
      {
        // An integer precision of zero or less falls back to the long long precision. For example,
        // a signed precision-0 integer looks up IntegerType.Get(64, signed) and prints "long long
        // int".
        int prec = t.Precision > 0 ? t.Precision : Definitions.IT_signed_long_long_int.Precision;
        return 
          MachineType2String[IntegerType.Get(prec, ((GALDALIA.Core.ASTs.IntegerType)t).Signed)] as string;
      }
      else if (t is GALDALIA.Core.ASTs.RealType)
        return MachineType2String[RealType.Get(t.Precision)] as string;
      else if (t is GALDALIA.Core.ASTs.ImaginaryType)
        return MachineType2String[ImaginaryType.Get(t.Precision)] as string;
      else if (t is GALDALIA.Core.ASTs.ComplexType)
        return MachineType2String[ComplexType.Get(t.Precision)] as string;
      else
        Debug.Assert(false,"invalid primitive type");
      // Reached only after the assertion, for a primitive kind not handled above.
      return null;
    }

    /// <summary>
    /// The three flags are all overwritten from the list, so a qualifier missing from a clears any
    /// earlier setting.
    /// </summary>
    public static void SetQualifiers(AbstractType t, object a)
    {
      List l = Common.ObjectToList(a);
      t.Constant = l.Contains(C.T_keyword_const);
      t.Volatile = l.Contains(C.T_keyword_volatile);
      t.Restricted = l.Contains(C.T_keyword_restrict);
    }

      
    protected static void AddType(MachineType t, params string[] k)
    {
      string str = Join(k," ");
      TypeSpecifierLists.Add(str);
      // Keeps the first spelling as the type's printable name; later aliases only add parse keys.
      if (!MachineType2String.Contains(t))
        MachineType2String[t] = Join(k," ");
      // k is sorted in place here, after the display string above was taken in the caller's order.
      str = ArrayToString(k);
      // A repeated sorted key would overwrite the earlier machine type.
      TypeSpecifierList2MachineType[str] = t;
    }

    protected static void AddOperator(Operator o, Terminal t)
    {
      Operator2Terminal[o] = t;
      Terminal2Operator[t] = o;
    }

    protected static void AddUnaryOperator(Operator o, Terminal t)
    {
      Operator2Terminal[o] = t;
      Terminal2UnaryOperator[t] = o;
    }

    /// <summary>
    /// An operator with no registered terminal gives null, and reading .Value then throws a
    /// NullReferenceException.
    /// </summary>
    public static string OperatorToString(Operator o)
    {
      return ((Terminal)(Operator2Terminal[o])).Value;
    }

    /// <summary>
    /// Unboxing a missing entry throws, so a prefix-only terminal such as T_address fails here.
    /// TerminalToUnaryOperator is the lookup for those.
    /// </summary>
    public static Operator TerminalToOperator(object t)
    {
      return (Operator)(Terminal2Operator[(Terminal)t]);
    }

    public static Operator TerminalToUnaryOperator(object t)
    {
      return (Operator)(Terminal2UnaryOperator[(Terminal)t]);
    }

    /// <summary>
    /// A lower number binds tighter. Constants and names return -1, postfix access forms return 0,
    /// sizeof returns 1, and casts or composites return 2. Other operator expressions return the
    /// index of the Precedence row that holds their operator, so Add returns 4. A node of any other
    /// kind returns Int32.MaxValue, looser than the comma.
    /// </summary>
    public static int OperationPrecedence(AbstractNode e)
    {
      if (e is AbstractConstantExpression || e is NamedExpression)
        return -1;
      else if (e is ArrayExpression || e is FunctionExpression || e is FieldExpression)
        return 0;
      else if (e is SizeOfExpression || e is SizeOfTypeExpression)
        return 1;
      else if (e is CastExpression || e is CompositeExpression)
        return 2;
      else if (e is AbstractOperatorExpression)
      {
        AbstractOperatorExpression u = e as AbstractOperatorExpression;
        // Row 2 is empty, so level 2 comes only from the cast and composite branch above. An
        // operator found in no row asserts and returns -2.
        for (int i=0;i<Precedence.Length;i++)
          if (Array.IndexOf(Precedence[i], u.Operator) >= 0)
            return i;
        Debug.Assert(false,"invalid operator");
        return -2;
      }
      else
        return Int32.MaxValue;
    }

    /// <summary>
    /// True only for x++ and x--, which share terminals with the prefix forms.
    /// </summary>
    public static bool PostOperation(AbstractNode e)
    {
      return e is UnaryExpression &&
            (((UnaryExpression)e).Operator == Operator.PostIncrement || ((UnaryExpression)e).Operator == Operator.PostDecrement);
    }

    /// <summary>
    /// True for a binary expression whose operator is one of the eleven in AssignmentOperators.
    /// </summary>
    public static bool AssignmentOperation(AbstractNode e)
    {
      return e is BinaryExpression && 
             Array.IndexOf(AssignmentOperators, ((BinaryExpression)e).Operator) >= 0;
    }

    /// <summary>
    /// Picks out the prefix unary, sizeof, conditional and assignment expressions, the forms that
    /// group right-to-left in C.
    /// </summary>
    public static bool BackwardOperation(AbstractNode e)
    {
      return (e is UnaryExpression && !PostOperation(e)) || e is SizeOfExpression || e is TrinaryExpression || AssignmentOperation(e);
    }

  }
}
