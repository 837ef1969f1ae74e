/*
 * Base of expression nodes; TRUE compares zero with itself, FALSE negates TRUE.
 */
namespace Omega.AST
{
	public class Expression : Node
	{
		protected static Coefficient ZERO = new Coefficient(0);
		public static Node TRUE = (ZERO==ZERO);
		public static Node FALSE = ! TRUE;
	}
}
