using System;
using ObfuscatorRuntime;
using StringProtection;

namespace TELBEZO.SELTEVIA.SurveyTemplateManager.Classes
{
    /// <summary>
    /// Stateless helper: every member that does work is static, so no instance is needed to call
    /// them.
    /// </summary>
    internal class Utils
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Utils()
        {
            RuntimeGuard.Initialize();
        }

        #region Decoding Helper

        /// <summary>
        /// Compares the given text to a stored keyword using an ordinal, case-insensitive comparison.
        /// </summary>
        /// <param name="e">Text to compare.</param>
        /// <returns>True if the text matches the keyword, otherwise false.</returns>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsKeyword(string e)
        {
            // The comparison is ordinal and ignores case, so culture settings never affect the
            // result. A null e throws instead of returning false.
            if (e.Equals(StringDecoder.Decode(4432), System.StringComparison.
                OrdinalIgnoreCase)) return true; else return false;
        }

        /// <summary>
        /// Compares the given text to a stored direction name.
        /// Returns rotation direction 1 if it matches, otherwise 0.
        /// </summary>
        /// <param name="e">Text to compare.</param>
        /// <returns>The rotation direction.</returns>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Autodesk.Civil.RotationDirType ParseRotationDirection(string e)
        {
            // Unlike IsKeyword, this comparison is ordinal and case-sensitive. Any other text,
            // including an empty string, gives 0. A null e throws.
            if (e.Equals(StringDecoder.Decode(3796)))
                return (Autodesk.Civil.RotationDirType)1; else
                return (Autodesk.Civil.RotationDirType)0;
        }

        /// <summary>
        /// Removes the text passed in g ("Parameter" by default) from e and tries to parse an int,
        /// otherwise returns 1.
        /// </summary>
        /// <param name="e">Text to parse.</param>
        /// <param name="g">Text to remove, "Parameter" by default.</param>
        /// <returns>The int value inside the text, otherwise 1.</returns>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ParseParameterNumber(string e, string g = "Parameter")
        {
            // Replace removes every occurrence of g, not just a leading one. For example,
            // "Parameter12" becomes "12". An empty g throws ArgumentException.
            string l = e.Replace(g, "");
            int o = 1;
            // On failure TryParse leaves o at 0, so 1 is returned explicitly. "ParameterX" gives
            // 1, while "Parameter0" gives 0 and "Parameter-3" gives -3.
            if (int.TryParse(l, out o)) return o; else return 1;
        }
        #endregion
    }
}
