using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.PlotterAndExporter
{
    // Texts read by key from the localizer of the export setting forms (written from their callers): each says what
    // its key says.
    internal class StringLocalizer
    {
        internal static readonly StringLocalizer Instance = new StringLocalizer();

        internal string GetLocalizedString(string key)
        {
            string name = key.Substring(key.LastIndexOf('_') + 1);
            return System.Text.RegularExpressions.Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])", " ");
        }
    }

    // The characters node keys and texts are joined with.
    internal static class Symbols
    {
        internal const string HorizontalBar = "\u2015";
        internal const string EllipsesUnicode = "\u2026";
    }

    internal static class ViewTypeTableExtensions
    {
        /// <summary>The dashboard's row of a Revit view type (the table keys its rows by the view type's value), or null.</summary>
        internal static DashboardDS.ViewTypeRow FindByViewType(DashboardDS.ViewTypeDataTable table, ViewType viewType)
        {
            foreach (DashboardDS.ViewTypeRow row in table.Rows)
            {
                if (row.RowState != System.Data.DataRowState.Deleted && row.ID == (int)viewType) return row;
            }
            return null;
        }
    }
}
