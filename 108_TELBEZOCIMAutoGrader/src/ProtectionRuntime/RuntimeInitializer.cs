/*
 * A class whose Initialize method, instance constructor and static constructor are all empty, so
 * calling any of them does nothing.
 */
using System.Runtime.CompilerServices;

namespace ProtectionRuntime
{
    internal class RuntimeInitializer
    {
        private static bool initialized;

        /// <summary>
        /// NoInlining keeps each call to these empty members as a real call.
        /// </summary>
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
