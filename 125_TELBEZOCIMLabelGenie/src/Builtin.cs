/*
 * Exposes one fixed UTC DateTime built from a constant tick count.
 */
using System;

internal static class Builtin
{
	public static readonly DateTime BuildTimestamp = new DateTime(638590938773239404L, DateTimeKind.Utc);
}
