/*
 * Declares an internal class whose members all have empty bodies.
 */
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal class ModuleInitializer
    {
        /// <summary>
        /// Calling this runs the static constructor first, though that constructor also does
        /// nothing; NoInlining keeps the call from being inlined.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleInitializer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ModuleInitializer() { }

        private static bool initialized;
    }
}
