/*
 * Supplies an empty static method that returns at once and does nothing.
 */
using System.Xml.XPath;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace EmptyStubs
{
    internal class NoOpHost
    {
        static bool initialized = false;

        /// <summary>
        /// NoInlining keeps each call to Noop a real call instead of merging it into the caller.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void Noop()
        {
            return; 
        }
    }
}
