/*
 * Runs GTransformation and checks the C# it prints: the Pass, Walker and AbstractRenderer class
 * declarations in the generated namespace, the Walker's null-checking visit methods, and the
 * renderer's dispatch by cast.
 */
using Xunit;

namespace Tests
{
	public class GTransformationTests
	{
		[Fact]
		public void GTransformationPrintsThePassWalkerAndRendererClasses()
		{
			var r = Program.Run("GTransformation.dll", "");
			Assert.Equal(0, r.code);
			string unit = r.output.Replace("\r", "");
			Assert.Contains("namespace BC.Core.Passes {", unit);
			Assert.Contains("public abstract class Pass : object {", unit);
			Assert.Contains("public abstract void Execute(ref GALDALIA.Core.ASTs.Elements _, object o);", unit);
			Assert.Contains("public abstract class Walker : Pass {", unit);
			Assert.Contains("public abstract class AbstractRenderer : Pass {", unit);
			// Each operand is visited only if it is not null. The text includes the generator's
			// four-space indentation, so the exact layout matters.
			Assert.Contains(
				"protected virtual void VisitBinaryExpression(GALDALIA.Core.ASTs.BinaryExpression _, object o) {\n" +
				"            if ((_.LeftOperand != null)) {\n" +
				"                this.VisitAbstractNode(_.LeftOperand, o);\n" +
				"            }\n" +
				"            if ((_.RightOperand != null)) {\n" +
				"                this.VisitAbstractNode(_.RightOperand, o);\n", unit);
			// Cutting from RenderAbstractNode makes the next check apply within that method. If
			// the method were missing, IndexOf would give -1 and Substring would throw.
			string render = unit.Substring(unit.IndexOf("public virtual string RenderAbstractNode("));
			Assert.Contains("if (_ is GALDALIA.Core.ASTs.AbstractStatement) {\n" +
				"                return this.RenderAbstractStatement(((GALDALIA.Core.ASTs.AbstractStatement)(_)));", render);
			Assert.Contains("public abstract string RenderBinaryExpression(GALDALIA.Core.ASTs.BinaryExpression _);", unit);
		}
	}
}
