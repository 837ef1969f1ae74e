using System;

namespace GALDALIA.Core.Grammars.Reductions
{
    /// <summary>
    /// Delegate to a reduction.
    /// </summary>
    [Serializable]
    public delegate object Reduction(object[] a);
}
