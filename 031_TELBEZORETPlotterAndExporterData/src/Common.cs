/*
 * Gathers static helpers for the file data-access layer. The license key, schema resource name and
 * compression key are all read through PlotterAndExporterDataObjectFunctions.
 * CheckAuthorizationKey compares a caller's key with that license key and throws when they differ.
 * GetCompressionFunctions builds one CompressionFunctions instance from the compression key and
 * keeps it in a static field.
 */
using System;
using TELBEZO.Util.CompressionTools;
using TELBEZO.RET.PlotterAndExporterData;

namespace TELBEZO.RET.PlotterAndExporterDataDALFile
{
    [System.Reflection.ObfuscationAttribute(Feature = "Apply to type PlotterAndExporterDataDALFile.Common: virtualization")]
    internal class Common
    {
        #region Constants

        #endregion

        #region Constructors

        #endregion

        #region Class Functions
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetLicenseKey()
        {
            return TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDataObjectFunctions.GetLicenseKey();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CheckAuthorizationKey(string authorizationKey)
        {
            // A key passes only when it is non-null, not blank after trimming, and equal to the
            // license key ignoring case under the current culture; for example "abc" matches
            // "ABC", while "  " fails before any comparison.
            if (String.IsNullOrEmpty(authorizationKey) || String.IsNullOrEmpty(authorizationKey.Trim()) || !authorizationKey.Equals(GetLicenseKey(), StringComparison.CurrentCultureIgnoreCase))
            {
                // Every rejection throws the same plain Exception and message, so a caller cannot
                // tell which condition failed.
                throw new Exception("Authorization failed.");
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetDSSchemaResourceName()
        {
            return TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDataObjectFunctions.GetDSSchemaResourceName();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetCompressionKey()
        {
            return TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDataObjectFunctions.GetCompressionKey();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static CompressionFunctions GetCompressionFunctions()
        {
            // The instance is built on the first call and then reused, so later calls never
            // re-read the compression key.
            if (compressionFunctions == null)
            {
                compressionFunctions = new CompressionFunctions(GetCompressionKey());
            }
            return compressionFunctions;
        }
        #endregion

        #region Interface Members

        #endregion

        #region Class Properties
        internal static string ApplicationSettingsDirectoryPath { get; set; }
        internal const string KnownExceptionConstraintErrorsMessageHeading = "Constraint errors:";
        #endregion

        #region Data Members
        /// <summary>
        /// Stays null until GetCompressionFunctions first runs.
        /// </summary>
        static CompressionFunctions compressionFunctions;
        #endregion
    }
}
