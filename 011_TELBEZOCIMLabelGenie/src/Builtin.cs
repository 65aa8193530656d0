/*
 * Holds a fixed UTC timestamp, set once by the static constructor.
 */
using System;

internal static class Builtin {
    public static readonly DateTime Timestamp;

    static Builtin()
    {
        Timestamp = new DateTime(637901316071576946L, DateTimeKind.Utc);
    }
}
