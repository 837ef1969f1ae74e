/*
 * Supplies user-interface strings: a lookup takes the key's ToString text from the embedded
 * resources and falls back to the previously installed delegate when no entry exists.
 */
using System.Resources;
using System.Reflection;
using GALDALIA.Core;

namespace GALDALIA.C
{
	public class CUI: UI
	{
		public enum Code
		{
			c99_6_7_1_2=0,
			c99_6_7_2_1_4=1,
			c99_6_7_2_2=2,
			c99_6_7_3=3,
			c99_6_9_1_6_s1=4,
			bc_001=5,
			bc_002=6,
			bc_003=7
		}
		ResourceManager rm=new ResourceManager("BC.C.UI",typeof(CUI).Assembly);
		GetStringDelegate OldGetString;
		private string PrivateGetString(object o)
		{
			string m=rm.GetString(o.ToString());
			if(m==null)
				m=OldGetString(o);
			return m;
		}
		/// <summary>
		/// The given delegate is kept as the fallback, and GetString is replaced by the resource
		/// lookup.
		/// </summary>
		public CUI(GetStringDelegate d)
		{
			OldGetString=d;
			GetString=new GetStringDelegate(PrivateGetString);
		}
	}
}
