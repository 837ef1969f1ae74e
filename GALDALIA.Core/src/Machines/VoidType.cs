/*
 * The machine's void type, one shared instance of precision 0; ASTType returns a new AST void node
 * of precision 0 on each read.
 */
using System;
using GALDALIA.Core.ASTs;

namespace GALDALIA.Core.Machines
{
	[Serializable]
	public class VoidType : MachineType
	{
		public static readonly VoidType TheVoidType= new VoidType();
		protected VoidType() : base(typeof(GALDALIA.Core.ASTs.VoidType)) {}
		public override int Precision {get{return 0;}}
		public override AbstractPrimitiveType ASTType
		{get{
			GALDALIA.Core.ASTs.VoidType t= new GALDALIA.Core.ASTs.VoidType();
			t.Precision= 0;
			return t;
		}}
	}
}
