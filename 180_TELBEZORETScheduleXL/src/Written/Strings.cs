// The texts of the table-change warnings and row checks (Strings.resx), read by name; Strings is in no folder, so it is
// written here.
using System.Resources;

namespace TELBEZO.RET.ScheduleXL
{
    internal static class Strings
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("TELBEZO.RET.ScheduleXL.Strings", typeof(Strings).Assembly);

        internal static string ExportTitleHeader => ResourceManager.GetString(nameof(ExportTitleHeader));
        internal static string NotEnoughRowsForTable => ResourceManager.GetString(nameof(NotEnoughRowsForTable));
        internal static string RowsForColumnHeadersMisconfigured => ResourceManager.GetString(nameof(RowsForColumnHeadersMisconfigured));
        internal static string RowsForHeaders => ResourceManager.GetString(nameof(RowsForHeaders));
        internal static string RowsForTitleTextMisconfigured => ResourceManager.GetString(nameof(RowsForTitleTextMisconfigured));
        internal static string SheetNoLongerLinked => ResourceManager.GetString(nameof(SheetNoLongerLinked));
        internal static string SheetSeemToBeDeleted => ResourceManager.GetString(nameof(SheetSeemToBeDeleted));
        internal static string TableModifiedCantUpdateWarning => ResourceManager.GetString(nameof(TableModifiedCantUpdateWarning));
        internal static string TableModifiedDoNotShow => ResourceManager.GetString(nameof(TableModifiedDoNotShow));
        internal static string TableModifiedTitle => ResourceManager.GetString(nameof(TableModifiedTitle));
    }
}
