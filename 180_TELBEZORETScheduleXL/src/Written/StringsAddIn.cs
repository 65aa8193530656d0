// The add-in's texts (StringsAddIn.resx), read by name; StringsAddIn is in no folder, so it is written here.
using System.Resources;

namespace TELBEZO.RET.ScheduleXL
{
    internal static partial class StringsAddIn
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("TELBEZO.RET.ScheduleXL.StringsAddIn", typeof(StringsAddIn).Assembly);

        internal static string AnalyticsAppUrl => ResourceManager.GetString(nameof(AnalyticsAppUrl));
        internal static string ChangeFilePath_DialogTitle => ResourceManager.GetString(nameof(ChangeFilePath_DialogTitle));
        internal static string Common_ErrorMessage => ResourceManager.GetString(nameof(Common_ErrorMessage));
        internal static string Common_FeatureName => ResourceManager.GetString(nameof(Common_FeatureName));
        internal static string Common_RenameViewTitle => ResourceManager.GetString(nameof(Common_RenameViewTitle));
        internal static string Common_StatusBar_ReadyText => ResourceManager.GetString(nameof(Common_StatusBar_ReadyText));
        internal static string Error_DuplicateViewName => ResourceManager.GetString(nameof(Error_DuplicateViewName));
        internal static string Error_DuplicateViewNameWithGraphicsOptions => ResourceManager.GetString(nameof(Error_DuplicateViewNameWithGraphicsOptions));
        internal static string Error_GeneratingMenu => ResourceManager.GetString(nameof(Error_GeneratingMenu));
        internal static string Error_OldViewName => ResourceManager.GetString(nameof(Error_OldViewName));
        internal static string Error_ShowUserGuide => ResourceManager.GetString(nameof(Error_ShowUserGuide));
        internal static string Error_ShowVideos => ResourceManager.GetString(nameof(Error_ShowVideos));
        internal static string MainForm_About_Credits => ResourceManager.GetString(nameof(MainForm_About_Credits));
        internal static string MainForm_About_License => ResourceManager.GetString(nameof(MainForm_About_License));
        internal static string MainForm_Drafting => ResourceManager.GetString(nameof(MainForm_Drafting));
        internal static string MainForm_DrawingSheet => ResourceManager.GetString(nameof(MainForm_DrawingSheet));
        internal static string MainForm_Error_AddSpreadsheet => ResourceManager.GetString(nameof(MainForm_Error_AddSpreadsheet));
        internal static string MainForm_Error_ChangeFilePath => ResourceManager.GetString(nameof(MainForm_Error_ChangeFilePath));
        internal static string MainForm_Error_ChangeLicensing => ResourceManager.GetString(nameof(MainForm_Error_ChangeLicensing));
        internal static string MainForm_Error_Command => ResourceManager.GetString(nameof(MainForm_Error_Command));
        internal static string MainForm_Error_CommandNotImplemented => ResourceManager.GetString(nameof(MainForm_Error_CommandNotImplemented));
        internal static string MainForm_Error_EditPaths => ResourceManager.GetString(nameof(MainForm_Error_EditPaths));
        internal static string MainForm_Error_Exit => ResourceManager.GetString(nameof(MainForm_Error_Exit));
        internal static string MainForm_Error_FormClosing => ResourceManager.GetString(nameof(MainForm_Error_FormClosing));
        internal static string MainForm_Error_OverrideGraphics => ResourceManager.GetString(nameof(MainForm_Error_OverrideGraphics));
        internal static string MainForm_Error_ProcessChanges => ResourceManager.GetString(nameof(MainForm_Error_ProcessChanges));
        internal static string MainForm_Error_RemoveSpreadsheet => ResourceManager.GetString(nameof(MainForm_Error_RemoveSpreadsheet));
        internal static string MainForm_Error_RenameView => ResourceManager.GetString(nameof(MainForm_Error_RenameView));
        internal static string MainForm_Error_ShowAbout => ResourceManager.GetString(nameof(MainForm_Error_ShowAbout));
        internal static string MainForm_Error_ShowOptions => ResourceManager.GetString(nameof(MainForm_Error_ShowOptions));
        internal static string MainForm_Error_UpdateAllSpreadsheets => ResourceManager.GetString(nameof(MainForm_Error_UpdateAllSpreadsheets));
        internal static string MainForm_Error_UpdateSpreadsheet => ResourceManager.GetString(nameof(MainForm_Error_UpdateSpreadsheet));
        internal static string MainForm_Error_UpdateSpreadsheetFrom => ResourceManager.GetString(nameof(MainForm_Error_UpdateSpreadsheetFrom));
        internal static string MainForm_Message_ApplyingChanges => ResourceManager.GetString(nameof(MainForm_Message_ApplyingChanges));
        internal static string MainForm_Question_RemoveSpreadsheet => ResourceManager.GetString(nameof(MainForm_Question_RemoveSpreadsheet));
        internal static string MainForm_RemoveSpreadsheet_Title => ResourceManager.GetString(nameof(MainForm_RemoveSpreadsheet_Title));
        internal static string Program_Error_NoLicense => ResourceManager.GetString(nameof(Program_Error_NoLicense));
        internal static string Program_Product_Name => ResourceManager.GetString(nameof(Program_Product_Name));
    }
}
