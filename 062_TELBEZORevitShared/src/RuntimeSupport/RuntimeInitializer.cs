/*
 * Declares an internal class whose static Initialize method, instance constructor and static
 * constructor all have empty bodies, each marked NoInlining so the JIT keeps it a separate call.
 */
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal class RuntimeInitializer
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeInitializer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeInitializer()
        {
        }
    }
}
