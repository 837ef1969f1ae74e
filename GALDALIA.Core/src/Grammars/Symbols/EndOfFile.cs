using System;

namespace GALDALIA.Core.Grammars.Symbols
{
	/// <summary>
	/// The end of the input, the token the parser reads past the last one.
	/// </summary>
	[Serializable]
	public class EndOfFile : Terminal
	{
		public EndOfFile() : base("$") {}
	}
}
