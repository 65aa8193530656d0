using TELBEZO.Util.DebugTools;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;

namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>
    /// This is the TELBEZOSupportForm Support Web Page:
    /// URL format example: [support URL]?prodName=WallLegends&amp;autodeskVersion=2021&amp;prodVer=21.0.0.0&amp;type=Bug|Support|Wishlist
    /// </summary>
    public class TELBEZOSupport
    {
        /// <summary>Feature-request and bug-report pages used when a caller gives none.</summary>
        public const string DEFAULT_REQUEST_FEATURE_URL = "https://www.vendor.example/support?type=Wishlist";
        public const string DEFAULT_REPORT_BUG_URL = "https://www.vendor.example/support?type=Bug";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ContactSupport(TELBEZOSupportParameters supportQueryParameters)
        {
            // Open URL:
            System.Diagnostics.Process.Start(GetContactSupportURL(supportQueryParameters));
        }

        /// <summary>
        /// Call to open the TELBEZO Software Support page
        /// </summary>
        /// <param name="supportType">Bug, Support, or Wishlist</param>
        /// <param name="autodeskVersion">2021, 2022, etc.</param>
        /// <param name="productName">JobMate, FormMaker, Looptastic, etc.</param>
        /// <param name="executingAssembly">The executing assembly that you wish to gleam the version from: <br />
        /// Assembly.GetAssembly(<br />
        ///         System.Reflection.MethodBase.GetCurrentMethod().DeclaringType
        ///     );</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ContactSupport(TELBEZOSupportType supportType, string autodeskVersion, string productName, System.Reflection.Assembly executingAssembly)
        {
            // Touching the settings first makes sure the settings file exists on disk before the
            // URL is read from it.
            TELBEZOSupport.CreateDefaultAppSettingsFileIfNeeded();

            // Open URL:
            TELBEZOSupport.ContactSupport(
                        new TELBEZOSupportParameters()
                        {
                            AutodeskVersion = autodeskVersion,
                            ProductName = productName,
                            ProductVersion = GetInstalledSuiteVersion(executingAssembly),
                            Type = supportType
                        }
                    );
        }

        /// <summary>
        /// uses the TELBEZOSupportSettings.Default.TELBEZOSupportURL for the URL
        /// </summary>
        /// <param name="e">TELBEZOSupportParameters: if null this is just a plain old link!</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetContactSupportURL(TELBEZOSupportParameters e)
        {
            string fullSupportContactURL = string.Empty;

            // The URL comes from the replaceable settings file, so an empty or blank value there
            // stops the call here with an exception.
            if (string.IsNullOrWhiteSpace(TELBEZOSupportSettings.Default.TELBEZOSupportURL))
            {
                throw new System.Exception("TELBEZOSupportURL Not Valid or is missing: see TELBEZOSupportSettings");
            }
            else
            {
                fullSupportContactURL = TELBEZOSupportSettings.Default.TELBEZOSupportURL;
            }

            string queryString = string.Empty;

            // With null parameters the bare support URL is returned with no query string.
            if (e != null)
            {
                // Product Name:
                AddToQueryString(ref queryString, "prodName", e.ProductName);

                // Autodesk Version (2021, 2022, etc.):
                AddToQueryString(ref queryString, "autodeskVersion", e.AutodeskVersion);

                // Suite (and product) version revision
                AddToQueryString(ref queryString, "prodVer", e.ProductVersion);

                // Bug | Support | Wishlist
                string supportType = string.Empty;

                // Any value other than Bug or Wishlist, including Support and any unlisted enum
                // value, is sent as "Support".
                switch (e.Type)
                {
                    case TELBEZOSupportType.Bug:
                        supportType = "Bug";
                        break;
                    case TELBEZOSupportType.Wishlist:
                        supportType = "Wishlist";
                        break;
                    default:
                        supportType = "Support";
                        break;
                }
                // Parameter order in the URL is fixed: prodName, autodeskVersion, prodVer, type,
                // each only if it has a value.
                AddToQueryString(ref queryString, "type", supportType);
            }

            // Concat querystring to URL:
            fullSupportContactURL += queryString;

            return fullSupportContactURL;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddToQueryString(ref string queryString, string name, string value)
        {
            // Pairs with a blank name or value are skipped entirely, so no "name=" pairs appear.
            if (!string.IsNullOrWhiteSpace(name))
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Both parts are URL-encoded, so spaces become "+" and "&" or "=" inside a
                    // value cannot split the pair.
                    name = System.Web.HttpUtility.UrlEncode(name);
                    value = System.Web.HttpUtility.UrlEncode(value);

                    // The first pair added starts the string with "?"; later pairs join with "&".
                    if (string.IsNullOrWhiteSpace(queryString))
                    {
                        // start the query string
                        queryString = "?" + name + "=" + value;
                    }
                    else
                    {
                        queryString += "&" + name + "=" + value;
                    }
                }
            }
        }

        /// <summary>
        /// Will create the Default App Settings File 
        /// so you always have the latest app settings available.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateDefaultAppSettingsFileIfNeeded()
        {
            // Reading Default loads the file, or creates and saves it when missing.
            TELBEZOSupportSettings cu = TELBEZOSupportSettings.Default;
        }

        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Windows.Media.ImageSource GetContactSupport32x32Icon()
        {
            return Common.GetImageResource("Support_32x32.png");
        }


        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Windows.Media.ImageSource GetContactSupport16x16Icon()
        {
            return Common.GetImageResource("Support_16x16.png");
        }

        /// <summary>
        /// This gets the TELBEZO revit suite installed version.
        /// </summary>
        /// <param name="executingAssembly"></param>
        /// <returns></returns>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetInstalledSuiteVersion(System.Reflection.Assembly executingAssembly)
        {
            string version = string.Empty;

            if (executingAssembly != null)
            {
                try
                {
                    // The suite version is looked up from the folder the given assembly was loaded
                    // from.
                    version = GetInstalledSuiteVersion(Path.GetDirectoryName(executingAssembly.Location));
                }
                catch
                {
                    // Suppress Dang Everything!
                }
            }
            // Any failure while reading the version gives an empty string instead of an exception.
            return version;
        }

        /// <summary>
        /// this gets the TELBEZO revit suite installed version (all products such as jobmate should always be the same suite version)
        /// </summary>
        /// <param name="suiteFolder"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetInstalledSuiteVersion(string suiteFolder)
        {
            return TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(suiteFolder);
        }

    }
}
