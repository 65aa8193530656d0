using System;

namespace TELBEZO.RET.Renumbering
{
    /// <summary>
    /// Members of Common that the add-in's other files call and Common.cs (another version of the
    /// file) does not hold; written from those callers.
    /// </summary>
    internal static partial class Common
    {
        internal static string VersionBuild { get; set; }

        internal static string LANGUAGE { get; set; }

        internal static string SUBVERSIONNUMBER { get; set; }

        /// <summary>
        /// True: the main form runs modeless, its commands raised through the external event of the
        /// external application; false: it runs modal inside the command.
        /// </summary>
        internal static bool ExecAsAddIn { get; set; }

        internal static string ProductName => ProductLongName;

        internal static Guid? AppId => ProductId;

        internal static CommonDialogState myCommonDialogObject { get; } = new CommonDialogState();

        internal static PickState PickProcessState { get; } = new PickState();

        internal static AnalyticsCommandState Analytics { get; } = new AnalyticsCommandState();

        /// <summary>
        /// Modeless only when the add-in's external application was started (it owns the external
        /// event the modeless form raises); modal otherwise.
        /// </summary>
        internal static void CheckSUITEVersionSWITCH()
        {
            ExecAsAddIn = App.AppInstance != null;
        }

        /// <summary>
        /// A free product has no licence to manage; when the product data can't be read the menu stays.
        /// </summary>
        internal static bool HideLicenseMenu()
        {
            try
            {
                return ProductIsFree;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Clears what the previous command left: its pick state, dialog flags and analytics flags.
        /// </summary>
        internal static void ResetState()
        {
            PickProcessState.SetCompleted(false);
            PickProcessState.SetInProgress(false);
            myCommonDialogObject.ShowDialog = false;
            myCommonDialogObject.IsParametersChanged = false;
            Analytics.SetAnalyticsCommandFinished(false);
            Analytics.SetAnalyticsCommandFailed(false);
        }

        internal static TELBEZO.Products.Data.ProductDeploymentData GetProduct() => ProductDeploymentData;

        internal static string GetAppName() => ProductLongName;

        internal static string GetRevitProductName() => "Revit";

        internal static string GetRevitVersionName() => CommandData?.Application?.Application?.VersionName;

        internal static string GetRevitVersionNumber() => RevitVersionNumber;

        internal static string GetRevitBuild() => VersionBuild;

        internal static string GetUserAppDataFileName() => ProductBaseName;

        /// <summary>
        /// Accessor of hidden display strings: a stand-in text made from the id alone.
        /// </summary>
        internal static string GetDisplayString(int id) => id.ToString();

        internal class CommonDialogState
        {
            internal bool ShowDialog { get; set; }

            internal bool IsParametersChanged { get; set; }
        }

        internal class PickState
        {
            internal bool Completed { get; private set; }

            internal bool InProgress { get; private set; }

            internal void SetCompleted(bool completed) { Completed = completed; }

            internal void SetInProgress(bool inProgress) { InProgress = inProgress; }
        }

        internal class AnalyticsCommandState
        {
            internal bool Finished { get; private set; }

            internal bool Failed { get; private set; }

            internal void SetAnalyticsCommandFinished(bool finished) { Finished = finished; }

            internal void SetAnalyticsCommandFailed(bool failed) { Failed = failed; }
        }
    }
}
