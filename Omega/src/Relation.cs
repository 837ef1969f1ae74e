/*
 * Wraps a native relation handle and turns an AST formula into native formula nodes. The
 * constructors create a set or an input/output relation, name each Variable that has a name, and
 * bind each Variable to its native handle through Initialize. They then call Build under a new
 * top-level and node. Build walks the AST recursively, passing each new native node handle down as
 * the parent. The operators and the indexer wrap the handles returned by native union,
 * intersection and composition, and VariableTuple gives 1-based views over set, input or output
 * variables.
 */
using System;
using Omega.AST;

namespace Omega
{
	public class Relation
	{
		/// <summary>
		/// Native relation handle, which every member passes to DllInterface.
		/// </summary>
		protected int h;
		/// <summary>
		/// Wraps an existing handle; the operators and the indexer use it for the native results.
		/// </summary>
		protected Relation (int h) { this.h=h; }
		public Relation (Variable[] s, Node b) 
			{ 
				h=DllInterface.Relation_Create1(s.Length); 
				for (int i=0; i<s.Length; i++)
				{
					// Native positions start at 1, so array slot i maps to position i+1.
					if (s[i].Name!=null) DllInterface.Relation_NameSetVariable(h, i+1, s[i].Name);
					s[i].Initialize(DllInterface.Relation_GetSetVariable(h,i+1));
				}					
				Build (DllInterface.Relation_AddAnd(h),(Expression) b); 
			}
		public Relation (Variable[] i, Variable[] o, Node b) 
			{
				h=DllInterface.Relation_Create2(i.Length,o.Length); 
				for (int k=0; k<i.Length; k++)
				{
					if (i[k].Name!=null) DllInterface.Relation_NameInputVariable(h, k+1, i[k].Name);
					i[k].Initialize(DllInterface.Relation_GetInputVariable(h,k+1));
				}					
				for (int j=0; j<o.Length; j++) 
				{
					if (o[j].Name!=null) DllInterface.Relation_NameOutputVariable(h, j+1, o[j].Name);
					o[j].Initialize(DllInterface.Relation_GetOutputVariable(h,j+1));
				}					
				Build (DllInterface.Relation_AddAnd(h),(Expression) b); 
			}

		public VariableTuple Tuple
		{
			// Each access builds a new tuple, and its counts and variables are queried from native
			// code on every call.
			get { return new VariableTuple(new VariableTuple.GetVariableDelegate(GetSetVariable)); }
		}
		
		public VariableTuple Input
		{
			get { return new VariableTuple(new VariableTuple.GetVariableDelegate(GetInputVariable)); }
		}
		
		public VariableTuple Output
		{
			get { return new VariableTuple(new VariableTuple.GetVariableDelegate(GetOutputVariable)); }
		}


		/// <summary>
		/// Index 0 is reserved for the count, so a single delegate serves both Count and the
		/// indexer.
		/// </summary>
		protected int GetSetVariable(int i)
		{ if (i==0) return DllInterface.Relation_GetSetCount(h); else return DllInterface.Relation_GetSetVariable(h,i); }
		protected int GetInputVariable(int i)
		{ if (i==0) return DllInterface.Relation_GetInputCount(h); else return DllInterface.Relation_GetInputVariable(h,i); }
		protected int GetOutputVariable(int i)
		{ if (i==0) return DllInterface.Relation_GetOutputCount(h); else return DllInterface.Relation_GetOutputVariable(h,i); }
		

