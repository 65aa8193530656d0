using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SpreadsheetGear;
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// The workbook reads and the export under the names their callers use.
    /// </summary>
    partial class ExcelOperations
    {
        internal static List<string> GetAllExcelSheetName(string filePath) => GetWorksheetNames(filePath);

        internal static List<string> GetSheetNames(string filePath) => GetWorksheetNames(filePath);

        internal static DataTable GetExcelData(string filePath, string sheetName) => GetWorksheetAsDataTable(filePath, sheetName);

        /// <summary>The worksheet's rows; the columns named in the list only, when a list is given.</summary>
        internal static DataTable ReadWorksheetData(IWorksheet worksheet, List<PropertyItem> properties, List<string> columns)
        {
            DataTable table = WorksheetToDataTable(worksheet, properties);
            if (table != null && columns != null)
            {
                foreach (var column in table.Columns.Cast<DataColumn>().Where(c => !columns.Contains(c.ColumnName)).ToList())
                {
                    table.Columns.Remove(column);
                }
            }
            return table;
        }

        /// <summary>
        /// Exports the parts with the pipe sheet's and the structure sheet's columns in the given orders (the values come
        /// from the table of the parts' attribute values, the custom columns' cells too).
        /// </summary>
        internal static bool ExportToExcel(string path, bool saveFile, List<PipeNetworkPart> parts, List<PropertyItem> properties,
            List<string> pipeColumns, List<string> structureColumns, bool isPipe, string pipeSheetName, string structureSheetName,
            bool isAppend, string startPipeCell, string startStructureCell, DataTable attributeValues)
        {
            var columns = new Dictionary<WorkbookSheet, List<string>>();
            if (pipeColumns != null) columns[WorkbookSheet.Pipe] = pipeColumns.Select(c => c.ToUpper()).ToList();
            if (structureColumns != null) columns[WorkbookSheet.Structure] = structureColumns.Select(c => c.ToUpper()).ToList();
            // The custom columns' cells, from the table.
            var customCellValues = properties.Where(p => p.IsCustomProperty && attributeValues.Columns.Contains(p.DisplayName))
                .SelectMany(p => attributeValues.Rows.Cast<DataRow>()
                    .Where(r => !string.IsNullOrEmpty(Convert.ToString(r[p.DisplayName])))
                    .Select(r => new CustomCellValue { RowId = Convert.ToInt64(r[0]), ColumnName = p.Name, Value = Convert.ToString(r[p.DisplayName]) }))
                .ToList();
            return ExportToWorkbook(path, saveFile, parts, properties, columns, customCellValues, isPipe, pipeSheetName, structureSheetName,
                isAppend, startPipeCell, startStructureCell, attributeValues);
        }
    }
}
