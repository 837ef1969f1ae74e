/*
 * Linear-term node holding an integer constant plus a table of integer coefficients keyed by
 * Variable, where absent variables read as zero. Relation.Build reads it to fill a native
 * constraint.
 */
using System;
using System.Collections;

namespace Omega.AST
{
	public class Coefficients : Node
	{
		protected int C;
		protected Hashtable H;

		public Coefficients()
		{
			C=0;
			H=new Hashtable();
		}
		
		public Coefficients(Coefficient c): this()
		{	
			if (c.IsConstant) C = c.Constant;
			else H[c.Variable]=c.Constant;
		}

		public int Constant
		{
			get { return C; }
			set { C = value; }
		}

		public int this[Variable v]
		{
			get
			{	if (H.Contains(v)) return (int) H[v];
				else return 0;
			}
			set 
			{
				H[v]=value;
			}
		}

		public ICollection Variables
		{
			get { return H.Keys; }
		}

	}	// Coefficients
}
