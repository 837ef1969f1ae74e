/*
 * Holds one of five logical or comparison operator kinds in O.
 */
using System;

namespace Omega.AST
{
	public class Operator
	{
		public enum Type{ And, Or, Not, EqualsTo, GreaterThanOrEqualsTo };
		
		protected Type O;

		public Operator(Type O)
		{
			this.O=O;
		}
	}
}
