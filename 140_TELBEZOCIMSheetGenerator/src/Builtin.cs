using System;

internal static class Builtin
{
    public static readonly DateTime BuildTime;

    static Builtin()
    {
        // The value is a tick count, so the build time is fixed at compile and carries no local
        // offset.
        BuildTime = new DateTime(637896185219989694L, DateTimeKind.Utc);
    }
}
