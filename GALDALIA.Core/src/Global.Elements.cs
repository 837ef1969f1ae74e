using System;

namespace GALDALIA.Core
{
    public partial class Global
    {
        /// <summary>
        /// Steps i to the next element of a, dimension 0 first; false past the last element.
        /// </summary>
        public static bool NextElement(Array a, ref int[] i)
        {
            if (a.Length == 0)
                return false;
            for (int d = 0; d < a.Rank; d++)
            {
                if (++i[d] <= a.GetUpperBound(d))
                    return true;
                i[d] = a.GetLowerBound(d);
            }
            return false;
        }
    }
}
