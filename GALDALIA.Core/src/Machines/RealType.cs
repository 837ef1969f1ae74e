/*
 * Keeps one real machine type per precision in a static table. Get creates the instance on first
 * request and reuses it afterwards. ASTType builds a new AST node with that precision.
 */
using System;
using System.Collections;
using GALDALIA.Core.ASTs;

namespace GALDALIA.Core.Machines
{
	/// <summary>
	/// A real type of the machine: one shared instance per precision.
	/// </summary>
	[Serializable]
	public class RealType : MachineType
	{
		protected static Hashtable types= new Hashtable();
		protected int p; public override int Precision {get{return p;}}
		protected RealType(int p) : base(typeof(GALDALIA.Core.ASTs.RealType)) {this.p= p;}
		public override AbstractPrimitiveType ASTType
		{get{
			GALDALIA.Core.ASTs.RealType t= new GALDALIA.Core.ASTs.RealType();
			t.Precision= p;
			return t;
		}}
		public static RealType Get(int precision)
		{
			if (!types.Contains(precision)) types[precision]= new RealType(precision);
			return (RealType) types[precision];
		}
		/// <summary>
		/// At precision 32 or less the value must fit within float.MaxValue; wider precisions
		/// reject only infinities, so 1e39 fails at 32 but passes at 64.
		/// </summary>
		public bool Contains(double v)
		{
			return (p <= 32) ? Math.Abs(v) <= float.MaxValue : !double.IsInfinity(v);
		}
	}
}
