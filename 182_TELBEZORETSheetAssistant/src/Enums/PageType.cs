/*
 * Identifies pages; the first member is default(PageType), with value zero.
 */
namespace TELBEZO.RET.SheetAssistant.Enums
{
    public enum PageType
    {
        Page_LoadConfiguration, // should always be 0
        Page_SourceSheets,
        Page_TargetSheets,
        Page_DuplicateSheets,
        Page_NewSheets
    }
}
