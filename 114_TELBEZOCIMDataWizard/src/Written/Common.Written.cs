using System;
using System.Reflection;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>What the add-in's files call on Common and 114's Common doesn't hold (written from the callers).</summary>
    internal static partial class Common
    {
        /// <summary>
        /// Loads the WPF assemblies the windows are built on, so that a host without them is told before a window is
        /// made (the command shows the product's own loading error when this throws).
        /// </summary>
        internal static void CheckWPFAssemblies()
        {
            foreach (string name in new[] { "PresentationCore", "PresentationFramework", "WindowsBase", "System.Xaml" })
                Assembly.Load(name + ", Version=4.0.0.0, Culture=neutral, PublicKeyToken=" + (name == "System.Xaml" ? "b77a5c561934e089" : "31bf3856ad364e35"));
        }

        /// <summary>
        /// Shows an error in the product's error dialog without naming a WPF type (the command shows with it that the WPF
        /// assemblies are missing): the message, when given, goes before the exception's, which stays as its inner one.
        /// </summary>
        internal static void ShowErrorMsg(Exception ex, string message, System.Windows.Forms.IWin32Window owner)
        {
            Exception shown = string.IsNullOrWhiteSpace(message) ? ex : new Exception(String.Format("{0}: {1}", message, ex.Message), ex);
            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(shown, GetAppProcessName(), Assembly.GetExecutingAssembly(), AppName, AppInfo, AppInformation, owner);
        }

        /// <summary>The key the settings kept in a drawing are compressed with (and read back with).</summary>
        internal static string GetCompressionKey() => typeof(DataWizardSettings).FullName;

        /// <summary>The user's name, the start of the settings file's name.</summary>
        internal static string GetUserName() => Environment.UserName;

        /// <summary>A command runs only while the view model is not busy with another.</summary>
        internal static bool IsInExecutionState(bool isBusy) => !isBusy;
    }
}
