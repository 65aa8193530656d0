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
        internal static DashboardDS.ViewTypeRow FindByViewType(this DashboardDS.ViewTypeDataTable table, int viewType)
        {
            return FindByViewType(table, (ViewType)viewType);
        }

        internal static DashboardDS.ViewTypeRow FindByViewType(this DashboardDS.ViewTypeDataTable table, ViewType viewType)
        {
            foreach (DashboardDS.ViewTypeRow row in table.Rows)
            {
                if (row.RowState != System.Data.DataRowState.Deleted && row.ID == (int)viewType) return row;
            }
            return null;
        }
    }
}

namespace TELBEZO.RET.PlotterAndExporter
{
    // Descriptions of the searches the view tree adds for a whole document (written from their callers).
    internal static class ExportStrings
    {
        internal const string AllViewsOnly = "All views only";
        internal const string SheetsOnly = "Sheets only";
    }

    internal static class PlotterAndExporterConstants
    {
        // Between a format's name and its extension in a format node's text ("PDF - .pdf").
        internal const string FORMAT_SEPARATOR = " - ";
    }

    // Where a view row of the export log came from.
    internal enum ProcessRecordSource
    {
        INTERACTIVE_VIEWSHEETRECORD = 0,
        SCHEDULED_VIEWSHEETRECORD = 1
    }

    internal static partial class Common
    {
        // The dashboard element names events are logged under.
        internal static class _GC
        {
            internal const string DashboardElementName_General_General = "General";
        }
    }

    partial class UserSettings
    {
        internal static class Identification
        {
            internal const string XmlFileExtension = ".xml";
        }
    }
}

namespace TELBEZO.RET.PlotterAndExporter
{
    // What an export does when a file it writes cannot be written (written from its callers).
    internal enum FileErrorHandlingOption
    {
        Prompt,
        Skip,
        Stop
    }
}

namespace TELBEZO.RET.PlotterAndExporter
{
    partial class WildcardComparer
    {
        // A pattern of '*' and '?' wildcards, matched as the regular expression it stands for.
        internal WildcardComparer(string pattern) : base(ProcessWildcards(pattern)) { }

        internal WildcardComparer(string pattern, System.Text.RegularExpressions.RegexOptions options) : base(ProcessWildcards(pattern), options) { }
    }
}
