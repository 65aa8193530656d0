/*
 * Reads and creates view rows in the PlotterAndExporterDS typed DataSet, where each supported
 * export format has its own view table and row class. GetViewRowData takes a generic DataRow,
 * downcasts it to the typed view row that matches the given ExportFormat, and copies its columns
 * into out parameters. AddViewRow does the reverse. It looks up the format's setting row by a Guid
 * tag, pushes existing rows at or after the requested sort order down by one, adds a new typed
 * view row, and stores the two nullable wildcard columns. Both methods switch over the same nine
 * formats, and the outputs of the first line up field for field with the inputs of the second. The
 * model-compare format and any unlisted format throw in both methods.
 */
using System;

namespace TELBEZO.RET.PlotterAndExporterData {
    /// <summary>
    /// Các hàm utilities dạng full.
    /// </summary>
    public partial class ViewRowUtils {
        /// <summary>
        /// Checks the row, seeds every out parameter with a default, then lets the branch for
        /// exportFormat downcast the row and copy its columns across. The caller's exportFormat
        /// must match the table the row really belongs to. A mismatch, the model-compare format or
        /// an unlisted format each throw, so a normal return means every out value came from the
        /// row. The exception is the two nullable wildcard values, which stay null when their
        /// columns hold DBNull.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetViewRowData(
            ExportFormat exportFormat,
            System.Data.DataRow sourceExportFormatViewRow,
            out string name,
            out string sheetNumber,
            out int viewType,
            out int sortOrder,
            out bool includeInExport,
            out bool isNameWildcard,
            out bool isNameViewSheetSet,
            out int? wildcardViewType,
            out int? wildcardViewDiscipilne,
            out bool isWildcardCaseSensitive,
            out string wildcardDescription,
            out bool wildcardFilterByRevisionSequences,
            out string wildcardRevisionCustomSequences,
            out bool wildcardRevisionHighestIssued,
            out bool wildcardRevisionHighestDefined,
            out string wildcardParameterFilterSettings) {
            // The null test runs first so that a null row fails with the parameter name, instead
            // of surfacing later as the generic source-data error after a failed cast.
            if (sourceExportFormatViewRow == null) {
                throw new ArgumentNullException("sourceExportFormatViewRow");
            }

            // C# requires every out parameter to be assigned before a branch can break, so all
            // sixteen are seeded here. Each completed branch overwrites them all except the two
            // nullable wildcard values, which keep these defaults only when their columns are
            // DBNull.
            name = string.Empty;
            sheetNumber = string.Empty;
            viewType = -1;
            sortOrder = -1;
            includeInExport = false;
            isNameWildcard = false;
            isNameViewSheetSet = false;
            // default(int?) is null. It stays null when the row reports DBNull for the wildcard
            // view type, which lets a caller tell an unset value apart from a stored value such as
            // 0.
            wildcardViewType = default(int?);
            wildcardViewDiscipilne = default(int?);
            isWildcardCaseSensitive = false;
            wildcardDescription = string.Empty;
            wildcardFilterByRevisionSequences = false;
            wildcardRevisionCustomSequences = string.Empty;
            wildcardRevisionHighestIssued = false;
            wildcardRevisionHighestDefined = false;
            wildcardParameterFilterSettings = string.Empty;

            // Both messages are formatted before the switch, so GetDisplayName runs on every call
            // even when nothing is thrown. The first is used only by the model-compare branch, the
            // second by any branch whose cast fails.
            string message_TELBEZO_ModelCompareNotSupported = $"Plug-in Plot and Export do not support function of data access of Export Format \"{ExportFormatUtils.GetDisplayName(exportFormat)}\" (Export Model Compare Not Supported).";
            string message_SourceViewRowTypeNotValid = $"Plug-in Plot and Export found an error with source data for data access of Export Format \"{ExportFormatUtils.GetDisplayName(exportFormat)}\"";

            // Each supported branch has the same shape. It casts, throws on a mismatch, copies
            // seven fixed columns, copies the two nullable columns only when they are not DBNull,
            // then copies the remaining seven. A new column therefore means editing all nine
            // branches here and in AddViewRow.
            switch (exportFormat) {
                case ExportFormat.Printer:
                    // The as cast yields null instead of throwing when the row comes from another
                    // table, for example an ExportPDFViewRow passed with ExportFormat.Printer. The
                    // null test below turns that into the source-data error.
                    PlotterAndExporterDS.ExportPrinterViewRow exportPrinterViewRow = sourceExportFormatViewRow
                    as PlotterAndExporterDS.ExportPrinterViewRow;
                    if (exportPrinterViewRow == null) {
                        throw new Exception(message_SourceViewRowTypeNotValid);
                    }

                    // Name, SheetNumber, ViewType, SortOrder and the three flags are read straight
                    // through the typed getters, without the null probe used for the two wildcard
                    // columns below.
                    name = exportPrinterViewRow.Name;
                    sheetNumber = exportPrinterViewRow.SheetNumber;
                    viewType = exportPrinterViewRow.ViewType;
                    sortOrder = exportPrinterViewRow.SortOrder;
                    includeInExport = exportPrinterViewRow.IncludeInExport;
                    isNameWildcard = exportPrinterViewRow.IsNameWildcard;
                    isNameViewSheetSet = exportPrinterViewRow.IsNameViewSheetSet;
                    // Typed DataSet getters throw StrongTypingException when a column holds
                    // DBNull, so the nullable view-type column is probed first. When it is null,
                    // the out value keeps the null seeded above.
                    if (!exportPrinterViewRow.IsWildcardViewTypeNull()) {
                        wildcardViewType = exportPrinterViewRow.WildcardViewType;
                    }
                    // The discipline column gets the same probe, and its out value is likewise
                    // left null when the column is DBNull.
                    if (!exportPrinterViewRow.IsWildcardViewDisciplineNull()) {
                        wildcardViewDiscipilne = exportPrinterViewRow.WildcardViewDiscipline;
                    }
                    // The last seven wildcard settings are copied as they are, completing the
                    // field-for-field match with the arguments AddViewRow accepts.
                    isWildcardCaseSensitive = exportPrinterViewRow.IsWildcardCaseSensitive;
                    wildcardDescription = exportPrinterViewRow.WildcardDescription;
                    wildcardFilterByRevisionSequences = exportPrinterViewRow.WildcardFilterByRevisionSequences;
                    wildcardRevisionCustomSequences = exportPrinterViewRow.WildcardRevisionCustomSequences;
                    wildcardRevisionHighestIssued = exportPrinterViewRow.WildcardRevisionHighestIssued;
                    wildcardRevisionHighestDefined = exportPrinterViewRow.WildcardRevisionHighestDefined;
                    wildcardParameterFilterSettings = exportPrinterViewRow.WildcardParameterFilterSettings;

                // Leaving the switch here returns to the caller with every out parameter filled
                // from the printer row.
                break;
                // PDF rows follow the printer pattern exactly; only the typed row class in the
                // cast differs.
                case ExportFormat.PDF:
                    PlotterAndExporterDS.ExportPDFViewRow exportPDFViewRow = sourceExportFormatViewRow
                    as PlotterAndExporterDS.ExportPDFViewRow;
                    // A row from any table other than ExportPDFView fails the cast above and is
                    // reported here as invalid source data.
                    if (exportPDFViewRow == null) {
                        throw new Exception(message_SourceViewRowTypeNotValid);
                    }

                    name = exportPDFViewRow.Name;
                    sheetNumber = exportPDFViewRow.SheetNumber;
                    viewType = exportPDFViewRow.ViewType;
                    sortOrder = exportPDFViewRow.SortOrder;
                    includeInExport = exportPDFViewRow.IncludeInExport;
                    isNameWildcard = exportPDFViewRow.IsNameWildcard;
                    isNameViewSheetSet = exportPDFViewRow.IsNameViewSheetSet;
                    // As in the printer branch, the probe keeps a DBNull column from reaching the
                    // throwing typed getter.
                    if (!exportPDFViewRow.IsWildcardViewTypeNull()) {
                        wildcardViewType = exportPDFViewRow.WildcardViewType;
                    }
                    if (!exportPDFViewRow.IsWildcardViewDisciplineNull()) {
                        wildcardViewDiscipilne = exportPDFViewRow.WildcardViewDiscipline;
                    }
                    isWildcardCaseSensitive = exportPDFViewRow.IsWildcardCaseSensitive;
                    wildcardDescription = exportPDFViewRow.WildcardDescription;
                    wildcardFilterByRevisionSequences = exportPDFViewRow.WildcardFilterByRevisionSequences;
                    wildcardRevisionCustomSequences = exportPDFViewRow.WildcardRevisionCustomSequences;
                    wildcardRevisionHighestIssued = exportPDFViewRow.WildcardRevisionHighestIssued;
                    wildcardRevisionHighestDefined = exportPDFViewRow.WildcardRevisionHighestDefined;
                    wildcardParameterFilterSettings = exportPDFViewRow.WildcardParameterFilterSettings;
                break;
                // DWG rows must come from the ExportDWGView table. Any other row class fails the
                // cast and throws below, before any out value is overwritten.
                case ExportFormat.DWG:
                    PlotterAndExporterDS.ExportDWGViewRow exportDWGViewRow = sourceExportFormatViewRow
                    as PlotterAndExporterDS.ExportDWGViewRow;
                    if (exportDWGViewRow == null) {
                        throw new Exception(message_SourceViewRowTypeNotValid);
                    }

                    name = exportDWGViewRow.Name;
                    sheetNumber = exportDWGViewRow.SheetNumber;
                    viewType = exportDWGViewRow.ViewType;
                    sortOrder = exportDWGViewRow.SortOrder;
                    includeInExport = exportDWGViewRow.IncludeInExport;
                    isNameWildcard = exportDWGViewRow.IsNameWildcard;
                    isNameViewSheetSet = exportDWGViewRow.IsNameViewSheetSet;
                    // When both wildcard columns hold DBNull, both nullable outputs come back null
                    // while every other output is filled.
                    if (!exportDWGViewRow.IsWildcardViewTypeNull()) {
                        wildcardViewType = exportDWGViewRow.WildcardViewType;
                    }
                    if (!exportDWGViewRow.IsWildcardViewDisciplineNull()) {
                        wildcardViewDiscipilne = exportDWGViewRow.WildcardViewDiscipline;
                    }
                    isWildcardCaseSensitive = exportDWGViewRow.IsWildcardCaseSensitive;
                    wildcardDescription = exportDWGViewRow.WildcardDescription;
                    wildcardFilterByRevisionSequences = exportDWGViewRow.WildcardFilterByRevisionSequences;
                    wildcardRevisionCustomSequences = exportDWGViewRow.WildcardRevisionCustomSequences;
                    wildcardRevisionHighestIssued = exportDWGViewRow.WildcardRevisionHighestIssued;
                    wildcardRevisionHighestDefined = exportDWGViewRow.WildcardRevisionHighestDefined;
                    wildcardParameterFilterSettings = exportDWGViewRow.WildcardParameterFilterSettings;
                break;
                // The DXF branch uses its own view row class. A DWG row passed with
                // ExportFormat.DXF does not pass this cast.
                case ExportFormat.DXF:
                    PlotterAndExporterDS.ExportDXFViewRow exportDXFViewRow = sourceExportFormatViewRow
                    as PlotterAndExporterDS.ExportDXFViewRow;
                    if (exportDXFViewRow == null) {
                        throw new Exception(message_SourceViewRowTypeNotValid);
                    }

                    name = exportDXFViewRow.Name;
                    sheetNumber = exportDXFViewRow.SheetNumber;
                    viewType = exportDXFViewRow.ViewType;
                    sortOrder = exportDXFViewRow.SortOrder;
                    includeInExport = exportDXFViewRow.IncludeInExport;
                    isNameWildcard = exportDXFViewRow.IsNameWildcard;
                    isNameViewSheetSet = exportDXFViewRow.IsNameViewSheetSet;
                    // This is the same null-probe step as the other branches, so a DXF row with an
                    // unset wildcard view type yields null rather than an exception.
                    if (!exportDXFViewRow.IsWildcardViewTypeNull()) {
                        wildcardViewType = exportDXFViewRow.WildcardViewType;
                    }
                    if (!exportDXFViewRow.IsWildcardViewDisciplineNull()) {
                        wildcardViewDiscipilne = exportDXFViewRow.WildcardViewDiscipline;
                    }
                    isWildcardCaseSensitive = exportDXFViewRow.IsWildcardCaseSensitive;
                    wildcardDescription = exportDXFViewRow.WildcardDescription;
                    wildcardFilterByRevisionSequences = exportDXFViewRow.WildcardFilterByRevisionSequences;
                    wildcardRevisionCustomSequences = exportDXFViewRow.WildcardRevisionCustomSequences;
                    wildcardRevisionHighestIssued = exportDXFViewRow.WildcardRevisionHighestIssued;
                    wildcardRevisionHighestDefined = exportDXFViewRow.WildcardRevisionHighestDefined;
                    wildcardParameterFilterSettings = exportDXFViewRow.WildcardParameterFilterSettings;
                break;
                // DGN rows are handled like the formats above, cast to their own typed row before
                // reading.
                case ExportFormat.DGN:
                    PlotterAndExporterDS.ExportDGNViewRow exportDGNViewRow = sourceExportFormatViewRow
                    as PlotterAndExporterDS.ExportDGNViewRow;
                    if (exportDGNViewRow == null) {
                        throw new Exception(message_SourceViewRowTypeNotValid);
                    }

                    name = exportDGNViewRow.Name;
                    sheetNumber = exportDGNViewRow.SheetNumber;
                    viewType = exportDGNViewRow.ViewType;
                    sortOrder = exportDGNViewRow.SortOrder;
                    includeInExport = exportDGNViewRow.IncludeInExport;
                    isNameWildcard = exportDGNViewRow.IsNameWildcard;
                    isNameViewSheetSet = exportDGNViewRow.IsNameViewSheetSet;
                    // The probe order, view type then discipline, does not matter; each column is
                    // tested independently.
                    if (!exportDGNViewRow.IsWildcardViewTypeNull()) {
                        wildcardViewType = exportDGNViewRow.WildcardViewType;
                    }
                    if (!exportDGNViewRow.IsWildcardViewDisciplineNull()) {
                        wildcardViewDiscipilne = exportDGNViewRow.WildcardViewDiscipline;
                    }
                    isWildcardCaseSensitive = exportDGNViewRow.IsWildcardCaseSensitive;
                    wildcardDescription = exportDGNViewRow.WildcardDescription;
                    wildcardFilterByRevisionSequences = exportDGNViewRow.WildcardFilterByRevisionSequences;
                    wildcardRevisionCustomSequences = exportDGNViewRow.WildcardRevisionCustomSequences;
                    wildcardRevisionHighestIssued = exportDGNViewRow.WildcardRevisionHighestIssued;
                    wildcardRevisionHighestDefined = exportDGNViewRow.WildcardRevisionHighestDefined;
                    wildcardParameterFilterSettings = exportDGNViewRow.WildcardParameterFilterSettings;
                break;
                // One enum value covers both DWF and DWFx, so both share this single typed row
                // class and table.
                case ExportFormat.DWF_DWFx:
                    PlotterAndExporterDS.ExportDWFDWFxViewRow exportDWFDWFxViewRow = sourceExportFormatViewRow
                    as PlotterAndExporterDS.ExportDWFDWFxViewRow;
                    if (exportDWFDWFxViewRow == null) {
                        throw new Exception(message_SourceViewRowTypeNotValid);
                    }

                    name = exportDWFDWFxViewRow.Name;
                    sheetNumber = exportDWFDWFxViewRow.SheetNumber;
                    viewType = exportDWFDWFxViewRow.ViewType;
                    sortOrder = exportDWFDWFxViewRow.SortOrder;
                    includeInExport = exportDWFDWFxViewRow.IncludeInExport;
                    isNameWildcard = exportDWFDWFxViewRow.IsNameWildcard;
                    isNameViewSheetSet = exportDWFDWFxViewRow.IsNameViewSheetSet;
                    // Wildcard view type is copied only when present. Otherwise the seeded null
                    // stands, the same as in every other branch.
                    if (!exportDWFDWFxViewRow.IsWildcardViewTypeNull()) {
                        wildcardViewType = exportDWFDWFxViewRow.WildcardViewType;
                    }
                    if (!exportDWFDWFxViewRow.IsWildcardViewDisciplineNull()) {
                        wildcardViewDiscipilne = exportDWFDWFxViewRow.WildcardViewDiscipline;
                    }
                    isWildcardCaseSensitive = exportDWFDWFxViewRow.IsWildcardCaseSensitive;
                    wildcardDescription = exportDWFDWFxViewRow.WildcardDescription;
                    wildcardFilterByRevisionSequences = exportDWFDWFxViewRow.WildcardFilterByRevisionSequences;
                    wildcardRevisionCustomSequences = exportDWFDWFxViewRow.WildcardRevisionCustomSequences;
                    wildcardRevisionHighestIssued = exportDWFDWFxViewRow.WildcardRevisionHighestIssued;
                    wildcardRevisionHighestDefined = exportDWFDWFxViewRow.WildcardRevisionHighestDefined;
                    wildcardParameterFilterSettings = exportDWFDWFxViewRow.WildcardParameterFilterSettings;
                break;
                // Navisworks rows are copied with the same sixteen outputs, so callers need no
                // special case for this format.
                case ExportFormat.Navisworks:
                    PlotterAndExporterDS.ExportNavisworksViewRow exportNavisworksViewRow = sourceExportFormatViewRow
                    as PlotterAndExporterDS.ExportNavisworksViewRow;
                    if (exportNavisworksViewRow == null) {
                        throw new Exception(message_SourceViewRowTypeNotValid);
                    }

                    name = exportNavisworksViewRow.Name;
                    sheetNumber = exportNavisworksViewRow.SheetNumber;
                    viewType = exportNavisworksViewRow.ViewType;
                    sortOrder = exportNavisworksViewRow.SortOrder;
                    includeInExport = exportNavisworksViewRow.IncludeInExport;
                    isNameWildcard = exportNavisworksViewRow.IsNameWildcard;
                    isNameViewSheetSet = exportNavisworksViewRow.IsNameViewSheetSet;
                    // The two nullable columns are again guarded by their Is...Null methods before
                    // the typed getter runs.
                    if (!exportNavisworksViewRow.IsWildcardViewTypeNull()) {
                        wildcardViewType = exportNavisworksViewRow.WildcardViewType;
                    }
                    if (!exportNavisworksViewRow.IsWildcardViewDisciplineNull()) {
                        wildcardViewDiscipilne = exportNavisworksViewRow.WildcardViewDiscipline;
                    }
                    isWildcardCaseSensitive = exportNavisworksViewRow.IsWildcardCaseSensitive;
                    wildcardDescription = exportNavisworksViewRow.WildcardDescription;
                    wildcardFilterByRevisionSequences = exportNavisworksViewRow.WildcardFilterByRevisionSequences;
                    wildcardRevisionCustomSequences = exportNavisworksViewRow.WildcardRevisionCustomSequences;
                    wildcardRevisionHighestIssued = exportNavisworksViewRow.WildcardRevisionHighestIssued;
                    wildcardRevisionHighestDefined = exportNavisworksViewRow.WildcardRevisionHighestDefined;
                    wildcardParameterFilterSettings = exportNavisworksViewRow.WildcardParameterFilterSettings;
                break;
                // Model compare throws without looking at the row, so even a valid row of any
                // class ends here. The seeded defaults never reach the caller because of the
                // throw.
                case ExportFormat.TELBEZO_Model_Compare:
                    throw new Exception(message_TELBEZO_ModelCompareNotSupported);
                // The IFC branch resumes the common pattern. It is placed after model compare, but
                // ordering has no effect in a switch on distinct constants.
                case ExportFormat.IFC:
                    PlotterAndExporterDS.ExportIFCViewRow exportIFCViewRow = sourceExportFormatViewRow
                    as PlotterAndExporterDS.ExportIFCViewRow;
                    if (exportIFCViewRow == null) {
                        throw new Exception(message_SourceViewRowTypeNotValid);
                    }

                    name = exportIFCViewRow.Name;
                    sheetNumber = exportIFCViewRow.SheetNumber;
                    viewType = exportIFCViewRow.ViewType;
                    sortOrder = exportIFCViewRow.SortOrder;
                    includeInExport = exportIFCViewRow.IncludeInExport;
                    isNameWildcard = exportIFCViewRow.IsNameWildcard;
                    isNameViewSheetSet = exportIFCViewRow.IsNameViewSheetSet;
                    // The view-type probe behaves as in the earlier branches.
                    if (!exportIFCViewRow.IsWildcardViewTypeNull()) {
                        wildcardViewType = exportIFCViewRow.WildcardViewType;
                    }
                    if (!exportIFCViewRow.IsWildcardViewDisciplineNull()) {
                        wildcardViewDiscipilne = exportIFCViewRow.WildcardViewDiscipline;
                    }
                    isWildcardCaseSensitive = exportIFCViewRow.IsWildcardCaseSensitive;
                    wildcardDescription = exportIFCViewRow.WildcardDescription;
                    wildcardFilterByRevisionSequences = exportIFCViewRow.WildcardFilterByRevisionSequences;
                    wildcardRevisionCustomSequences = exportIFCViewRow.WildcardRevisionCustomSequences;
                    wildcardRevisionHighestIssued = exportIFCViewRow.WildcardRevisionHighestIssued;
                    wildcardRevisionHighestDefined = exportIFCViewRow.WildcardRevisionHighestDefined;
                    wildcardParameterFilterSettings = exportIFCViewRow.WildcardParameterFilterSettings;
                break;
                // FBX is the last supported format, handled like the rest.
                case ExportFormat.FBX:
                    PlotterAndExporterDS.ExportFBXViewRow exportFBXViewRow = sourceExportFormatViewRow
                    as PlotterAndExporterDS.ExportFBXViewRow;
                    if (exportFBXViewRow == null) {
                        throw new Exception(message_SourceViewRowTypeNotValid);
                    }
                    
                    name = exportFBXViewRow.Name;
                    sheetNumber = exportFBXViewRow.SheetNumber;
                    viewType = exportFBXViewRow.ViewType;
                    sortOrder = exportFBXViewRow.SortOrder;
                    includeInExport = exportFBXViewRow.IncludeInExport;
                    isNameWildcard = exportFBXViewRow.IsNameWildcard;
                    isNameViewSheetSet = exportFBXViewRow.IsNameViewSheetSet;
                    // The FBX wildcard view type follows the same DBNull-to-null mapping.
                    if (!exportFBXViewRow.IsWildcardViewTypeNull()) {
                        wildcardViewType = exportFBXViewRow.WildcardViewType;
                    }
                    if (!exportFBXViewRow.IsWildcardViewDisciplineNull()) {
                        wildcardViewDiscipilne = exportFBXViewRow.WildcardViewDiscipline;
                    }
                    isWildcardCaseSensitive = exportFBXViewRow.IsWildcardCaseSensitive;
                    wildcardDescription = exportFBXViewRow.WildcardDescription;
                    wildcardFilterByRevisionSequences = exportFBXViewRow.WildcardFilterByRevisionSequences;
                    wildcardRevisionCustomSequences = exportFBXViewRow.WildcardRevisionCustomSequences;
                    wildcardRevisionHighestIssued = exportFBXViewRow.WildcardRevisionHighestIssued;
                    wildcardRevisionHighestDefined = exportFBXViewRow.WildcardRevisionHighestDefined;
                    wildcardParameterFilterSettings = exportFBXViewRow.WildcardParameterFilterSettings;
                break;
                // This branch is reached for any ExportFormat value not listed, including a number
                // cast into the enum. ToString then prints that number, whereas the other messages
                // use the display name.
                default:
                    throw new Exception($"Plug-in Plot and Export cannot found Export Format: \"{exportFormat.ToString()}\"");
            }
        }

