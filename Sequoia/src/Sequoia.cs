/*
 * Builds the syntax trees for 128 generated C functions, test1 to test128, plus an array of
 * function pointers to them, and hands the lot to a renderer that writes sequoia_test.cpp. Test(n)
 * builds function number n from Create factory calls. Main puts each function into slots 0 to
 * max-1 of one Elements collection and the pointer-array declaration into the last slot. It then
 * runs the rendering pass on that collection. Progress is printed as each function is built.
 */
using System;
using System.Collections;

using GALDALIA.C;
using GALDALIA.Core;
using GALDALIA.Core.ASTs;
using GALDALIA.Core.Exceptions;
using GALDALIA.Core.Passes;

using Definitions = GALDALIA.C.Definitions;

class Sequoia
{
  /// <summary>
  /// Sets both the number of generated functions and the length of the pointer array.
  /// </summary>
  static readonly int max = 128;

  static AbstractType RealType()
  {
    return Create.RealType(Definitions.RT_double.Precision);
  }

  static AbstractType IntegerType()
  {
    return Create.IntegerType(Definitions.IT_signed_int.Precision);
  }

  /// <summary>
  /// For n = 2 the generated function is test2(double d, int R) { double t0 = 0; double t1 = 0; int
  /// i; for (i = 0; i &lt; R; i++) { t0 -= d; t1 -= d; } return t0 + t1; }.
  /// </summary>
  static AbstractElement Test(int n)
  {
    ArrayList elements     = new ArrayList();
    ArrayList inner_loop   = new ArrayList();
    // Main passes n of at least 1, so sum is set before the return is built.
    AbstractExpression sum = null;

    for (int i = 0; i < n; i++)
    {
      elements.Add
      (
        Create.Statement
        (
          Create.Declaration("t" + i, RealType(), Create.Initializer(Create.Expression(0)))
        )
      );

      inner_loop.Add
      (
        Create.Statement
        (
          Create.Expression
          (
            Operator.SubtractAssign,
            Create.Expression("t" + i),
            Create.Expression("d")
          )
        )
      );

      // The sum nests to the left, so for n = 3 it is ((t0 + t1) + t2).
      sum = (sum == null) ? Create.Expression("t" + i) : Create.Expression(Operator.Add, sum, Create.Expression("t" + i));
    }

    elements.Add
    (
      Create.Statement
      (
        Create.Statement(Create.Declaration("i", IntegerType())),
        Create.ForStatement
        (
          Create.Expression(Operator.Assign, Create.Expression("i"), Create.Expression(0)),
          Create.Expression(Operator.Less, Create.Expression("i"), Create.Expression("R")),
          Create.Expression(Operator.PostIncrement, Create.Expression("i")),
          Create.Statement(Create.Statements(inner_loop))
        )
      )
    );

    elements.Add(Create.ReturnStatement(sum));

    return
      Create.Method
      (
        "test" + n,
        RealType(),
        Create.Declarations
        (
                   Create.Declaration("d", RealType()),
                   Create.Declaration("R", IntegerType())
        ),
        Create.Statement
        (
          Create.Statements(elements)
        )
      );
  }

  [STAThread]
  static void Main(string[] a)
  {
    try
    {
      Global.GetString = new GALDALIA.C.CUI(Global.GetString).GetString;

      Pass pass = new CRenderer("sequoia_test.cpp");

      Elements elements = new Elements();
      // Has max + 1 slots: max functions, then the tests declaration.
      elements.Element = new AbstractElement[max + 1];

      AbstractInitializer[] initializers  = new AbstractInitializer[max];

      elements.Element[max] =
        Create.Declaration
        (
          "tests",
          Create.ArrayType
          (
            Create.IndirectType
            (
              Create.FunctionType
              (
                RealType(),
                Create.Declarations
                (
                  Create.Declaration(RealType()),
                  Create.Declaration(IntegerType())
                )
              )
            ),
            Create.Expressions(null)
          ),
          Create.Initializer(initializers)
        );

      // Starts at 1 so each name testN goes to slot N - 1.
      for (int i = 1; i <= max; i++)
      {
        // The carriage return makes each count overwrite the last one on the same console line.
        System.Console.Write("{0}\r", i);

        elements.Element[i - 1] = Test(i);

        initializers[i - 1] = Create.Initializer(Create.Expression("test" + i));
      }

      System.Console.WriteLine("Done!");

      pass.Execute(ref elements);
    }
    catch (BCException exception)
    {
      // Moves past the progress line before the error is printed.
      System.Console.WriteLine();
      System.Console.WriteLine(exception);
    }
  }
}
