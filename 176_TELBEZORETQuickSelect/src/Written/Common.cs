using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Products.Data;
using TELBEZO.RET.SuiteSettingsDAL;

namespace TELBEZO.RET.QuickSelect
{
    /// <summary>
    /// The add-in's shared state and services: the Revit session the command hands in, the product data, texts of the
    /// About box and the error report. No folder holds it; written with the members its callers use.
    /// </summary>
    internal static class Common
    {
        /// <summary>QuickSelect's tool id in the product data.</summary>
        internal static readonly Guid ProductGuid = new Guid("3c1b7f52-8d0e-4c1a-9b7e-5a2f6d4e9c21");

        internal const string ProductName = "TELBEZO RET QuickSelect";

        /// <summary>The key the product data and suite settings libraries check.</summary>
        private const string AuthorizationKey = "AUTHORIZATION-KEY-PLACEHOLDER";

        private static ProductDeploymentData productData;

        /// <summary>The Revit session of the running command.</summary>
        internal static UIApplication UIApplication { get; set; }

        internal static UIDocument GetUIDocument() => UIApplication?.ActiveUIDocument;

        /// <summary>Clears the selection of the active document.</summary>
        internal static void ResetSelection() => GetUIDocument().Selection.SetElementIds(new List<ElementId>());

        internal static string GetProduct() => ProductName;

        private static string ProductFolder => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>The product data beside the add-in, read once.</summary>
        internal static ProductDeploymentData GetProductInfoClient()
        {
            if (productData == null) productData = ProductDeploymentData.LoadFromProductFolder(AuthorizationKey, ProductFolder);
            return productData;
        }

        /// <summary>The suite settings, which say what the user may do (download updates, buy).</summary>
        internal static SuiteSettingsDAL.SuiteSettingsDAL GetAuthorizationClient() => new SuiteSettingsDAL.SuiteSettingsDAL(AuthorizationKey, ProductFolder);

        /// <summary>The user guide named by the product data; none when the product data can't be read.</summary>
        internal static string GetUserGuideName()
        {
            try
            {
                return GetProductInfoClient().GetUserGuideLocation();
            }
            catch
            {
                return string.Empty;
            }
        }

        internal static string GetAboutTitle() => "About " + ProductName;

        internal static string GetAboutProductName() => ProductName;

        internal static string GetAboutVersion() => Assembly.GetExecutingAssembly().GetName().Version.ToString();

        internal static string GetAboutCopyright() => Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright ?? string.Empty;

        internal static string GetAboutDescription() => Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description ?? string.Empty;

        /// <summary>The art of an image name is missing: a blank placeholder.</summary>
        internal static Image GetImage(string name) => new Bitmap(16, 16);

        internal static Image StylizeImage(string name) => GetImage(name);

        /// <summary>The add-in that started QuickSelect; its name prefixes the user's settings file.</summary>
        internal static string AddInNameForStartupAssembly() => Assembly.GetExecutingAssembly().GetName().Name;

        /// <summary>The user's application data folder of that add-in, made when missing.</summary>
        internal static string AppDataDirectoryForStartupAssembly()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO", AddInNameForStartupAssembly());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Reports a failure of what the user asked for; the window stays open.</summary>
        internal static void HandleException(Exception exception, string whatFailed, IWin32Window owner)
        {
            MessageBox.Show(owner, whatFailed + Environment.NewLine + Environment.NewLine + exception.Message, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
