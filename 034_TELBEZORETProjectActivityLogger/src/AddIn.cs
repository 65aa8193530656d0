using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using TELBEZO.Products.Data;
using System.IO;
using TELBEZO.RET.ProjectActivityLogger;
using static TELBEZO.RET.ProjectActivityLogger.AddInLog;

// ReSharper disable InconsistentNaming CheckNamespace
namespace TELBEZO.RET.ProjectActivityLogger
{
    /// <summary>
    ///     Container for hard-coded values used throughout the RES tools for the application.
    ///     Special attention should always be paid when updating the values below.
    /// </summary>
    internal static class AddIn
    {
        /// <summary>
        /// Cached after the first successful load; stays null until ProductData is read, and a null
        /// result is retried on the next read.
        /// </summary>
        private static TELBEZO.Products.Data.ProductDeploymentData _ProductData;
        private static string ProductDataAuthenticationKey = "AUTHORIZATION-KEY-PLACEHOLDER";
        /// <summary>
        /// Lazy and not locked, so two threads reading first at once may each load the file; the
        /// last assignment wins.
        /// </summary>
        internal static TELBEZO.Products.Data.ProductDeploymentData ProductData
        {
            get
            {
                // Load Product Data file.
                if (_ProductData == null)
                    _ProductData = TELBEZO.Products.Data.ProductDeploymentData.LoadFromProductFolder(ProductDataAuthenticationKey, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                return _ProductData;
            }

        }
        /// <summary>
        /// Identifies this tool; keep it fixed across builds so records from different builds
        /// match.
        /// </summary>
        internal static Guid ToolId = new Guid("b95e5096-5659-4975-a94c-b84874ecd3db");
        internal static string ApplicationDisplayName = "Project Activity Logger";
        internal static string AddInAuthenticationKey = "ADDIN-AUTHENTICATION-KEY-PLACEHOLDER";
        internal static string AppAnalyticsAuthenticationKey = "APP-ANALYTICS-AUTHENTICATION-KEY-PLACEHOLDER";
    }
}
