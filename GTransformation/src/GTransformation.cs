/*
 * Reflects over the assembly that defines AbstractNode to build a tree of node types, then emits
 * C# source for an abstract Pass base, a Walker and an AbstractRenderer, and writes that source to
 * the console. Main first fills the static table h with each type's direct subclasses. Both
 * generators then recurse from AbstractNode down that table, so h must be complete before
 * GeneratePasses runs. Types with subclasses get a method that tests "_ is Sub" and forwards to
 * the subclass's method. Leaf types get either a body that walks their node-typed fields (Walker)
 * or an abstract method (AbstractRenderer).
 */
using System;
using System.Collections;
using System.Reflection;
using System.CodeDom;
using XTensions.OOCodeDOM;
using GALDALIA.Core.ASTs;

namespace GTransformation
{
	class GTransformation
	{
		/// <summary>
		/// Maps a base type to an ArrayList of its direct subclasses, in the order GetTypes yields
		/// them; a key is present once any type is registered under it, and the generators use that
		/// to tell inner node types from leaves.
		/// </summary>
		static Hashtable h=new Hashtable();

		/// <summary>
		/// Returns the list for t, creating and storing an empty one when absent; because of that
		/// insertion, the generators call it only after h.Contains(t) has returned true.
		/// </summary>
		private static ArrayList Subclasses(Type t)
		{
			ArrayList l;
			if(h.Contains(t))
				l=(ArrayList)h[t];
			else
				h[t]=l=new ArrayList();
			return l;
		}

		/// <summary>
		/// Writes t's name indented by i tabs, then each subclass one level deeper; as it goes
		/// through Subclasses, it also stores empty lists in h for the leaves it reaches.
		/// </summary>
		static void Print(Type t,int i)
		{
			Console.WriteLine("{0}{1}",new string('\t',i),t.Name);

			foreach (Type sub in Subclasses(t))
				Print(sub,i+1);
		}

	
		/// <summary>
		/// Registration must finish before generation: run on an empty h, GeneratePasses would
		/// treat AbstractNode as a leaf and emit only field-walking code for it.
		/// </summary>
		static void Main(string[] args)
		{
			foreach(Type t in typeof(AbstractNode).Assembly.GetTypes())
			{
				Type b=t.BaseType;
				// Types deriving straight from object are not recorded, so object never becomes a
				// key.
				if(b!=typeof(object))
					Subclasses(b).Add(t);
			}

			GeneratePasses();
		}

		/// <summary>
		/// Expression for this.Context, the ArrayList field that is emitted only on the generated
		/// Walker.
		/// </summary>
		static CodeExpression Context
		{
			get
			{
				return Make.FieldReference(Make.This,"Context");
			}
		}

