/*
 * Keeps one imaginary machine type per precision in a static table. Get creates the instance on
 * first request and then keeps returning that same instance. ASTType builds a new AST node with
 * that precision on every read.
 */
using System;
using System.Collections;
using GALDALIA.Core.ASTs;

namespace GALDALIA.Core.Machines
{
	/// <summary>
	/// A imaginary type of the machine: one shared instance per precision.
	/// </summary>
	[Serializable]
	public class ImaginaryType : MachineType
	{
		protected static Hashtable types= new Hashtable();
		protected int p; public override int Precision {get{return p;}}
		protected ImaginaryType(int p) : base(typeof(GALDALIA.Core.ASTs.ImaginaryType)) {this.p= p;}
		public override AbstractPrimitiveType ASTType
		{get{
			GALDALIA.Core.ASTs.ImaginaryType t= new GALDALIA.Core.ASTs.ImaginaryType();
			t.Precision= p;
			return t;
		}}
		public static ImaginaryType Get(int precision)
		{
			if (!types.Contains(precision)) types[precision]= new ImaginaryType(precision);
			return (ImaginaryType) types[precision];
		}
	}
}
