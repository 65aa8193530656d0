/*
 * Holds a fixed UTC build timestamp as a static value.
 */
using System;

#pragma warning disable IDE1006 // disable naming style error

static class Builtin
{
    /// <summary>
    /// Built from a raw tick count, so it never varies.
    /// </summary>
    public static readonly DateTime 
        BuildTimestamp = 
            new DateTime(637896173502252666, DateTimeKind.Utc);
}
