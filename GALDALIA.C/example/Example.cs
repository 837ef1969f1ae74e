using System;
using GALDALIA.C;
using GALDALIA.Core;
using GALDALIA.Core.ASTs;
using GALDALIA.Core.Exceptions;

/// <summary>
/// Parses the C file args[0] and writes it back as C to args[1].
/// </summary>
class Example
{
	static void Main(string[] args)
	{
		Global.GetString = new CUI(Global.GetString).GetString;
		try
		{
			Elements e = null;
			new CParser(false).Execute(ref e, args[0]);
			new CRenderer(args[1]).Execute(ref e);
		}
		catch (BCException exception)
		{
			Console.WriteLine(exception.Message);
		}
	}
}
