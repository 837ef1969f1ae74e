/*
 * Builds a syntax tree for linear integer constraints through operator overloads: arithmetic folds
 * operands into Coefficient or Coefficients terms, comparisons wrap two coefficient sums in a
 * Relation, and logic operators wrap expressions in Not, And or Or. Operands are converted on
 * entry by AsCoefficient or AsCoefficients, and plain ints pass through the implicit conversion,
 * so x * 2 + 1 >= y builds a tree instead of evaluating to bool.
 */
using System;

namespace Omega.AST {
    public class Node {

        /* Operator Overloads */

        //Arithmetic
        public static Node operator - (Node n) {
            // Negation goes through the Coefficients form so a lone variable or constant is
            // handled like a sum: 2x - y + 3 becomes -2x + y - 3.
            Coefficients c = n.AsCoefficients;
            Coefficients r = new Coefficients();
            r.Constant = -c.Constant;
            foreach(Variable v in c.Variables)
                r[v] = -c[v];
            return r;
        }
        public static Node operator * (Node l, Node r) {
            Coefficient cl = l.AsCoefficient;
            Coefficient cr = r.AsCoefficient;

            // Two terms bound to variables throw, since their product is not linear; a constant on
            // either side keeps the result to a single scaled variable.
            if(!cl.IsConstant && !cr.IsConstant)
                throw new InvalidOperationException();

            // For 3 * x, cl is the constant 3 and cr wraps x with factor 1, giving Coefficient(3,
            // x); two constants leave x null and give a plain constant.
            Variable x = null;
            if     (!cl.IsConstant) x = cl.Variable;
            else if(!cr.IsConstant) x = cr.Variable;

            return new Coefficient(cl.Constant * cr.Constant, x);
        }
        public static Node operator + (Node l, Node r) {
            Coefficients cl = l.AsCoefficients;
            Coefficients cr = r.AsCoefficients;
            Coefficients c = new Coefficients();
            c.Constant = cl.Constant + cr.Constant;
            foreach(Variable v in cl.Variables)
                c[v] = cl[v] + cr[v];
            // Variables on the right whose left coefficient reads as zero were not set by the
            // first loop, so their right coefficient is copied over.
            foreach(Variable v in cr.Variables)
                if(cl[v] == 0)
                    c[v] = cr[v];
            return c;
        }
        public static Node operator - (Node l, Node r) {
            return l + -r;
        }

        //Comparisons
        public static Node operator == (Node l, Node r) {
            // The last argument is false for equality and true for >=; every other comparison is
            // rewritten into one of these two.
            return new Relation(l.AsCoefficients, r.AsCoefficients, false);
        }
        public static Node operator != (Node l, Node r) {
            return !(l == r);
        }
        public static Node operator >= (Node l, Node r) {
            return new Relation(l.AsCoefficients, r.AsCoefficients, true);
        }
        public static Node operator <= (Node l, Node r) {
            return r >= l;
        }
        public static Node operator > (Node l, Node r) {
            // Over integers l > r holds exactly when r >= l fails, so strict comparisons need no
            // relation kind of their own.
            return !(r >= l);
        }
        public static Node operator < (Node l, Node r) {
            return !(l >= r);
        }

        //Logic
        public static Node operator ! (Node n) {
            // The cast throws InvalidCastException when n is not an Expression; And and Or cast
            // their operands the same way.
            return new Not((Expression)n);
        }
        public static Node operator | (Node l, Node r) {
            return new Or(l, r);
        }
        public static Node operator & (Node l, Node r) {
            return new And(l, r);
        }

        //Other
        public override bool Equals (object o) {
            // Since == builds a Relation instead of comparing, Equals keeps reference identity.
            return base.Equals(o);
        }
        public override int GetHashCode () {
            return base.GetHashCode();
        }

        public Coefficient AsCoefficient { get {
            // A Variable becomes a coefficient of 1 on itself; any other node type throws.
            if(this is Coefficient)
                return (Coefficient)this;
            else if(this is Variable)
                return new Coefficient((Variable)this);
            else
                throw new InvalidCastException();
        } }
        public Coefficients AsCoefficients { get {
            return this is Coefficients ? (Coefficients)this : new Coefficients(AsCoefficient);
        } }

        public static implicit operator Node (int C) {
            return new Coefficient(C);
        }
    }

    public class Coefficient : Node {
        protected int ConstantValue;
        protected Variable BoundVariable;

        public Coefficient(int C, Variable V) {
            this.ConstantValue = C;
            this.BoundVariable = V;
        }
        public Coefficient(int C) : this(C, null) {}
        public Coefficient(Variable V) : this(1, V) {}

        /// <summary>
        /// The object cast skips Node's overloaded ==, which would build a Relation instead of
        /// testing for null.
        /// </summary>
        public bool IsConstant { get { return (object)BoundVariable == null; } }
        public int Constant { get { return ConstantValue; } }
        public Variable Variable { get { if(IsConstant) throw new InvalidOperationException(); return BoundVariable; } }
    }

    public class And : Binary {
        public And(Node L, Node R) : base((Expression)L, (Expression)R) {}
    }
    public class Or : Binary {
        public Or(Node L, Node R) : base((Expression)L, (Expression)R) {}
    }
}
