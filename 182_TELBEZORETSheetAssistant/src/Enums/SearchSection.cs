/*
 * Assembly-internal enum naming which sheet or sheet-view list a search covers.
 */
namespace TELBEZO.RET.SheetAssistant.Enums
{
    enum SearchSection
    {
        Search_TargetSheets,
        Search_TargetSheetViews,
        Search_SourceSheets,
        Search_NewSheets,
    }
}
