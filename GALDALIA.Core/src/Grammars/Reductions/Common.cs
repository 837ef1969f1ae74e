using System;
using System.Collections;

namespace GALDALIA.Core.Grammars.Reductions
{
	/// <summary>
	/// Reductions and conversions shared by the grammars. Lists are ArrayLists.
	/// </summary>
	public class Common
	{
		public static object RShortCut(object[] a) {return a[0];}
		public static object RCreateList(object[] a)
		{
			ArrayList l= new ArrayList();
			l.Add(a[0]);
			return l;
		}
		public static object RAddToList(object[] a)
		{
			ArrayList l= (ArrayList) a[0];
			l.Add(a[1]);
			return l;
		}
		public static object RMergeLists(object[] a)
		{
			ArrayList l= (ArrayList) a[0];
			l.AddRange((ArrayList) a[1]);
			return l;
		}
		// A null list (an omitted optional part) is an empty one:
		public static ArrayList ObjectToList(object o)
		{
			return (o == null) ? new ArrayList() : (ArrayList) o;
		}
		public static Array ObjectToArray(object o, Type t)
		{
			return ListToArray(ObjectToList(o), t);
		}
		public static Array ListToArray(ArrayList l, Type t)
		{
			return l.ToArray(t);
		}
	}
}
