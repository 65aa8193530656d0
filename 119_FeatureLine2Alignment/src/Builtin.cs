/*
 * Holds one fixed UTC date-time, set once before the class is first used.
 */
using System;
using System.Runtime.CompilerServices;

internal static class Builtin
{
    public static readonly DateTime BuildTimestampUtc;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static Builtin()
    {
        // The tick count is in 100-nanosecond units since DateTime.MinValue.
        BuildTimestampUtc = new DateTime(638029957203178051L, DateTimeKind.Utc);
    }
}
