using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.UserControls
{
    /// <summary>
    /// Written from the callers: the Common members the controls call that Common.cs doesn't hold. Where Common.cs
    /// holds the same thing under another name (key, key check, document check, data set, error message) they lead there.
    /// </summary>
    internal partial class Common
    {
        internal static string GetAuthorizationKey() { return GetDashboardKey(); }

        internal static string GetDevelopmentAndTestingAuthorizationKey() { return GetDashboardKey(); }

        internal static void VerifyAuthorizationKey(string key) { ValidateDashboardKey(key); }

        internal static void CheckAccess(string key) { ValidateDashboardKey(key); }

        internal static DashboardDS GetDashboardDS() { return GetPopulatedDashboardTemplate(); }

        internal static DashboardDS DashboardDataset { get { return GetPopulatedDashboardTemplate(); } }

        /// <summary>The key and document of the session, kept by the dialog that opens others.</summary>
        internal static string AuthorizationKey { get; set; }

        internal static Document RevitDocument { get; set; }

        internal static void EnsureValidDocument(Document doc) { ValidateRevitDocument(doc); }

        internal static void HandleException(Exception ex, string message, IWin32Window owner) { ProcessRevitCmdResult(ex, message, owner); }

        /// <summary>The id of a dashboard data region (used in error logs) may not be blank.</summary>
        internal static void EnsureValidUniqueString(string uniqueString)
        {
            if (string.IsNullOrWhiteSpace(uniqueString))
            {
                throw new ArgumentNullException("uniqueString");
            }
        }

        internal static string GetApplicationName() { return typeof(Common).Assembly.GetName().Name; }

        /// <summary>With a debugger attached the parameter names show their type id too.</summary>
        internal static bool IsDebugging { get { return System.Diagnostics.Debugger.IsAttached; } }

        internal static bool GetOfferParameterTypesIDAsAppendedPostFix() { return IsDebugging; }

        internal static void LogException(Exception ex, string message, IWin32Window owner) { ProcessRevitCmdResult(ex, message, owner); }

        internal static void ReportError(Exception ex, string message, IWin32Window owner) { ProcessRevitCmdResult(ex, message, owner); }

        internal static string GetSpecialViewerSettings() { return AuthorizationKey; }
    }

    /// <summary>Written from the callers: the Revit spec a dashboard spec row stands for.</summary>
    internal static class SpecTypeIdRowExtensions
    {
        internal static ForgeTypeId GetSpecTypeId(this DashboardDS.SpecTypeIdRow row)
        {
            return row.IsNull(row.Table.Columns["TypeId"]) ? null : new ForgeTypeId(row.TypeId);
        }
    }
}
