/*
 * Holds a class whose Initialize method and both constructors have empty bodies and are marked
 * NoInlining, so each stays a real call instead of being inlined.
 */
namespace RuntimeSupport
{
    class StartupHelper
    {
        private static bool initialized;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void Initialize() {}[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public StartupHelper(){}[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
static StartupHelper(){}
}
}
