using System;

namespace GALDALIA.Core.Grammars.Reductions
{
	/// <summary>
	/// Calls a reduction with its arguments picked from the parsed ones: slot j gets a[x[j]], or
	/// null where x[j] is -1.
	/// </summary>
	[Serializable]
	public class Translation
	{
		protected Reduction r;
		protected int[] x;
		public Translation(Reduction r, int[] x)
		{
			this.r= r;
			this.x= x;
		}
		public object Execute(object[] a)
		{
			object[] b= new object[x.Length];
			for (int j= 0; j < x.Length; j++)
				b[j]= (x[j] == -1) ? null : a[x[j]];
			return r(b);
		}
	}
}
