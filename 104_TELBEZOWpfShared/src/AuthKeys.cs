/*
 * Supplies fixed key and credential strings through parameterless static accessors; each call
 * returns the same literal, and no state is kept between calls.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.Wpf.Shared
{
    static class AuthKeys
    {
        /// <summary>
        /// NoInlining keeps each accessor a real method call, so callers get the value through this
        /// method instead of an inlined copy of its body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetFirstKey()
        {
            return "<AUTH_KEY_1>";
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSecondKey()
        {
            return "<AUTH_KEY_2>";
        }
        /// <summary>
        /// Declared public, but the enclosing class has default internal visibility, so access
        /// stays bounded by the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetThirdKey()
        {
            return "<AUTH_KEY_3>";
        }
        /// <summary>Key the product deployment data of a tool is read with.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ProductKeyForTool()
        {
            return "<PRODUCT_KEY_FOR_TOOL>";
        }
        /// <summary>Credentials the license manager signs in with.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetCredentialsJsonOauth()
        {
            return "<CREDENTIALS_JSON_OAUTH>";
        }
    }
}
