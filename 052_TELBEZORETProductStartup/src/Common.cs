namespace TELBEZO.RET.ProductStartup
{
    /// <summary>
    /// This class is used for any common logic, methods, constants, etc. for use in this product.
    /// </summary>
    internal partial class Common
    {
        /// <summary>
        /// NOTE: This is not a secret, it's just used as a validation sort of thing.  It does not secure anything.
        /// </summary>
        /// <returns>String.</returns>
        internal static string GetAuthorizationKey()
        {
            //EnvironmentValidation
            return "7D4F42D3-3BD1-470E-9605-4A7E9E86AAF4";
        }

        /// <summary>
        /// Compared in EnvironmentValidation against the first display name, so it must match
        /// exactly what the launching product reports as its own name.
        /// </summary>
        internal static string GetProductTitle()
        {
            //Used in special scenarios in EnvironmentValidation
            return "RET.ProductStartup2023";
        }

        internal static string GetProductCode()
        {
            return "A3D1DE94-02EC-45D0-9FA1-615D5CB5D30D";
        }

        /// <summary>
        /// Picks the year folder under the shared data directory where marker files for conflicting
        /// tools are looked up.
        /// </summary>
        internal static int GetReleaseYear() {
            return 2023;
        }
    }
}
