/*
 * The machine's boolean type, one shared instance of precision 8; ASTType builds a new AST boolean
 * node of that precision on each read.
 */
using System;
using GALDALIA.Core.ASTs;

namespace GALDALIA.Core.Machines
{
	[Serializable]
	public class BoolType : MachineType
	{
		public static readonly BoolType TheBoolType= new BoolType();
		protected BoolType() : base(typeof(GALDALIA.Core.ASTs.BoolType)) {}
		public override int Precision {get{return 8;}}
		public override AbstractPrimitiveType ASTType
		{get{
			GALDALIA.Core.ASTs.BoolType t= new GALDALIA.Core.ASTs.BoolType();
			t.Precision= 8;
			return t;
		}}
	}
}