		/// <summary>
		/// Parameter h is the parent native node and shadows the field; GetLocal still uses the
		/// relation's own field handle.
		/// </summary>
		protected void Build(int h, Node n)
		{
			if (n is And)
			{
				And n2=(And) n;
				// Each operand gets its own and node under h, and each is built recursively
				// beneath it.
				Build(DllInterface.Formula_AddAnd(h),n2.Left);
				Build(DllInterface.Formula_AddAnd(h),n2.Right);
			}
			else if (n is Or)
			{
				Or n2=(Or) n;
				// The or node comes first, then one and child per operand to hold that branch.
				int tmph=DllInterface.Formula_AddOr(h);	
				Build(DllInterface.Formula_AddAnd(tmph),n2.Left);
				Build(DllInterface.Formula_AddAnd(tmph),n2.Right);
			}
			else if (n is Not)
				Build(DllInterface.Formula_AddAnd(DllInterface.Formula_AddNot(h)),((Not) n).Expression);
			else if (n is Omega.AST.Relation) 
			{
				Omega.AST.Relation n2=(Omega.AST.Relation) n;
				int tmph = n2.IsGEQ? 
					DllInterface.FAnd_AddGEQ(h):
					DllInterface.FAnd_AddEQ(h);

				// The constraint is filled from the node's L-R coefficients, and its handle is
				// released once filled.
				Build(tmph,n2.Coefficients);
				DllInterface.Constraint_DeleteHandle(tmph);
			}
			else if (n is Coefficients ) 
			{
				Coefficients n2= (Coefficients) n;
				DllInterface.Constraint_UpdateConstant(h,n2.Constant);
				foreach (Variable v in n2.Variables)
				{
					// A Global variable is swapped for this relation's local counterpart before
					// its coefficient is written.
					Variable loc = v.Global? GetLocal(v):v;
					DllInterface.Constraint_UpdateCoefficient(h,(int)loc,n2[v]);
				}
			}
			else throw new ArgumentException();
		}	
		
		public void Print() { DllInterface.Relation_Print(h); }
		public void Finalize() { DllInterface.Relation_Finalize(h); }
		public void Simplify() { DllInterface.Relation_Simplify(h,2,4); }
		
		/// <summary>
		/// The * operator is intersection, the + operator is union, and the indexer composes this
		/// relation with r.
		/// </summary>
		public static Relation operator * (Relation r1, Relation r2)
		{ return new Relation(DllInterface.Relation_Intersection(r1.h,r2.h)); }
		
		public static Relation operator + (Relation r1, Relation r2)
		{ return new Relation(DllInterface.Relation_Union(r1.h,r2.h)); }
		
		public Relation this[Relation r]
		{ get { return new Relation(DllInterface.Relation_Composition(h,r.h)); } }

		public unsafe int [] Conjuncts
		{
			get {
				// The block holds the count in p[0] and the handles after it, so a block of {2, 7,
				// 9} yields {7, 9}.
				int *p = DllInterface.Relation_GetConjuncts(h);
				int l = p[0];
				int [] rp = new int[l];
				for (int i=0; i<p[0]; i++)
				{
					rp[i]=p[i+1];	
				}
				return rp;
			}
		}

		public Variable GetLocal(Variable v)
		{ return new Variable(DllInterface.Relation_GetLocal(h,(int)v)); }

		/// <summary>
		/// Parameter c is a conjunct handle, such as one taken from Conjuncts.
		/// </summary>
		public static void GetVariableBounds(int c, Variable v, out int lb, out int ub)
		{
			lb = DllInterface.Conjunct_QueryVariableLowerBound (c,(int)v);
			ub = DllInterface.Conjunct_QueryVariableUpperBound (c,(int)v);
		}





	}

	
	
	/// <summary>
	/// A 1-based view over one kind of relation variable, backed by a delegate that returns the
	/// count for index 0 and a variable handle for any other index.
	/// </summary>
	public class VariableTuple
	{
		public delegate int GetVariableDelegate(int index);

		protected GetVariableDelegate d;

		public VariableTuple(GetVariableDelegate d)
		{ this.d=d; }

		/// <summary>
		/// Calls the delegate with 0, so every read goes to native code.
		/// </summary>
		public int Count{ get { return d(0); } }
		
		public Variable this[int i]
		{ 
			get
			{
				// Valid indices run from 1 through Count, so with Count 3 an index of 0 or 4
				// throws.
				if (i<1 || i>Count) throw new ArgumentOutOfRangeException();
				return new Variable(d(i));
			}
		}

		/// <summary>
		/// Returns its argument array as-is, as a shorthand for building Variable arrays.
		/// </summary>
		public static Variable [] Create (params Variable [] x) {return x; }
		
	}
		
	
}
