/*
 * A class whose static constructor, instance constructor and Initialize method all have empty
 * bodies, each marked NoInlining so every call stays a separate call.
 */
namespace ProtectionRuntime
{
  using System.Runtime.CompilerServices;

  class ProtectionInitializer
  {
    static bool initialized;
    [MethodImplAttribute(MethodImplOptions.NoInlining)] internal static void Initialize()
    {
    }
    [MethodImplAttribute(MethodImplOptions.NoInlining)] public ProtectionInitializer()
    {
    }
    [MethodImplAttribute(MethodImplOptions.NoInlining)] static ProtectionInitializer()
    {
    }
  }
}
