/*
 * Declares the native entry points in omegaLIB.dll that Relation calls through P/Invoke.
 * Relations, formula nodes, constraints, conjuncts and variables all cross the boundary as plain
 * int handles, and names cross as strings marshaled by the runtime. Relation's constructors create
 * a relation, name and fetch its variables, and add an and node. Build then grows formulas and
 * constraints beneath that node, and the remaining calls combine, simplify, print or finalize
 * existing handles.
 */
using System;
using System.Runtime.InteropServices;

namespace Omega
{
	internal class DllInterface
	{
	/// <summary>
	/// Union, intersection and composition each take two relation handles and return an int that
	/// Relation wraps as a new relation.
	/// </summary>
	[DllImport("omegaLIB.dll", EntryPoint = "Relation_Union")]
	unsafe internal static extern int Relation_Union(int h1, int h2);
	
	[DllImport("omegaLIB.dll", EntryPoint = "Relation_Intersection")]
	unsafe internal static extern int Relation_Intersection(int h1, int h2);

	[DllImport("omegaLIB.dll", EntryPoint = "Relation_Composition")]
	unsafe internal static extern int Relation_Composition(int h1, int h2);

	/// <summary>
	/// Returns a pointer to an int block whose first element is the conjunct count, followed by
	/// that many conjunct handles. Relation.Conjuncts copies the block into a managed array.
	/// </summary>
	[DllImport("omegaLIB.dll", EntryPoint = "Relation_GetConjuncts")]
	unsafe internal static extern int *Relation_GetConjuncts(int h);

	/// <summary>
	/// Takes a conjunct handle and a variable handle; Relation.GetVariableBounds calls the lower
	/// bound query and then the upper bound query.
	/// </summary>
	[DllImport("omegaLIB.dll", EntryPoint = "Conjunct_QueryVariableLowerBound")]
	unsafe internal static extern int Conjunct_QueryVariableLowerBound (int h, int v);

	[DllImport("omegaLIB.dll", EntryPoint = "Conjunct_QueryVariableUpperBound")]
	unsafe internal static extern int Conjunct_QueryVariableUpperBound (int h, int v);

	/// <summary>
	/// Maps a variable handle to this relation's local variable handle; Build uses it for variables
	/// flagged Global.
	/// </summary>
	[DllImport("omegaLIB.dll", EntryPoint = "Relation_GetLocal")]
	unsafe internal static extern int Relation_GetLocal(int h, int v);
	
	/// <summary>
	/// Create1 makes a relation with s set variables, and Create2 makes one with i input and o
	/// output variables.
	/// </summary>
	[DllImport("omegaLIB.dll", EntryPoint = "Relation_Create1")]
	unsafe internal static extern int Relation_Create1(int s);

	[DllImport("omegaLIB.dll", EntryPoint = "Relation_Create2")]
	unsafe internal static extern int Relation_Create2(int i, int o);

	[DllImport("omegaLIB.dll", EntryPoint = "Relation_Delete")]
	unsafe internal static extern void Relation_Delete(int h);

	[DllImport("omegaLIB.dll", EntryPoint = "Relation_Print")]
	unsafe internal static extern void Relation_Print(int h);

	[DllImport("omegaLIB.dll", EntryPoint = "Relation_Finalize")]
	unsafe internal static extern void Relation_Finalize(int h);

	/// <summary>
	/// Relation.Simplify passes 2 and 4 as the two extra arguments.
	/// </summary>
	[DllImport("omegaLIB.dll", EntryPoint = "Relation_Simplify")]
	unsafe internal static extern void Relation_Simplify(int h, int p1, int p2);

	/// <summary>
	/// Variable positions in the naming and getter calls are 1-based, since Relation's loops pass
	/// the array index plus one.
	/// </summary>
	[DllImport("omegaLIB.dll", EntryPoint = "Relation_NameInputVariable")]
	unsafe internal static extern void Relation_NameInputVariable(int h, int i, String n);

