namespace LorreVia
{
    internal class Constants
    {
        // Normally, the .addin files would be fixed so they state the products with .addin file actually are supported.
        // In case for some reason this didn't happen, we have a min and max Autodesk version that will be used by default.
        // All Autodesk versions in this range will be considered as valid for Auto-detection of .Addin files
        internal const int DEFAULT_MIN_AUTODESK_VERSION = 2025;
        /// <summary>
        /// Min and max are equal, so by default only the single year 2025 is in range.
        /// </summary>
        internal const int DEFAULT_MAX_AUTODESK_VERSION = 2025;
        internal const string DEFAULT_MS_PLATFORM_VERSION = "8.0.0";
    }
}