		/// <summary>
		/// Returns the Walker members for t and, recursively, for every subtype in h, with the
		/// subtypes' members placed before the Visit method for t itself.
		/// </summary>
		static CodeTypeMember[] GenerateWalkerTypeMembers(Type t)
		{
			ArrayList members=new ArrayList();
			ArrayList blocks=new ArrayList();
			CodeStatement s;
			
			if(h.Contains(t))
			{
				// Only the root visit keeps this stack: it pushes the node before dispatch and
				// pops it afterwards, so during any nested visit Context holds the path from the
				// outermost node to the current one.
				if(t==typeof(AbstractNode))
				{
					blocks.Add(Make.Statement(
							Make.Invoke(Context,"Add",Make.Expressions(Make.VariableReference("_")))
							));
	
					members.Add(Make.Field(typeof(ArrayList),"Context",MemberAttributes.Family));

					// The generated Execute prints the pass name, resets Context to a new list,
					// visits the elements with the caller's extra argument o, then prints a
					// completion message.
					members.Add(Make.Method("Execute",MemberAttributes.Public|MemberAttributes.Override,typeof(void),
						Make.Parameters(Make.Parameter(typeof(Elements),"_",FieldDirection.Ref),
										Make.Parameter(typeof(object),"o")),
						Make.Statements(
							Make.Statement(
								Make.Invoke(Make.TypeReference(typeof(Console)),"Write",
									Make.Expressions(
										Make.Constant("PASS: {0}... "),
										Make.FieldReference(
											Make.Invoke(Make.This,"GetType",Make.Expressions()),
											"Name")))),
							Make.AssignStatement(Context,
								Make.NewExpression(typeof(ArrayList),Make.Expressions())),
							Make.Statement(
								Make.Invoke(Make.This,"VisitElements",
									Make.Expressions(
										Make.VariableReference("_"),
										Make.VariableReference("o")))),
							Make.Statement(
								Make.Invoke(Make.TypeReference(typeof(Console)),"WriteLine",
									Make.Expressions(
										Make.Constant("Done!")))))
					 )
					);

				}

				// Innermost else, reached when _ matches none of t's subtypes; it asserts with
				// "invalid" plus t's name.
				s=Make.Statement(Make.Invoke(Make.VariableReference("System.Diagnostics.Debug"),"Assert",Make.Expressions(Make.Constant(false),Make.Constant(string.Format("invalid {0}",t.Name)))));
				foreach (Type sub in Subclasses(t))
				{
					members.AddRange(GenerateWalkerTypeMembers(sub));
					// Each subtype wraps the previous statement as its else branch, so the last
					// subtype in Subclasses(t) is tested first and the Debug.Assert(false) fallback
					// sits innermost, reached only when no subtype matches.
					s=Make.If(Make.Snippet(string.Format("_ is {0}",sub.FullName)),
						Make.Statements(
							Make.Statement(
								Make.Invoke(Make.This,string.Format("Visit{0}",sub.Name),
									Make.Expressions(Make.Cast(sub,Make.VariableReference("_")),
													 Make.VariableReference("o"))))),
						Make.Statements(s));
				}

				blocks.Add(s);

				// Pops the entry pushed above: with Count 3 it removes index 2, the node pushed by
				// this call, since the nested calls have already popped their own entries.
				if(t==typeof(AbstractNode))
					blocks.Add(Make.Statement(
						Make.Invoke(Context,"RemoveAt",Make.Expressions((Make.FieldReference(Context,"Count")-Make.Constant(1))))
						));
			}
			else
			{
				// Instance fields of any visibility are included; a field typed as a node, the root
				// type included, goes through VisitAbstractNode when set, so it gets dispatched again
				// to its runtime type.
				foreach (FieldInfo fi in t.GetFields(BindingFlags.NonPublic|
													 BindingFlags.Public|
													 BindingFlags.Instance
					))
				{
					// Fields of any other type are skipped, so a leaf without node fields gets an
					// empty Visit method.
					if(typeof(AbstractNode).IsAssignableFrom(fi.FieldType))
						blocks.Add(
							Make.If(
								Make.FieldReference(Make.VariableReference("_"),fi.Name)!=Make.Constant(null),
								Make.Statements(
									Make.Statement(
										Make.Invoke(Make.This,"VisitAbstractNode",
											Make.Expressions(Make.FieldReference(Make.VariableReference("_"),fi.Name),
												Make.VariableReference("o")
											)))),
								Make.Statements())
							);
					else if(fi.FieldType.IsArray && typeof(AbstractNode).IsAssignableFrom(fi.FieldType.GetElementType()))

						blocks.Add(
							Make.If(
								Make.FieldReference(Make.VariableReference("_"),fi.Name)!=Make.Constant(null),
								Make.Statements(
									Make.For(
										Make.Declaration(typeof(int),"i",Make.Constant(0)),
										Make.VariableReference("i")<Make.FieldReference(Make.FieldReference(Make.VariableReference("_"),fi.Name),"Length"),
										Make.AssignStatement(Make.VariableReference("i"),Make.VariableReference("i")+Make.Constant(1)),
										Make.Statements(
											Make.Statement(
												Make.Invoke(Make.This,"VisitAbstractNode",
													Make.Expressions(
														Make.FieldReference(Make.VariableReference("_"),fi.Name)[Make.VariableReference("i")],
														Make.VariableReference("o")
													))
											)
										)
									)),
								Make.Statements())
							);
				}
			}
			
			CodeStatement[] statements=new CodeStatement[blocks.Count];
			blocks.CopyTo(statements);
			// Each type gets a protected VisitX(X _, object o), which a subclass of Walker can
			// override at any level of the hierarchy.
			members.Add(
				Make.Method(
					string.Format("Visit{0}",
					t.Name),
					MemberAttributes.Family,typeof(void),
					Make.Parameters(
						Make.Parameter(t,"_"),
						Make.Parameter(typeof(object),"o")),statements));

			CodeTypeMember[] nmembers=new CodeTypeMember[members.Count];
			members.CopyTo(nmembers);
			return nmembers;
		}

