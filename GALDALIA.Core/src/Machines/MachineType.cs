/*
 * Abstract base that wraps a runtime Type and takes its Name from it, while subclasses supply the
 * matching AST primitive type and a precision.
 */
using System;
using GALDALIA.Core.ASTs;

namespace GALDALIA.Core.Machines
{
	[Serializable]
	public abstract class MachineType
	{
		protected Type t; public Type Type {get{return t;}}
		public string Name {get{return t.Name;}}
		public MachineType(Type t) {this.t= t;}
		public abstract AbstractPrimitiveType ASTType {get;}
		public abstract int Precision {get;}
	}
}
