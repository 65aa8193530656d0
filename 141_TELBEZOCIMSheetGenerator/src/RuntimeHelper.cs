/*
 * A class whose static constructor, instance constructor and static Initialize all have empty
 * bodies and are marked NoInlining, so the JIT keeps each as a real call.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal class RuntimeHelper
    {
        private static bool isInitialized;

        /// <summary>
        /// Calling this runs the static constructor first if it has not run yet, because accessing
        /// any static member triggers it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RuntimeHelper()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RuntimeHelper()
        {
        }
    }
}
