/*
 * Lists four search sections, internal by default, with implicit values 0 to 3.
 */
namespace TELBEZO.RET.SheetAssistant.Enums
{
    enum SearchSection
    {
        Search_TargetSheets, Search_TargetSheetViews, Search_SourceSheets, Search_NewSheets
    }
}
