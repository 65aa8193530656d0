/*
 * Exposes one UTC timestamp, BuildTime, which the static constructor sets once from a fixed tick
 * count.
 */
using System;
using System.Runtime.CompilerServices;

internal static class Builtin
{
    public static readonly DateTime BuildTime;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static Builtin()
    {
        BuildTime = new DateTime(637896175198677454L, DateTimeKind.Utc);
    }
}