        /// <summary>
        /// Adds a new view row for exportFormat under the setting row identified by
        /// destinationNodeTag and returns it as a plain DataRow. Its arguments mirror
        /// GetViewRowData's outputs, so a row read there can be re-added here. Each branch resolves
        /// the setting row, shifts existing sort orders to open a slot at sortOrder, adds the row,
        /// and then writes the nullable wildcard columns. Callers cast the result back to the
        /// format's typed row for typed access.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Data.DataRow AddViewRow(
            PlotterAndExporterDS.PlotAndExportConfigRow PlotAndExportConfigRow,
            ExportFormat exportFormat,
            string name,
            string sheetNumber,
            int viewType,
            int sortOrder,
            bool includeInExport,
            bool isNameWildcard,
            bool isNameViewSheetSet,
            int? wildcardViewType,
            int? wildcardViewDiscipilne,
            bool isWildcardCaseSensitive,
            string wildcardDescription,
            bool wildcardFilterByRevisionSequences,
            string wildcardRevisionCustomSequences,
            bool wildcardRevisionHighestIssued,
            bool wildcardRevisionHighestDefined,
            string wildcardParameterFilterSettings,
            Guid destinationNodeTag) {
            // The config row is needed for both the setting-row lookup and reaching the DataSet,
            // so it is checked before either.
            if (PlotAndExportConfigRow == null) {
                throw new ArgumentNullException("PlotAndExportConfigRow");
            }

            // Of the string arguments only the description is turned from null into an empty
            // string; the others reach the typed Add method unchanged.
            if (wildcardDescription == null) {
                wildcardDescription = string.Empty;
            }

            // Every completed branch assigns result, and the other paths throw, so the method does
            // not return null.
            System.Data.DataRow result = null;

            // No source-data message is needed here because the branches create rows instead of
            // casting a row handed in.
            string message_TELBEZO_ModelCompareNotSupported = $"Plug-in Plot and Export do not support function of data access of Export Format \"{ExportFormatUtils.GetDisplayName(exportFormat)}\" (Export Model Compare Not Supported).";

            // The DataSet is reached through the config row's table, so the config row must belong
            // to a table of a PlotterAndExporterDS. The new view row is added to that same
            // DataSet.
            PlotterAndExporterDS plotterAndExporterDS = (PlotterAndExporterDS)PlotAndExportConfigRow.Table.DataSet;
            switch (exportFormat) {
                case ExportFormat.Printer:
                // The setting row is resolved before any sort order changes, so an exception from
                // this lookup leaves the existing rows as they were.
                PlotterAndExporterDS.ExportPrinterSettingRow exportPrinterSettingRow =
                    PlotAndExportConfigRow.GetSingleExportPrinterSettingRowWithID(destinationNodeTag);
                // The loop walks every printer view row in the table, not only those under this
                // setting row, so the shift applies across the whole table. For example, orders 0,
                // 1, 2 with a requested sortOrder of 1 become 0, 2, 3, and the new row takes 1. A
                // requested order above all existing ones shifts nothing.
                foreach (PlotterAndExporterDS.ExportPrinterViewRow eachExportPlotterViewRow in plotterAndExporterDS.ExportPrinterView) {
                    // The field values of a Deleted row cannot be read through its current
                    // version, so such rows are skipped and keep their old order.
                    if (eachExportPlotterViewRow.RowState != System.Data.DataRowState.Deleted) {
                        if (eachExportPlotterViewRow.SortOrder >= sortOrder) {
                            eachExportPlotterViewRow.SortOrder += 1;    //Tăng lên 1 để mình thêm row vào ở trước (giả sử ở giữa có 1 khoảng sortord, mà mình sửa 1 cái lên sortord trùng với sortord cũ -> thì auto tăng lên cho khi thêm row mới vào sẽ đúng vị trí)
                        }
                    }
                }

                // The row is added only after the loop. Added first, it would be shifted itself to
                // sortOrder + 1, and adding during the foreach would alter the collection being
                // enumerated. The two -1 values fill the wildcard view type and discipline slots
                // and are replaced just below.
                PlotterAndExporterDS.ExportPrinterViewRow newExportPlotterViewRow =
                 plotterAndExporterDS.ExportPrinterView.AddExportPrinterViewRow(exportPrinterSettingRow, name, sheetNumber,
                 viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, -1, -1,
                 isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences,
                 wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined,
                 wildcardParameterFilterSettings);
                // A null argument becomes DBNull through SetWildcardViewTypeNull. This matches the
                // IsWildcardViewTypeNull test in GetViewRowData, so a null survives a
                // read-then-add round trip instead of staying -1.
                if (wildcardViewType != null) {
                   newExportPlotterViewRow.WildcardViewType = (int)wildcardViewType;
                } else {
                   newExportPlotterViewRow.SetWildcardViewTypeNull();
                }
                // The discipline column gets the same treatment: a value when given, otherwise
                // DBNull in place of the -1 placeholder.
                if (wildcardViewDiscipilne != null) {
                   newExportPlotterViewRow.WildcardViewDiscipline = (int)wildcardViewDiscipilne;
                } else {
                   newExportPlotterViewRow.SetWildcardViewDisciplineNull();
                }
                // The typed row is stored as a DataRow so that all branches can share one return
                // type.
                result = newExportPlotterViewRow;
               break;

                // In the PDF branch the lookup, shift, add and null mapping run in the same order
                // as for the printer.
                case ExportFormat.PDF:
                PlotterAndExporterDS.ExportPDFSettingRow exportPDFSettingRow =
                    PlotAndExportConfigRow.GetSingleExportPDFSettingRowWithID(destinationNodeTag);
                // Only the ExportPDFView table is shifted here; rows of other formats keep their
                // sort orders.
                foreach (PlotterAndExporterDS.ExportPDFViewRow eachExportPDFViewRow in plotterAndExporterDS.ExportPDFView) {
                    if (eachExportPDFViewRow.RowState != System.Data.DataRowState.Deleted) {
                        if (eachExportPDFViewRow.SortOrder >= sortOrder) {
                            eachExportPDFViewRow.SortOrder += 1;    //Tăng lên 1 để mình thêm row vào ở trước (giả sử ở giữa có 1 khoảng sortord, mà mình sửa 1 cái lên sortord trùng với sortord cũ -> thì auto tăng lên cho khi thêm row mới vào sẽ đúng vị trí)
                        }
                    }
                }
                // The -1 placeholders are passed because the typed Add method takes plain ints for
                // the two wildcard columns.
                PlotterAndExporterDS.ExportPDFViewRow newExportPDFViewRow =
                    plotterAndExporterDS.ExportPDFView.AddExportPDFViewRow(exportPDFSettingRow, name, sheetNumber,
                    viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, -1, -1,
                    isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences,
                    wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined,
                    wildcardParameterFilterSettings);
                    if (wildcardViewType != null) {
                    newExportPDFViewRow.WildcardViewType = (int)wildcardViewType;
                } else {
                    newExportPDFViewRow.SetWildcardViewTypeNull();
                }
                if (wildcardViewDiscipilne != null) {
                    newExportPDFViewRow.WildcardViewDiscipline = (int)wildcardViewDiscipilne;
                } else {
                    newExportPDFViewRow.SetWildcardViewDisciplineNull();
                }
                result = newExportPDFViewRow;
                break;
                // The DWG branch resolves its own setting row type; the same Guid is looked up in
                // the DWG setting table.
                case ExportFormat.DWG:
                PlotterAndExporterDS.ExportDWGSettingRow exportDWGSettingRow =
                    PlotAndExportConfigRow.GetSingleExportDWGSettingRowWithID(destinationNodeTag);
                // With a requested sortOrder of 0, every non-deleted DWG view row moves down by
                // one.
                foreach (PlotterAndExporterDS.ExportDWGViewRow eachExportDWGViewRow in plotterAndExporterDS.ExportDWGView) {
                    if (eachExportDWGViewRow.RowState != System.Data.DataRowState.Deleted) {
                        if (eachExportDWGViewRow.SortOrder >= sortOrder) {
                            eachExportDWGViewRow.SortOrder += 1;    //Tăng lên 1 để mình thêm row vào ở trước (giả sử ở giữa có 1 khoảng sortord, mà mình sửa 1 cái lên sortord trùng với sortord cũ -> thì auto tăng lên cho khi thêm row mới vào sẽ đúng vị trí)
                        }
                    }
                }
                PlotterAndExporterDS.ExportDWGViewRow newExportDWGViewRow =
                    plotterAndExporterDS.ExportDWGView.AddExportDWGViewRow(exportDWGSettingRow, name, sheetNumber,
                    viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, -1, -1,
                    isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences,
                    wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined,
                    wildcardParameterFilterSettings);
                    // The DWG wildcard view type is overwritten or set to DBNull, so the -1 passed
                    // above never remains.
                    if (wildcardViewType != null) {
                    newExportDWGViewRow.WildcardViewType = (int)wildcardViewType;
                } else {
                    newExportDWGViewRow.SetWildcardViewTypeNull();
                }
                if (wildcardViewDiscipilne != null) {
                    newExportDWGViewRow.WildcardViewDiscipline = (int)wildcardViewDiscipilne;
                } else {
                    newExportDWGViewRow.SetWildcardViewDisciplineNull();
                }
                result = newExportDWGViewRow;
                break;
                // The DXF branch repeats the printer sequence against the DXF setting and view
                // tables.
                case ExportFormat.DXF:
                PlotterAndExporterDS.ExportDXFSettingRow exportDXFSettingRow =
                    PlotAndExportConfigRow.GetSingleExportDXFSettingRowWithID(destinationNodeTag);
                // Rows whose order is below the requested value are left alone, which keeps their
                // relative order intact.
                foreach (PlotterAndExporterDS.ExportDXFViewRow eachExportDXFViewRow in plotterAndExporterDS.ExportDXFView) {
                    if (eachExportDXFViewRow.RowState != System.Data.DataRowState.Deleted) {
                        if (eachExportDXFViewRow.SortOrder >= sortOrder) {
                            eachExportDXFViewRow.SortOrder += 1;    //Tăng lên 1 để mình thêm row vào ở trước (giả sử ở giữa có 1 khoảng sortord, mà mình sửa 1 cái lên sortord trùng với sortord cũ -> thì auto tăng lên cho khi thêm row mới vào sẽ đúng vị trí)
                        }
                    }
                }
                PlotterAndExporterDS.ExportDXFViewRow newExportDXFViewRow =
                    plotterAndExporterDS.ExportDXFView.AddExportDXFViewRow(exportDXFSettingRow, name, sheetNumber,
                    viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, -1, -1,
                    isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences,
                    wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined,
                    wildcardParameterFilterSettings);
                    if (wildcardViewType != null) {
                    newExportDXFViewRow.WildcardViewType = (int)wildcardViewType;
                } else {
                    newExportDXFViewRow.SetWildcardViewTypeNull();
                }
                if (wildcardViewDiscipilne != null) {
                    newExportDXFViewRow.WildcardViewDiscipline = (int)wildcardViewDiscipilne;
                } else {
                    newExportDXFViewRow.SetWildcardViewDisciplineNull();
                }
                result = newExportDXFViewRow;
                break;
                // The DGN branch follows the same steps with the DGN typed tables.
                case ExportFormat.DGN:
                PlotterAndExporterDS.ExportDGNSettingRow exportDGNSettingRow =
                    PlotAndExportConfigRow.GetSingleExportDGNSettingRowWithID(destinationNodeTag);
                // Shifting before the add guarantees the new row's order is unique among
                // non-deleted rows only if the existing orders were unique to begin with.
                foreach (PlotterAndExporterDS.ExportDGNViewRow eachExportDGNViewRow in plotterAndExporterDS.ExportDGNView) {
                    if (eachExportDGNViewRow.RowState != System.Data.DataRowState.Deleted) {
                        if (eachExportDGNViewRow.SortOrder >= sortOrder) {
                            eachExportDGNViewRow.SortOrder += 1;    //Tăng lên 1 để mình thêm row vào ở trước (giả sử ở giữa có 1 khoảng sortord, mà mình sửa 1 cái lên sortord trùng với sortord cũ -> thì auto tăng lên cho khi thêm row mới vào sẽ đúng vị trí)
                        }
                    }
                }
                PlotterAndExporterDS.ExportDGNViewRow newExportDGNViewRow =
                    plotterAndExporterDS.ExportDGNView.AddExportDGNViewRow(exportDGNSettingRow, name, sheetNumber,
                    viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, -1, -1,
                    isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences,
                    wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined,
                    wildcardParameterFilterSettings);
                    if (wildcardViewType != null) {
                    newExportDGNViewRow.WildcardViewType = (int)wildcardViewType;
                } else {
                    newExportDGNViewRow.SetWildcardViewTypeNull();
                }
                if (wildcardViewDiscipilne != null) {
                    newExportDGNViewRow.WildcardViewDiscipline = (int)wildcardViewDiscipilne;
                } else {
                    newExportDGNViewRow.SetWildcardViewDisciplineNull();
                }
                result = newExportDGNViewRow;
                break;
                // DWF and DWFx share this one branch, one setting table and one view table.
                case ExportFormat.DWF_DWFx:
                PlotterAndExporterDS.ExportDWFDWFxSettingRow exportDWFDWFxSettingRow =
                    PlotAndExportConfigRow.GetSingleExportDWFDWFxSettingRowWithID(destinationNodeTag);
                // Deleted DWF_DWFx rows are skipped here too, since their fields cannot be read.
                foreach (PlotterAndExporterDS.ExportDWFDWFxViewRow eachExportDWFDWFxViewRow in plotterAndExporterDS.ExportDWFDWFxView) {
                    if (eachExportDWFDWFxViewRow.RowState != System.Data.DataRowState.Deleted) {
                        if (eachExportDWFDWFxViewRow.SortOrder >= sortOrder) {
                            eachExportDWFDWFxViewRow.SortOrder += 1;    //Tăng lên 1 để mình thêm row vào ở trước (giả sử ở giữa có 1 khoảng sortord, mà mình sửa 1 cái lên sortord trùng với sortord cũ -> thì auto tăng lên cho khi thêm row mới vào sẽ đúng vị trí)
                        }
                    }
                }
                PlotterAndExporterDS.ExportDWFDWFxViewRow newExportDWFDWFxViewRow =
                    plotterAndExporterDS.ExportDWFDWFxView.AddExportDWFDWFxViewRow(exportDWFDWFxSettingRow, name, sheetNumber,
                    viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, -1, -1,
                    isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences,
                    wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined,
                    wildcardParameterFilterSettings);
                    if (wildcardViewType != null) {
                    newExportDWFDWFxViewRow.WildcardViewType = (int)wildcardViewType;
                } else {
                    newExportDWFDWFxViewRow.SetWildcardViewTypeNull();
                }
                if (wildcardViewDiscipilne != null) {
                    newExportDWFDWFxViewRow.WildcardViewDiscipline = (int)wildcardViewDiscipilne;
                } else {
                    newExportDWFDWFxViewRow.SetWildcardViewDisciplineNull();
                }
                result = newExportDWFDWFxViewRow;
                break;
                // Navisworks rows get the same shift, add and nullable mapping as every other
                // supported format.
                case ExportFormat.Navisworks:
                PlotterAndExporterDS.ExportNavisworksSettingRow exportNavisworksSettingRow =
                    PlotAndExportConfigRow.GetSingleExportNavisworksSettingRowWithID(destinationNodeTag);
                foreach (PlotterAndExporterDS.ExportNavisworksViewRow eachExportNavisworksViewRow in plotterAndExporterDS.ExportNavisworksView) {
                    if (eachExportNavisworksViewRow.RowState != System.Data.DataRowState.Deleted) {
                        if (eachExportNavisworksViewRow.SortOrder >= sortOrder) {
                            eachExportNavisworksViewRow.SortOrder += 1;    //Tăng lên 1 để mình thêm row vào ở trước (giả sử ở giữa có 1 khoảng sortord, mà mình sửa 1 cái lên sortord trùng với sortord cũ -> thì auto tăng lên cho khi thêm row mới vào sẽ đúng vị trí)
                        }
                    }
                }
                // The new Navisworks row is created already attached to its table and parented to
                // the resolved setting row.
                PlotterAndExporterDS.ExportNavisworksViewRow newExportNavisworksViewRow =
                    plotterAndExporterDS.ExportNavisworksView.AddExportNavisworksViewRow(exportNavisworksSettingRow, name, sheetNumber,
                    viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, -1, -1,
                    isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences,
                    wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined,
                    wildcardParameterFilterSettings);
                    if (wildcardViewType != null) {
                    newExportNavisworksViewRow.WildcardViewType = (int)wildcardViewType;
                } else {
                    newExportNavisworksViewRow.SetWildcardViewTypeNull();
                }
                if (wildcardViewDiscipilne != null) {
                    newExportNavisworksViewRow.WildcardViewDiscipline = (int)wildcardViewDiscipilne;
                } else {
                    newExportNavisworksViewRow.SetWildcardViewDisciplineNull();
                }
                result = newExportNavisworksViewRow;
                break;
                // Model compare has no view table, so it throws before any row is read or changed.
                case ExportFormat.TELBEZO_Model_Compare:
                throw new Exception(message_TELBEZO_ModelCompareNotSupported);
                // The IFC branch resumes the common pattern against the IFC setting and view
                // tables.
                case ExportFormat.IFC:
                PlotterAndExporterDS.ExportIFCSettingRow exportIFCSettingRow =
                    PlotAndExportConfigRow.GetSingleExportIFCSettingRowWithID(destinationNodeTag);
                // The IFC sort-order shift covers all non-deleted IFC view rows, whatever setting
                // row they belong to.
                foreach (PlotterAndExporterDS.ExportIFCViewRow eachExportIFCViewRow in plotterAndExporterDS.ExportIFCView) {
                    if (eachExportIFCViewRow.RowState != System.Data.DataRowState.Deleted) {
                        if (eachExportIFCViewRow.SortOrder >= sortOrder) {
                            eachExportIFCViewRow.SortOrder += 1;    //Tăng lên 1 để mình thêm row vào ở trước (giả sử ở giữa có 1 khoảng sortord, mà mình sửa 1 cái lên sortord trùng với sortord cũ -> thì auto tăng lên cho khi thêm row mới vào sẽ đúng vị trí)
                        }
                    }
                }
                PlotterAndExporterDS.ExportIFCViewRow newExportIFCViewRow =
                    plotterAndExporterDS.ExportIFCView.AddExportIFCViewRow(exportIFCSettingRow, name, sheetNumber,
                    viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, -1, -1,
                    isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences,
                    wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined,
                    wildcardParameterFilterSettings);
                    if (wildcardViewType != null) {
                    newExportIFCViewRow.WildcardViewType = (int)wildcardViewType;
                } else {
                    newExportIFCViewRow.SetWildcardViewTypeNull();
                }
                if (wildcardViewDiscipilne != null) {
                    newExportIFCViewRow.WildcardViewDiscipline = (int)wildcardViewDiscipilne;
                } else {
                    newExportIFCViewRow.SetWildcardViewDisciplineNull();
                }
                result = newExportIFCViewRow;
                break;
                // FBX is the last supported format and follows the same four steps.
                case ExportFormat.FBX:
                PlotterAndExporterDS.ExportFBXSettingRow exportFBXSettingRow =
                    PlotAndExportConfigRow.GetSingleExportFBXSettingRowWithID(destinationNodeTag);
                foreach (PlotterAndExporterDS.ExportFBXViewRow eachExportFBXViewRow in plotterAndExporterDS.ExportFBXView) {
                    if (eachExportFBXViewRow.RowState != System.Data.DataRowState.Deleted) {
                        if (eachExportFBXViewRow.SortOrder >= sortOrder) {
                            eachExportFBXViewRow.SortOrder += 1;    //Tăng lên 1 để mình thêm row vào ở trước (giả sử ở giữa có 1 khoảng sortord, mà mình sửa 1 cái lên sortord trùng với sortord cũ -> thì auto tăng lên cho khi thêm row mới vào sẽ đúng vị trí)
                        }
                    }
                }
                PlotterAndExporterDS.ExportFBXViewRow newExportFBXViewRow =
                    plotterAndExporterDS.ExportFBXView.AddExportFBXViewRow(exportFBXSettingRow, name, sheetNumber,
                    viewType, sortOrder, includeInExport, isNameWildcard, isNameViewSheetSet, -1, -1,
                    isWildcardCaseSensitive, wildcardDescription, wildcardFilterByRevisionSequences,
                    wildcardRevisionCustomSequences, wildcardRevisionHighestIssued, wildcardRevisionHighestDefined,
                    wildcardParameterFilterSettings);
                    // After these two assignments the FBX row holds either the given wildcard
                    // values or DBNull, never the -1 placeholders.
                    if (wildcardViewType != null) {
                    newExportFBXViewRow.WildcardViewType = (int)wildcardViewType;
                } else {
                    newExportFBXViewRow.SetWildcardViewTypeNull();
                }
                if (wildcardViewDiscipilne != null) {
                    newExportFBXViewRow.WildcardViewDiscipline = (int)wildcardViewDiscipilne;
                } else {
                    newExportFBXViewRow.SetWildcardViewDisciplineNull();
                }
                result = newExportFBXViewRow;
                break;
                // This branch is reached for any value missing from the switch. It throws before
                // the DataSet is changed, because only the branches above touch rows.
                default:
                    throw new Exception($"Plug-in Plot and Export cannot found Export Format: \"{exportFormat.ToString()}\"");
            }
            // Here result is the new typed row, already added to its table with its sort order
            // slot opened.
            return result;
        }
    }
}
