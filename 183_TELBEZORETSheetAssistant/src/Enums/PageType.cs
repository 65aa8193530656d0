/*
 * Lists five page kinds; with no explicit values, they number 0 to 4 in declared order.
 */
namespace TELBEZO.RET.SheetAssistant.Enums
{
    public enum PageType
    {
        Page_LoadConfiguration, Page_SourceSheets, Page_TargetSheets, Page_DuplicateSheets, Page_NewSheets
    }
}
