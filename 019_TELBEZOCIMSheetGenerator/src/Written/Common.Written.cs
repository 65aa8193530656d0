// Common (019): the members its callers name that no piece holds, written from their calls.
namespace TELBEZO.CIM.SheetGenerator
{
    internal static partial class Common
    {
        /// <summary>The text the user settings file's name starts with (UserSettings: prefix + "SheetGeneratorSettings.xml"); none.</summary>
        internal static string GetSettingsFilePrefix() => string.Empty;

        /// <summary>Whether the window hides its licence menu: a free product has no licence to change.</summary>
        internal static bool HideLicenseMenu() => AmIFree;

        /// <summary>Whether no earlier run is still going: a run keeps its timer until it ends.</summary>
        internal static bool EnsureNotRunning(System.Threading.Timer runningTimer) => runningTimer == null;

        // The checks the form pieces make right after InitializeComponent to hide an entry of their menus. As in the
        // other windows (UpdateLayoutsForm, CreateLayoutsForm and CreateLayoutsGridForm hide their licensing entry when
        // Common.AmIFree), the licensing entry goes where the product is free: there is no licence to change.
        internal static bool IsRestrictedMode() => AmIFree;
        internal static bool UserNotLicensedForAnyAutoCAD() => AmIFree;

        /// <summary>Whether the help contents can't be shown: the user guide the product data names is not installed
        /// (ControlsHelpers.Help opens it, and fails without it).</summary>
        internal static bool IsHelpUnavailable() => !System.IO.File.Exists(ProductData.GetUserGuideLocation());

        /// <summary>Lets the window paint (UpdateLayoutsGridForm's constructor ends with it).</summary>
        internal static void DoGui() => System.Windows.Forms.Application.DoEvents();
}
}
