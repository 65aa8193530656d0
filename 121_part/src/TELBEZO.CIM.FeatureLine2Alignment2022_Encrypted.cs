/*
 * Exposes one read-only UTC timestamp, set once from a fixed tick count before first use.
 */
using System;
using System.Runtime.CompilerServices;

internal static class Builtin
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	static Builtin()
	{
		ReferenceTimeUtc = new DateTime(638029957701983389L, DateTimeKind.Utc);
	}

	public static readonly DateTime ReferenceTimeUtc;
}
