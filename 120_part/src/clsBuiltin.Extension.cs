/*
 * Exposes one fixed UTC timestamp, set once from a raw tick count when the class initializes.
 */
using System;
using System.Runtime.CompilerServices;

internal static class Builtin
{
    public static readonly DateTime ReferenceDate;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static Builtin()
    {
        // Ticks count 100-nanosecond intervals from midnight, January 1 of year 1.
        ReferenceDate = new DateTime(638029957369897622L, DateTimeKind.Utc);
    }
}
