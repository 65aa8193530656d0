/*
 * Class whose static constructor, instance constructor and Initialize method all have empty
 * bodies; NoInlining keeps each one a real call rather than letting it be inlined away.
 */
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal class RuntimeInitializer
    {
        static bool initialized;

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
