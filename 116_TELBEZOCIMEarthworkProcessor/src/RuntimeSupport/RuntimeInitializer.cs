/*
 * Holds an empty initialization hook that MethodImpl NoInlining keeps from being inlined.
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
    }
}
