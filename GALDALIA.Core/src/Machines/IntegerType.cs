using System;
using System.Collections;
using System.Globalization;
using System.Numerics;
using GALDALIA.Core.ASTs;

namespace GALDALIA.Core.Machines
{
	/// <summary>
	/// An integer type of the machine: one shared instance per precision and sign.
	/// </summary>
	[Serializable]
	public class IntegerType : MachineType
	{
		public enum SignType {SignSigned, SignUnsigned, DontKnow}
		// "precision signed" -> IntegerType, and the types by rising precision, signed first:
		protected static Hashtable types= new Hashtable();
		protected static ArrayList registered= new ArrayList();
		static IntegerType()
		{
			foreach (int p in new int[] {8, 16, 32, 64})
			{
				Get(p, true);
				Get(p, false);
			}
		}
		protected int p; public override int Precision {get{return p;}}
		protected bool s; public bool Signed {get{return s;}}
		protected IntegerType(int p, bool s) : base(typeof(GALDALIA.Core.ASTs.IntegerType))
		{
			this.p= p;
			this.s= s;
		}
		public override AbstractPrimitiveType ASTType
		{get{
			GALDALIA.Core.ASTs.IntegerType t= new GALDALIA.Core.ASTs.IntegerType();
			t.Precision= p;
			t.Signed= s;
			return t;
		}}
		// DontKnow gives the signed type.
		public static IntegerType Get(int precision, SignType sign)
		{
			return Get(precision, sign != SignType.SignUnsigned);
		}
		public static IntegerType Get(int precision, bool signed)
		{
			string key= precision + " " + signed;
			if (!types.Contains(key))
			{
				IntegerType t= new IntegerType(precision, signed);
				types[key]= t;
				int i= 0;
				while (i < registered.Count && ((IntegerType) registered[i]).p <= precision) i++;
				registered.Insert(i, t);
			}
			return (IntegerType) types[key];
		}
		/// <summary>
		/// The smallest registered type of that sign that holds the value of the decimal, octal
		/// ("0" first) or hexadecimal ("0x" first) digits; DontKnow tries signed first at each
		/// precision. Null where none holds it.
		/// </summary>
		public static IntegerType Get(string digits, SignType sign)
		{
			BigInteger v= 0;
			if (digits.StartsWith("0x") || digits.StartsWith("0X"))
				v= BigInteger.Parse("0" + digits.Substring(2), NumberStyles.HexNumber);
			else if (digits.StartsWith("0"))
				foreach (char c in digits) v= v * 8 + (c - '0');
			else
				v= BigInteger.Parse(digits);
			foreach (IntegerType t in registered)
				if ((t.s ? sign != SignType.SignUnsigned : sign != SignType.SignSigned)
					&& v <= BigInteger.Pow(2, t.s ? t.p - 1 : t.p) - 1)
					return t;
			return null;
		}
	}
}
