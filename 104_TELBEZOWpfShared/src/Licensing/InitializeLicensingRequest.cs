using System;
using System.Reflection;
using System.Windows.Forms;

namespace TELBEZO.Wpf.Shared.Licensing
{
    /// <summary>
    /// Class InitializeLicensingRequest.
    /// </summary>
    public class InitializeLicensingRequest
    {
        #region Data Members

        /// <summary>
        /// Gets or sets the autodesk language.
        /// </summary>
        /// <value>The autodesk language.</value>
        public string AutodeskLanguage { get; set; }

        /// <summary>
        /// Gets or sets the autodesk version build.
        /// </summary>
        /// <value>The autodesk version build.</value>
        public string AutodeskVersionBuild { get; set; }

        /// <summary>
        /// Gets or sets the autodesk version number.
        /// </summary>
        /// <value>The autodesk version number.</value>
        public string AutodeskVersionNumber { get; set; }

        /// <summary>
        /// Gets or sets the executing assembly.
        /// </summary>
        /// <value>The executing assembly.</value>
        public Assembly ExecutingAssembly { get; set; }

        /// <summary>
        /// Gets or sets the owner form.
        /// </summary>
        /// <value>The owner form.</value>
        public IWin32Window OwnerForm { get; set; }

        /// <summary>
        /// Gets or sets the product data folder.
        /// </summary>
        /// <value>The product data folder.</value>
        public string ProductDataFolder { get; set; }

        /// <summary>
        /// Gets or sets the tool identifier.
        /// </summary>
        /// <value>The tool identifier.</value>
        public Guid ToolId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [user is allowed to change license settings].
        /// </summary>
        /// <value><c>true</c> if [user is allowed to change license settings]; otherwise, <c>false</c>.</value>
        public bool UserIsAllowedToChangeLicenseSettings { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [user is allowed to borrow a license].
        /// </summary>
        /// <value><c>true</c> if [user is allowed to borrow a license]; otherwise, <c>false</c>.</value>
        public bool UserIsAllowedToBorrowALicense { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [user is allowed to buy now].
        /// </summary>
        /// <value><c>true</c> if [user is allowed to buy now]; otherwise, <c>false</c>.</value>
        public bool UserIsAllowedToBuyNow { get; set; }
        #endregion Data Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InitializeLicensingRequest" /> class.
        /// </summary>
        /// <param name="autodeskLanguage">The autodesk language.</param>
        /// <param name="autodeskVersionBuild">Build of the autodesk version.</param>
        /// <param name="autodeskVersionNumber">The autodesk version number.</param>
        /// <param name="executingAssembly">The executing assembly.</param>
        /// <param name="ownerForm">The owner form.</param>
        /// <param name="productDataFolder">The product data folder.</param>
        /// <param name="toolId">The tool identifier.</param>
        /// <param name="userIsAllowedToChangeLicenseSettings">if set to <c>true</c> [user is allowed to change license settings].</param>
        /// <param name="userIsAllowedToBorrowALicense">if set to <c>true</c> [user is allowed to borrow a license].</param>
        /// <param name="userIsAllowedToBuyNow">if set to <c>true</c> [user is allowed to buy now].</param>
        public InitializeLicensingRequest(
            string autodeskLanguage, 
            string autodeskVersionBuild, 
            string autodeskVersionNumber, 
            Assembly executingAssembly, 
            IWin32Window ownerForm, 
            string productDataFolder, 
            Guid toolId, 
            bool userIsAllowedToChangeLicenseSettings = true,
            bool userIsAllowedToBorrowALicense = true,
            bool userIsAllowedToBuyNow = true)
        {
            // These defaults are overwritten by the parameter assignments below, so a null
            // argument still ends up as null in the property rather than as an empty string or
            // Guid.Empty.
            AutodeskLanguage = string.Empty;
            AutodeskVersionBuild = string.Empty;
            AutodeskVersionNumber = string.Empty;
            ProductDataFolder = string.Empty;
            ToolId = Guid.Empty;
            // The three permission flags start as true here and also default to true in the
            // signature, so a caller who omits them grants all three.
            UserIsAllowedToChangeLicenseSettings = true;
            UserIsAllowedToBorrowALicense = true;
            UserIsAllowedToBuyNow = true;

            // Arguments are stored as given with no validation; null strings, a null assembly or
            // owner, and Guid.Empty are all accepted.
            AutodeskLanguage = autodeskLanguage;
            AutodeskVersionBuild = autodeskVersionBuild;
            AutodeskVersionNumber = autodeskVersionNumber;
            // ExecutingAssembly and OwnerForm have no defaulting line above, so they hold exactly
            // what the caller passed.
            ExecutingAssembly = executingAssembly;
            OwnerForm = ownerForm;
            ProductDataFolder = productDataFolder;
            ToolId = toolId;
            UserIsAllowedToChangeLicenseSettings = userIsAllowedToChangeLicenseSettings;
            UserIsAllowedToBorrowALicense = userIsAllowedToBorrowALicense;
            UserIsAllowedToBuyNow = userIsAllowedToBuyNow;
        }
        #endregion Constructors
    }
}