	[DllImport("omegaLIB.dll", EntryPoint = "Relation_NameOutputVariable")]
	unsafe internal static extern void Relation_NameOutputVariable(int h, int i, String n);

	[DllImport("omegaLIB.dll", EntryPoint = "Relation_NameSetVariable")]
	unsafe internal static extern void Relation_NameSetVariable(int h, int i, String n);

	[DllImport("omegaLIB.dll", EntryPoint = "Relation_GetInputVariable")]
	unsafe internal static extern int Relation_GetInputVariable(int h, int i);

	[DllImport("omegaLIB.dll", EntryPoint = "Relation_GetOutputVariable")]
	unsafe internal static extern int Relation_GetOutputVariable(int h, int i);

	[DllImport("omegaLIB.dll", EntryPoint = "Relation_GetSetVariable")]
	unsafe internal static extern int Relation_GetSetVariable(int h, int i);

	/// <summary>
	/// These count getters answer index 0 of VariableTuple's delegate.
	/// </summary>
	[DllImport("omegaLIB.dll", EntryPoint = "Relation_GetInputCount")]
	unsafe internal static extern int Relation_GetInputCount(int h);

	[DllImport("omegaLIB.dll", EntryPoint = "Relation_GetOutputCount")]
	unsafe internal static extern int Relation_GetOutputCount(int h);

	[DllImport("omegaLIB.dll", EntryPoint = "Relation_GetSetCount")]
	unsafe internal static extern int Relation_GetSetCount(int h);

	/// <summary>
	/// Each Add call takes a parent handle and returns the new child's handle, which Build passes
	/// down as the next parent.
	/// </summary>
	[DllImport("omegaLIB.dll", EntryPoint = "Relation_AddAnd")]
	unsafe internal static extern int Relation_AddAnd(int h);

	[DllImport("omegaLIB.dll", EntryPoint = "Formula_AddAnd")]
	unsafe internal static extern int Formula_AddAnd(int h);

	[DllImport("omegaLIB.dll", EntryPoint = "Formula_AddOr")]
	unsafe internal static extern int Formula_AddOr(int h);

	[DllImport("omegaLIB.dll", EntryPoint = "Formula_AddNot")]
	unsafe internal static extern int Formula_AddNot(int h);

	/// <summary>
	/// Adds a constraint under an and node. Build fills it with the Constraint_Update calls and
	/// then releases it with Constraint_DeleteHandle.
	/// </summary>
	[DllImport("omegaLIB.dll", EntryPoint = "FAnd_AddEQ")]
	unsafe internal static extern int FAnd_AddEQ(int h);

	[DllImport("omegaLIB.dll", EntryPoint = "FAnd_AddGEQ")]
	unsafe internal static extern int FAnd_AddGEQ(int h);

	[DllImport("omegaLIB.dll", EntryPoint = "Constraint_DeleteHandle")]
	unsafe internal static extern void Constraint_DeleteHandle(int h);

	[DllImport("omegaLIB.dll", EntryPoint = "Constraint_UpdateCoefficient")]
	unsafe internal static extern void Constraint_UpdateCoefficient(int h, int v, int c);

	[DllImport("omegaLIB.dll", EntryPoint = "Constraint_UpdateConstant")]
	unsafe internal static extern void Constraint_UpdateConstant(int h, int c);

	/// <summary>
	/// The returned name is marshaled to a managed String.
	/// </summary>
	[DllImport("omegaLIB.dll", EntryPoint = "Variable_GetName")]
	unsafe internal static extern String Variable_GetName(int h);

	/// <summary>
	/// Global_Create takes a name and returns a handle; Global_Delete takes such a handle.
	/// </summary>
	[DllImport("omegaLIB.dll", EntryPoint = "Global_Create")]
	unsafe internal static extern int Global_Create(String n);

	[DllImport("omegaLIB.dll", EntryPoint = "Global_Delete")]
	unsafe internal static extern void Global_Delete(int h);	

	}
}
