/*
 * Holds empty members, each marked NoInlining so the JIT keeps every call to them as a real call.
 */
namespace Support
{
  internal class Holder
  {
    private static bool initialized;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void DoNothing()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public Holder()
    {
    }

    /// <summary>
    /// An explicit static constructor makes the type initialize on first static member access, such
    /// as DoNothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static Holder()
    {
    }
  }
}
