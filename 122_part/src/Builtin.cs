/*
 * Exposes a constant UTC timestamp that the static constructor assigns once.
 */
using System;

internal static class Builtin
{
    public static readonly DateTime StartedAtUtc;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static Builtin()
    {
        Stubs.EmptyStubHolder.DoNothing();

        // Kind Utc keeps later conversions from treating these ticks as local time.
        StartedAtUtc = new DateTime(638029958101796885L, DateTimeKind.Utc);
    }
}
