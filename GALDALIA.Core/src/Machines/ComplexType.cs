/*
 * Keeps one complex machine type per precision in a static table. Get creates the instance on
 * first request and returns the same one afterwards. ASTType builds a new AST node with that
 * precision on every read.
 */
using System;
using System.Collections;
using GALDALIA.Core.ASTs;

namespace GALDALIA.Core.Machines
{
	/// <summary>
	/// A complex type of the machine: one shared instance per precision.
	/// </summary>
	[Serializable]
	public class ComplexType : MachineType
	{
		protected static Hashtable types= new Hashtable();
		protected int p; public override int Precision {get{return p;}}
		protected ComplexType(int p) : base(typeof(GALDALIA.Core.ASTs.ComplexType)) {this.p= p;}
		public override AbstractPrimitiveType ASTType
		{get{
			GALDALIA.Core.ASTs.ComplexType t= new GALDALIA.Core.ASTs.ComplexType();
			t.Precision= p;
			return t;
		}}
		public static ComplexType Get(int precision)
		{
			if (!types.Contains(precision)) types[precision]= new ComplexType(precision);
			return (ComplexType) types[precision];
		}
	}
}
