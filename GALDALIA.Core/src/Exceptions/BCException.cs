using System;

namespace GALDALIA.Core.Exceptions
{
	/// <summary>
	/// An error in the processed input; its message is the localized text of its code, formatted
	/// with the arguments.
	/// </summary>
	public class BCException : Exception
	{
		protected ExceptionType t; public ExceptionType Type {get{return t;}}
		public BCException() {}
		public BCException(ExceptionType t, object code, params object[] args)
			: base(String.Format(Global.GetString(code), args))
		{
			this.t= t;
		}
	}
}
