/*
 * Represents a solver variable that is either bound to an integer handle from DllInterface or,
 * until bound, known only by its declared name; globals get a handle at once from Global_Create,
 * while locals wait for Initialize.
 */
using System;
using Omega.AST;

namespace Omega {
    public class Variable : Node {
        protected int Handle;
        protected string DeclaredName;
        protected bool IsGlobal;

        public static Variable CreateGlobal(string n) {
            return new Variable(n, true);
        }

        public Variable(int h) {
            IsGlobal = false;
            Initialize(h);
        }
        public Variable(string n, bool g) {
            if((this.IsGlobal = g))
                Initialize(DllInterface.Global_Create(n));
            else {
                Handle = 0;
                this.DeclaredName = n;
            }
        }
        public Variable(string n) : this(n, false) {}
        public Variable() : this(null) {}

        /// <summary>
        /// Binding clears the declared name, so afterwards Name and Equals go through the handle;
        /// binding twice throws.
        /// </summary>
        public void Initialize(int h) {
            if(Initialized) throw new InvalidOperationException();
            this.Handle = h;
            this.DeclaredName = null;
        }

        /// <summary>
        /// A handle of 0 counts as unbound, so Variable(0) stays uninitialized.
        /// </summary>
        public bool Initialized { get { return Handle != 0 && DeclaredName == null; } }
        public bool Global { get { return IsGlobal; } }

        public static explicit operator int (Variable v) {
            if(!v.Initialized) throw new InvalidOperationException();
            return v.Handle;
        }

        public override bool Equals (object o) {
            if(o is Variable) {
                Variable v = (Variable)o;
                // Two unbound variables match by name, so two new Variable("x") are equal; when
                // either is bound the handles decide, and an unbound handle is 0.
                if(!Initialized && !v.Initialized)
                    return DeclaredName == v.DeclaredName;
                return Handle == v.Handle;
            }
            return false;
        }
        public override int GetHashCode () {
            return base.GetHashCode();
        }

        public string Name { get {
            if(Initialized) return DllInterface.Variable_GetName(Handle);
            return DeclaredName;
        } }
    }
}
