/*
 * Static factory methods that build AST nodes: each allocates a node and sets its fields from the
 * arguments. Overloads share names and are picked by argument types, so Expression builds a named
 * expression, an integer constant, a unary node or a binary node. The Declaration overloads all
 * lead to the three-argument form, and Method builds its function type through FunctionType. No
 * argument is checked or copied, so each node holds the references it was given.
 */
using System.Collections;

namespace GALDALIA.Core.ASTs {
    /// <summary>
    /// The AST factory: each overload builds the node its name says.
    /// </summary>
    public class Create {
        public static RealType RealType(int precision) {
            RealType t = new RealType();
            t.Precision = precision;
            return t;
        }

        public static IntegerType IntegerType(int precision) {
            IntegerType t = new IntegerType();
            t.Precision = precision;
            return t;
        }

        /// <summary>
        /// The node keeps the caller's dimension array itself, so later changes to that array show
        /// up in the node.
        /// </summary>
        public static ArrayType ArrayType(AbstractType b, AbstractExpression[] dimension) {
            ArrayType t = new ArrayType();
            t.Base = b;
            t.Dimension = dimension;
            return t;
        }

        public static IndirectType IndirectType(AbstractType b) {
            IndirectType t = new IndirectType();
            t.Base = b;
            return t;
        }

        /// <summary>
        /// The result type goes into Base, the same field that ArrayType and IndirectType use for
        /// the type they wrap.
        /// </summary>
        public static FunctionType FunctionType(AbstractType result, Declaration[] argument) {
            FunctionType t = new FunctionType();
            t.Base = result;
            t.Argument = argument;
            return t;
        }

        /// <summary>
        /// Leaves Name and Value null.
        /// </summary>
        public static Declaration Declaration(AbstractType type) {
            return Declaration(null, type, null);
        }

        public static Declaration Declaration(string name, AbstractType type) {
            return Declaration(name, type, null);
        }

        public static Declaration Declaration(string name, AbstractType type, AbstractInitializer value) {
            Declaration d = new Declaration();
            d.Name = name;
            d.Type = type;
            d.Value = value;
            return d;
        }

        /// <summary>
        /// Because of params, callers can list the items inline; the result is the array C# builds
        /// from them, or the caller's own array when one is passed.
        /// </summary>
        public static Declaration[] Declarations(params Declaration[] d) {
            return d;
        }

        public static Initializer Initializer(AbstractExpression e) {
            Initializer i = new Initializer();
            i.Expression = e;
            return i;
        }

        /// <summary>
        /// Shares its name with the single-expression overload; an AbstractInitializer array
        /// selects this one, which builds a list node.
        /// </summary>
        public static InitializerList Initializer(AbstractInitializer[] items) {
            InitializerList l = new InitializerList();
            l.Initializer = items;
            return l;
        }

        public static NamedExpression Expression(string name) {
            NamedExpression e = new NamedExpression();
            e.Name = name;
            return e;
        }

        /// <summary>
        /// The value is stored as the text from int.ToString, so 42 becomes "42".
        /// </summary>
        public static IntegerConstant Expression(int value) {
            IntegerConstant e = new IntegerConstant();
            e.Value = value.ToString();
            return e;
        }

        public static UnaryExpression Expression(Operator o, AbstractExpression operand) {
            UnaryExpression e = new UnaryExpression();
            e.Operator = o;
            e.Operand = operand;
            return e;
        }

        public static BinaryExpression Expression(Operator o, AbstractExpression left, AbstractExpression right) {
            BinaryExpression e = new BinaryExpression();
            e.Operator = o;
            e.LeftOperand = left;
            e.RightOperand = right;
            return e;
        }

        public static AbstractExpression[] Expressions(params AbstractExpression[] e) {
            return e;
        }

        public static DeclarationStatement Statement(Declaration d) {
            DeclarationStatement s = new DeclarationStatement();
            s.Declaration = d;
            return s;
        }

        public static ExpressionStatement Statement(AbstractExpression e) {
            ExpressionStatement s = new ExpressionStatement();
            s.Expression = e;
            return s;
        }

        /// <summary>
        /// Called with no arguments, params gives an empty array, so the compound statement holds
        /// an empty array rather than null.
        /// </summary>
        public static CompoundStatement Statement(params AbstractStatement[] statements) {
            CompoundStatement s = new CompoundStatement();
            s.Statement = statements;
            return s;
        }

        /// <summary>
        /// Copies the list into a typed array; ToArray throws InvalidCastException if an element is
        /// not an AbstractStatement.
        /// </summary>
        public static AbstractStatement[] Statements(ArrayList statements) {
            return (AbstractStatement[])statements.ToArray(typeof(AbstractStatement));
        }

        /// <summary>
        /// The condition is stored in Expression, the field name that ReturnStatement and
        /// ExpressionStatement use for their expression.
        /// </summary>
        public static ForStatement ForStatement(AbstractExpression init, AbstractExpression condition, AbstractExpression update, AbstractStatement statement) {
            ForStatement s = new ForStatement();
            s.Init = init;
            s.Expression = condition;
            s.Update = update;
            s.Statement = statement;
            return s;
        }

        public static ReturnStatement ReturnStatement(AbstractExpression e) {
            ReturnStatement s = new ReturnStatement();
            s.Expression = e;
            return s;
        }

        /// <summary>
        /// The definition's Type is a FunctionType that holds both the result type and the argument
        /// declarations.
        /// </summary>
        public static MethodDefinition Method(string name, AbstractType result, Declaration[] argument, CompoundStatement body) {
            MethodDefinition m = new MethodDefinition();
            m.Name = name;
            m.Type = FunctionType(result, argument);
            m.Body = body;
            return m;
        }
    }
}
