/*
 * Declares an internal class whose static Initialize method, instance constructor and static
 * constructor all have empty bodies and are marked NoInlining, so each call stays a real call.
 */
namespace RuntimeSupport
{
    internal class StartupHook
    {
        private static bool initialized;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StartupHook()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static StartupHook()
        {
        }
    }
}