		/// <summary>
		/// Inner types get a public RenderX returning string that dispatches on the runtime type,
		/// while leaves get an abstract RenderX, so a concrete renderer has to implement one method
		/// per leaf type.
		/// </summary>
		static CodeTypeMember[] GenerateRendererTypeMembers(Type t)
		{
			ArrayList members=new ArrayList();
			
			if(h.Contains(t))
			{
				// Fallback when no subtype matches: it asserts and then returns null, so an inner
				// RenderX can yield null.
				CodeStatement[] els=Make.Statements(
					Make.Statement(Make.Invoke(Make.VariableReference("System.Diagnostics.Debug"),"Assert",Make.Expressions(Make.Constant(false),Make.Constant(string.Format("invalid {0}",t.Name)))))
					,Make.Return(Make.Constant(null)));

				foreach (Type sub in Subclasses(t))
				{
					members.AddRange(GenerateRendererTypeMembers(sub));
					els=Make.Statements(
						Make.If(Make.Snippet(string.Format("_ is {0}",sub.FullName)),
							Make.Statements(
								Make.Return(Make.Invoke(Make.This,string.Format("Render{0}",sub.Name),Make.Expressions(Make.Cast(sub,Make.VariableReference("_")))))
						),
						els)
						);
				}

				members.Add(
					Make.Method(
						string.Format("Render{0}",
						t.Name),
						MemberAttributes.Public,typeof(string),
						Make.Parameters(
							Make.Parameter(t,"_")),
							els));
			}
			else
			{
				members.Add(
					Make.Method(
					string.Format("Render{0}",
					t.Name),
					MemberAttributes.Public|MemberAttributes.Abstract,typeof(string),
					Make.Parameters(
						Make.Parameter(t,"_")),Make.Statements()));
			}

			CodeTypeMember[] nmembers=new CodeTypeMember[members.Count];
			members.CopyTo(nmembers);
			return nmembers;
		}

		/// <summary>
		/// Pass declares an abstract Execute(ref Elements, object) and a final overload that
		/// forwards null as o; Walker overrides the two-argument form, while AbstractRenderer
		/// leaves it abstract.
		/// </summary>
		static void GeneratePasses()
		{
			CodeNamespace[] ns=new CodeNamespace[]
			{
				Make.Namespace("BC.Core.Passes",
					Make.Declaration("Pass",Make.TypeReference(typeof(object)),TypeAttributes.Public|TypeAttributes.Abstract,
					Make.Method("Execute",MemberAttributes.Public|MemberAttributes.Abstract,typeof(void),
						Make.Parameters(Make.Parameter(typeof(Elements),"_",FieldDirection.Ref),
										Make.Parameter(typeof(object),"o")),
						Make.Statements()),
					Make.Method("Execute",MemberAttributes.Public|MemberAttributes.Final,typeof(void),
						Make.Parameters(
							Make.Parameter(typeof(Elements),"_",FieldDirection.Ref)),
						Make.Statements(
							Make.Statement(Make.Invoke(Make.This,"Execute",Make.Expressions(Make.Snippet("ref _"),Make.Constant(null))))))
					),
					Make.Declaration("Walker",Make.TypeReference("Pass"),TypeAttributes.Public|TypeAttributes.Abstract,
						GenerateWalkerTypeMembers(typeof(AbstractNode))),
					Make.Declaration("AbstractRenderer",Make.TypeReference("Pass"),TypeAttributes.Public|TypeAttributes.Abstract,
						GenerateRendererTypeMembers(typeof(AbstractNode)))
				)
			};
			// Builds a compile unit from the namespace and writes its source text to standard
			// output.
			Console.WriteLine(Make.CompileUnit(ns).Source(Language.CCS));
		}
	}
}
