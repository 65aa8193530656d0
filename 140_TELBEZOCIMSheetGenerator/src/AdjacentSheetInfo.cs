/*
 * Holds an object name and a hyperlink built as the subset name followed by a Location query, for
 * example Plan?Location=12, visible by default.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    class AdjacentSheetInfo
    {
        internal string ApplicationObjectName;
        internal string HyperlinkName;
        internal bool Visible = true;
        internal AdjacentSheetInfo(string applicationObjectName, string subsetName, string location)
        {
            ApplicationObjectName = applicationObjectName;
            HyperlinkName = string.Format(@"{0}?Location={1}", subsetName, location);
        }

    }

}
