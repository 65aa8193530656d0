/*
 * Returns fixed suite identifiers as constant strings; the verify ID is the key that the
 * EnvironmentValidation constructor requires.
 */
namespace TELBEZO.RET.ProductStartup
{
    using TELBEZO.Windows.Environment;
    using System.Runtime.CompilerServices;

    internal class Common
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductSuiteGUID()
        {
            return "2239B112-EFD1-41C7-AECB-4F9E401E1CCA";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductSuiteName()
        {
            return "RET";
        }

        /// <summary>
        /// Changing this value changes which key EnvironmentValidation accepts, so callers passing
        /// the old key would fail at construction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductSuiteVerifyID()
        {
            return "25CB6EDD-D298-4EC2-96FD-C289ED8362FB";
        }
    }
}
