using GALDALIA.Core.ASTs;

namespace GALDALIA.Core.Passes {
  /// <summary>
  /// A renderer that groups a subexpression where its parent binds more tightly; the language's
  /// renderer says when and how.
  /// </summary>
  public abstract class Renderer : AbstractRenderer {
    /// <summary>
    /// The side of its parent on which a subexpression stands.
    /// </summary>
    public enum Direction { Left, Right }

    protected abstract bool OperationNeedsGrouping(AbstractExpression e, AbstractNode p, Direction d);
    protected abstract string Group(string s);

    public string RenderAbstractExpression(AbstractExpression e, AbstractNode p) {
      return RenderAbstractExpression(e, p, Direction.Left);
    }
    public string RenderAbstractExpression(AbstractExpression e, AbstractNode p, Direction d) {
      string s = RenderAbstractExpression(e);
      return OperationNeedsGrouping(e, p, d) ? Group(s) : s;
    }
  }
}
