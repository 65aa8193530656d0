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

        /// <summary>The key the settings kept in a drawing are compressed with (and read back with).</summary>
        internal static string GetCompressionKey() => typeof(DataWizardSettings).FullName;

        /// <summary>The user's name, the start of the settings file's name.</summary>
        internal static string GetUserName() => Environment.UserName;

        /// <summary>A command runs only while the view model is not busy with another.</summary>
        internal static bool IsInExecutionState(bool isBusy) => !isBusy;
    }
}
