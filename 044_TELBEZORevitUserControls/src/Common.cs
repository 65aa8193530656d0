using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TELBEZO.Revit.UserControls
{
    /// <summary>
    /// This code file just contains a few handy functions that I need to share between multiple files.
    /// It is just for the convenience of having a central place to store these functions only.
    /// [Purpose] This namespace has both static and non-static contents 
    /// [Purpose Description] To apply common functionalities throughout the process. 
    /// [Purpose Parameters] No parameters needed 
    /// [Purpose Returns] Returns the Process Output.
    /// </summary>
    internal partial class Common
    {
        /// <summary>
        /// [Purpose Description]  This variable caches the Dashboard DataSet once it has been created. 
        /// [Purpose Returns] Stores the Dashboard DataSet.
        /// </summary>
        private static DashboardDS s_dashboardTemplate = null;

        /// <summary>
        /// [Purpose Description] This function returns a string that we can use to authenticate with the Dashboard web services
        /// [Purpose Returns] Returns a Public (String) entitlement key
        /// </summary>
        internal static string GetDashboardKey()
        {
            const string entitlementKey = @"<DASHBOARD_ENTITLEMENT_KEY>";
            return entitlementKey;
        }

        /// <summary>
        /// [Purpose Description] Use this function to validate that the caller obtained the key properly, as indicated by key param matching the value returned from a call to GetDashboardKey()
        /// [Purpose Parameters] key Validate that the string parameter matches the result of calling GetDashboardKey()
        /// [Purpose Returns] Throw out a message that Puroose Validation Failed.
        /// </summary>
        internal static void ValidateDashboardKey(string key)
        {
            // Null, empty or whitespace keys are rejected before the comparison, and any other
            // mismatch throws the same exception.
            if (string.IsNullOrWhiteSpace(key) || (key != GetDashboardKey()))
            {
                throw new Exception("Purpose validation failed.");
            }
        }

        /// <summary>
        /// [Purpose Description] This function resturn the relative (source-code) URL for asmx 
        /// [Purpose Returns] Relative (source-code) URL for asmx
        /// </summary>
        internal static string GetSourceCodeWebSvcURL()
        {
            return @"http://localhost:54433/DashboardDAL.asmx";
        }

        /// <summary>
        /// [Purpose Description] This function just returns the relative URL for asmx 
        /// [Purpose Returns] Returns the Relative URL for ASMX
        /// </summary>
        internal static string GetWsUrlRelativeToAssembly()
        {
            // The path is relative, so where it resolves depends on how the factory interprets it.
            return @"..\..\DashboardDAL.asmx";
        }

        /// <summary>
        /// [Purpose Description] This function just creates and returns the (Mock) DashboardDS DataSet 
        /// [Purpose Returns] It returns the (Mock) Dashboard DataSet
        /// </summary>
        internal static DashboardDS GetPopulatedDashboardTemplate()
        {
            // The DataSet is built once per process and shared; the null check is not locked, so
            // concurrent first calls may each build one.
            if (s_dashboardTemplate == null)
            {
                DashboardDSFactory factory = new DashboardDSFactory(GetWsUrlRelativeToAssembly());
                int revitVersion = GetRevitVersion();
                // The template is tied to the version from GetRevitVersion, so changing that value
                // changes what every later caller receives.
                s_dashboardTemplate = factory.CreateAndPrePopulateDashboardDS(revitVersion);
            }

            return s_dashboardTemplate;
        }

        /// <summary>
        /// [Purpose Description] This function returns the project search path from the dashboard configuration. 
        /// [Purpose Returns] Returns the Projects Search path.
        /// </summary>
        internal static string GetDashboardConfigProjectSearchpath()
        {
            //Project dir
            return @"C:\projects\sample_project\arch\BIM";
        }

        /// <summary>
        /// [Purpose Description] This function returns the Revit version that this control is targeting for [ 2021 ]. 
        /// [Purpose Returns] Returns the Revit version.
        /// </summary>
        internal static int GetRevitVersion()
        {
            // This must agree with the version string checked in ValidateRevitDocument, or
            // documents accepted there will be paired with data for another version.
            int revitVersionNumber = 2021;
            return revitVersionNumber;
        }

        /// <summary>
        /// [Purpose Description] Checks that the Autodesk.Revit.DB.Document and its application are present and of version 2021.
        /// </summary>
        internal static void ValidateRevitDocument(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException(nameof(doc));
            }
            else if (doc.Application == null)
            {
                throw new ArgumentNullException("doc.Application");
            }

            // VersionNumber is compared as an exact string, so only a value of exactly 2021
            // passes.
            string revitVersion = doc.Application.VersionNumber.ToUpperInvariant();

            
            if (revitVersion == "2021")
            {
             
                return;
            }
            
            else
            {
                // The assembly file name without extension is used only to name the add-in in the
                // error text.
                string executingAssemblyName = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
                throw new Exception(string.Format(@"The add-in {0} has not been built to be compatible with version {1}" + 
                    Environment.NewLine + Environment.NewLine + @"The Revit application will attempt to unload this control in order to avoid polluting the model.",
                    executingAssemblyName,revitVersion));
            }
        }

        /// <summary>
        /// [Purpose Description] A Common function to Dispaly the Revit Excutaion Result.
        /// [Purpose Parameters] Exception theEx, String theErrMsg, IWin32Window theOwner.
        /// </summary>
        /// <param name="theEx"></param>
        /// <param name="theErrMsg"></param>
        /// <param name="theOwner"></param>
        internal static void ProcessRevitCmdResult(Exception theEx, string theErrMsg, IWin32Window theOwner)
        {           
            Exception exception = null;
            // A message that is null, empty or only whitespace shows the original exception text
            // unchanged.
            if (string.IsNullOrEmpty(theErrMsg) || string.IsNullOrEmpty(theErrMsg.Trim()))
            {
                exception = theEx;
            }
            else
            {
                // The custom message comes first, then a blank line, then the original message;
                // the original stays as the inner exception.
                exception = new Exception(string.Format("{0}\r\n\r\n{1}", theErrMsg, theEx.Message), theEx);
            }
            
            // The dialog is modal and owned by theOwner, and it only displays the message.
            MessageBox.Show(theOwner, exception.Message, "Dashboard Control Error...", MessageBoxButtons.OK,
            MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
    }
}
