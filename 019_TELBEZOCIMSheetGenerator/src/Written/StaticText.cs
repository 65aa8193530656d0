// The texts UpdateLayoutsGridForm reads by name from a class no folder holds (written from its callers): each text
// says what its name says.
namespace TELBEZO.CIM.SheetGenerator
{
    internal static class StaticText
    {
        internal const string TOOL_TITLE = "Sheet Generator";
        internal const string CAT_SHEETS = "Sheets";
        internal const string BORDER_NTA_PILOT = "NTA Pilot";
        internal const string BORDER_NTX_PILOT_PLAN = "NTX Pilot Plan";
        internal const string ERR_CH_SHEET_TEMPLATE_BLOCK = "Error changing the sheet template block";
        internal const string ERR_GET_BLOCKS = "Error getting the blocks";
        internal const string ERR_LOADING_FORM = "Error loading the form";
        internal const string ERR_MISSING_BORDERS_IN_DRAWING = "The drawing is missing borders";
        internal const string ERR_NO_MATCH_SHEETS_FOUND = "No matching sheets found";
        internal const string ERR_SAVING_SETTINGS = "Error saving the settings";
        internal const string ERR_SELECT_EXCEL = "Error selecting the Excel file";
        internal const string ERR_STARTING_SHEETSET = "Error starting the sheet set";
        internal const string ERR_TABLE_SHEETS = "Error in the table of sheets";
        internal const string ERR_TEMPLATE_EDITOR = "Error in the template editor";
        internal const string MSG_INVALID_OUTPUT_PATH = "The output path is invalid";
    }
}
