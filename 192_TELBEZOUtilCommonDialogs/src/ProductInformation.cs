namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>
    /// Class used to capture information about a product.
    /// </summary>
    public class ProductInformation
    {
        /// <summary>
        /// Returns the product name.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Returns the product installation path.
        /// </summary>
        public string InstallPath { get; set; }

        /// <summary>
        /// Returns the product's single-user license code (SUL).
        /// </summary>
        public string SerialNumber { get; set; }
    }
}
