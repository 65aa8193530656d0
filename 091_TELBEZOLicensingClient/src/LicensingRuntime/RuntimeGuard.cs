/*
 * Declares a class whose static constructor, instance constructor and Initialize method all have
 * empty bodies and are kept from being inlined.
 */
using System.Runtime.CompilerServices;

namespace LicensingRuntime
{
    class RuntimeGuard
    {
    static bool initialized;
        /// <summary>
        /// NoInlining keeps each call to Initialize a real call, so the method stays in the call
        /// stack despite its empty body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeGuard()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeGuard()
        {
        }
    }
}
