using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using TELBEZO.Products.Data;
using TELBEZO.Products.Enumerations;
using TELBEZO.RET.AppLicensing;

namespace TELBEZO.CIM.AppLicensingUtils
{
    /// <summary>
    /// The licence check the CIM add-ins run before each command, and the log it writes to when the
    /// check or the command fails (written from the add-ins' calls).
    /// </summary>
    public partial class Common
    {
        /// <summary>The licence each add-in was granted, kept for the session.</summary>
        private static readonly System.Collections.Generic.Dictionary<string, LicenseManager> grantedLicenses =
            new System.Collections.Generic.Dictionary<string, LicenseManager>();

        /// <summary>
        /// Registers a run of the calling add-in: finds its tool in the product data beside it (the tool
        /// whose application is that assembly) and asks the licence library for the tool's licence.
        /// Throws when the product data or the tool is missing or no licence is granted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterUsage()
        {
            Assembly addIn = Assembly.GetCallingAssembly();
            string addInName = addIn.GetName().Name;
            if (grantedLicenses.ContainsKey(addInName))
                return;

            string folder = Path.GetDirectoryName(addIn.Location);
            ProductDeploymentData product = new ProductDataManager(folder).ProductDeployment;
            ToolData tool = product.Tools?.FirstOrDefault(t => t.Applications != null && t.Applications.Any(a => a.AssemblyName == addInName));
            if (tool == null)
                throw new Exception($"The product data has no tool for {addInName}.");

            ProductInfo productInfo = new ProductInfoFactory(ExpectedAuthorizationKey()).CreateAndFillProductInfo(folder, tool.Id);
            LicenseManager licenseManager = new LicenseManager(LicensingAuthorizationKey(), productInfo);
            ApplicationType applicationType = tool.UsageType == UsageType.Public ? ApplicationType.Trial : ApplicationType.NamedUser;
            LicenseType licenseType = licenseManager.GetProductLicense(applicationType, product.Name, product.VersionName,
                CultureInfo.CurrentUICulture.EnglishName, addIn, null);
            if (licenseType == LicenseType.Unknown || licenseType == LicenseType.Invalid)
            {
                licenseManager.Dispose();
                throw new Exception($"{tool.Name} has no valid licence.");
            }
            grantedLicenses[addInName] = licenseManager;
        }

        /// <summary>
        /// Appends the message and the exception to the calling add-in's log, a text file in the
        /// user's local application data ("TELBEZO Software/&lt;add-in&gt;.log").
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteToLog(Exception exception, string message, System.Windows.Forms.IWin32Window owner)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TELBEZO Software");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, Assembly.GetCallingAssembly().GetName().Name + ".log"),
                $"{DateTime.Now:s} {message}{Environment.NewLine}{exception}{Environment.NewLine}");
        }

        /// <summary>The key the licence library (TELBEZO.RET.AppLicensing) takes from the CIM add-ins.</summary>
        internal static string LicensingAuthorizationKey()
        {
            return "<LICENSING_AUTHORIZATION_KEY>";
        }
    }
}
