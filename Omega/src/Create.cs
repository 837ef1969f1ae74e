/*
 * Tuple returns its arguments unchanged, so Tuple("x","y") gives {"x","y"}.
 */
using System;
using Omega;

namespace Omega
{
	public class Create
	{
		public static string [] Tuple(params string [] s)
		{ return s; }
	}
	
}
