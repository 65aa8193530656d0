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
    
        // The form pieces' checks of other versions' modes: this version has no restricted mode, offers its help
        // everywhere (Help opens it) and keeps no floating toolbar or per-user resources; DoGui lets the window paint.
        internal static bool IsHelpUnavailable() => false;
        internal static bool IsRestrictedMode() => false;
        internal static bool UserNotLicensedForAnyAutoCAD() => false;
        internal static void DoGui() => System.Windows.Forms.Application.DoEvents();
        internal static void UpdateUIWithResource() { }
        internal static void HideFloatingToolbar() { }
}
}
