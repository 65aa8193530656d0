using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Civil.Settings;
using SpreadsheetGear;

namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>
    /// LayerBoss's workbooks: a drawing's layers (one sheet a drawing) and object layers exported with lists of the
    /// values each column takes, the empty drawing layers template, and a layer or object layer sheet read back.
    /// </summary>
    internal static class SpreadsheetFunctions
    {
        private const string YesNo = "Yes,No";

        /// <summary>The current drawing's layers on the first sheet of a new workbook, named after the drawing.</summary>
        internal static IWorkbook ExportDrawingLayers(DataTable layers, bool plotStyleMode, string lineTypes, string lineWeights, string plotStyles, bool backgroundColor)
        {
            return ExportDrawingLayers(null, layers, Commands.GetCurrentDrawingName(), plotStyleMode, lineTypes, lineWeights, plotStyles, backgroundColor);
        }

        /// <summary>
        /// A drawing's layers on a sheet of their own, added to the workbook (a new one when none is given). A drawing
        /// whose plot styles go by colour has no Plot Style column. With backgroundColor each Color cell is filled with
        /// the layer's colour where the sheet can show it (a true colour or one of the seven named index colours).
        /// </summary>
        internal static IWorkbook ExportDrawingLayers(IWorkbook workbook, DataTable layers, string drawingName, bool plotStyleMode, string lineTypes, string lineWeights, string plotStyles, bool backgroundColor)
        {
            if (plotStyleMode && layers.Columns.Contains(Common.DrawingLayersColumnHeaders[Common.LAYER_PLOTSTYLE]))
                layers.Columns.Remove(Common.DrawingLayersColumnHeaders[Common.LAYER_PLOTSTYLE]);

            IWorksheet worksheet = AddWorksheet(ref workbook, drawingName);
            List<string> headers = layers.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            SetHeaderRow(worksheet, headers);
            worksheet.Cells["A2"].CopyFromDataTable(layers, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);

            if (backgroundColor)
            {
                int colorColumn = headers.IndexOf(Common.DrawingLayersColumnHeaders[Common.LAYER_COLOR]);
                for (int row = 0; row < layers.Rows.Count; row++)
                {
                    Color? fill = SheetColor(layers.Rows[row][colorColumn].ToString());
                    if (fill.HasValue)
                        worksheet.Cells[row + 1, colorColumn].Interior.Color = fill.Value;
                }
            }

            AddDrawingLayerValidation(workbook, worksheet, headers, lineTypes, lineWeights, plotStyles);
            FinishSheet(worksheet);
            return workbook;
        }

        /// <summary>An empty drawing layers sheet: the headers and the lists of values each column takes.</summary>
        internal static IWorkbook ExportDrawingLayerExcelTemplate(string lineTypes, string lineWeights, string plotStyles)
        {
            IWorkbook workbook = null;
            IWorksheet worksheet = AddWorksheet(ref workbook, "Drawing Layers");
            List<string> headers = Common.DrawingLayersColumnHeaders.ToList();
            SetHeaderRow(worksheet, headers);
            AddDrawingLayerValidation(workbook, worksheet, headers, lineTypes, lineWeights, plotStyles);
            FinishSheet(worksheet);
            return workbook;
        }

        /// <summary>A drawing's object layers (Common.ObjectLayerColumnHeaders), with the modifiers and Yes/No to choose from.</summary>
        internal static IWorkbook ExportObjectLayersToSpreadSheet(DataTable objectLayers)
        {
            IWorkbook workbook = null;
            IWorksheet worksheet = AddWorksheet(ref workbook, "Object Layers");
            List<string> headers = objectLayers.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            SetHeaderRow(worksheet, headers);
            worksheet.Cells["A2"].CopyFromDataTable(objectLayers, SpreadsheetGear.Data.SetDataFlags.NoColumnHeaders);
            AddListValidation(workbook, worksheet, "Modifiers", Common.OBJECT_MODIFIER, string.Join(",", Enum.GetNames(typeof(ObjectLayerModifierType))));
            AddListValidation(workbook, worksheet, "Locked", Common.OBJECT_LOCKED, YesNo);
            FinishSheet(worksheet);
            return workbook;
        }

        /// <summary>An object layers sheet to start from: the current drawing's object layers.</summary>
        internal static IWorkbook CreateSampleWorkbook()
        {
            return ExportObjectLayersToSpreadSheet(Commands.GetObjectLayers(Common.CurrentDrawing));
        }

        /// <summary>
        /// The first sheet of a layer or object layer workbook as a table of texts, its columns in the order of
        /// Common.DrawingLayersColumnHeaders (Plot Style may be missing) or Common.ObjectLayerColumnHeaders, whatever
        /// order the sheet has them in; rows with no value are left out. A sheet whose headers are not all of one of
        /// those sets, or repeat one, gives a table named "Invalid Table".
        /// </summary>
        internal static DataTable ImportLayerSpreadsheet(string filePath)
        {
            IWorkbook workbook = Factory.GetWorkbook(filePath);
            IWorksheet worksheet = workbook.Worksheets[0];
            IRange used = worksheet.UsedRange;
            int rowCount = used.Row + used.RowCount;
            int columnCount = used.Column + used.ColumnCount;

            List<string> headers = Enumerable.Range(0, columnCount).Select(c => worksheet.Cells[0, c].Text.Trim()).ToList();
            while (headers.Count > 0 && headers[headers.Count - 1].Length == 0)
                headers.RemoveAt(headers.Count - 1);

            DataTable table = new DataTable();
            string plotStyle = Common.DrawingLayersColumnHeaders[Common.LAYER_PLOTSTYLE];
            string[] columns = headers.Contains(Common.ObjectLayerColumnHeaders[0], StringComparer.OrdinalIgnoreCase)
                ? Common.ObjectLayerColumnHeaders
                : Common.DrawingLayersColumnHeaders.Where(h => h != plotStyle || headers.Contains(plotStyle, StringComparer.OrdinalIgnoreCase)).ToArray();
            bool valid = headers.Distinct(StringComparer.OrdinalIgnoreCase).Count() == headers.Count
                         && headers.Count == columns.Length
                         && columns.All(c => headers.Contains(c, StringComparer.OrdinalIgnoreCase));
            if (!valid)
            {
                table.TableName = "Invalid Table";
                return table;
            }

            List<int> source = columns.Select(c => headers.FindIndex(h => string.Equals(h, c, StringComparison.OrdinalIgnoreCase))).ToList();
            foreach (string column in columns)
                table.Columns.Add(column, typeof(string)).Caption = column;
            for (int row = 1; row < rowCount; row++)
            {
                object[] values = source.Select(c => (object)worksheet.Cells[row, c].Text).ToArray();
                if (values.Any(v => !string.IsNullOrEmpty((string)v)))
                    table.Rows.Add(values);
            }
            return table;
        }

        private static IWorksheet AddWorksheet(ref IWorkbook workbook, string name)
        {
            IWorksheet worksheet;
            if (workbook == null)
            {
                // A new workbook has one sheet, which the sheet to name is.
                workbook = Factory.GetWorkbook();
                worksheet = workbook.Worksheets[0];
            }
            else
            {
                worksheet = workbook.Worksheets.Add();
            }

            // A sheet name has at most 31 characters, none of :\/?*[] and is not used twice in a workbook.
            string sheetName = new string(name.Select(c => ":\\/?*[]".IndexOf(c) >= 0 ? '_' : c).ToArray());
            sheetName = sheetName.Substring(0, Math.Min(31, sheetName.Length));
            IWorksheets sheets = workbook.Worksheets;
            List<string> others = Enumerable.Range(0, sheets.Count - 1).Select(s => sheets[s].Name).ToList();
            for (int i = 2; others.Contains(sheetName, StringComparer.OrdinalIgnoreCase); i++)
            {
                string suffix = " (" + i + ")";
                sheetName = sheetName.Substring(0, Math.Min(31 - suffix.Length, sheetName.Length)) + suffix;
            }
            worksheet.Name = sheetName;
            return worksheet;
        }

        private static void SetHeaderRow(IWorksheet worksheet, List<string> headers)
        {
            IRange headerRow = worksheet.Cells[0, 0, 0, headers.Count - 1];
            for (int c = 0; c < headers.Count; c++)
                worksheet.Cells[0, c].Value = headers[c];
            headerRow.Interior.Color = SpreadsheetGear.Colors.LightGray;
            headerRow.Font.Bold = true;
            headerRow.HorizontalAlignment = HAlign.Center;
            headerRow.AutoFilter();
        }

        private static void FinishSheet(IWorksheet worksheet)
        {
            worksheet.UsedRange.Columns.AutoFit();
            worksheet.Cells[1, 0].Select();
            worksheet.WindowInfo.FreezePanes = true;
            worksheet.Select();
        }

        private static void AddDrawingLayerValidation(IWorkbook workbook, IWorksheet worksheet, List<string> headers, string lineTypes, string lineWeights, string plotStyles)
        {
            string[] names = Common.DrawingLayersColumnHeaders;
            foreach (int yesNoColumn in new[] { Common.LAYER_ON, Common.LAYER_FREEZE, Common.LAYER_NEWVPFREEZE, Common.LAYER_LOCK, Common.LAYER_PLOT })
                AddListValidation(workbook, worksheet, "YesNo", headers.IndexOf(names[yesNoColumn]), YesNo);
            AddListValidation(workbook, worksheet, "Linetypes", headers.IndexOf(names[Common.LAYER_LINETYPE]), lineTypes);
            AddListValidation(workbook, worksheet, "LineWeights", headers.IndexOf(names[Common.LAYER_LINEWEIGHT]), lineWeights);
            AddListValidation(workbook, worksheet, "PlotStyles", headers.IndexOf(names[Common.LAYER_PLOTSTYLE]), plotStyles);

            int transparency = headers.IndexOf(names[Common.LAYER_TRANSPARENCY]);
            if (transparency >= 0)
            {
                // The layers' transparency goes from 0 (none) to 90 percent.
                worksheet.Cells[1, transparency].EntireColumn.Validation.Add(ValidationType.WholeNumber, ValidationAlertStyle.Stop,
                    ValidationOperator.Between, "0", "90");
                worksheet.Cells[0, transparency].Validation.Delete();
            }
        }

        /// <summary>
        /// Lets a column (from its second row) take only the listed values. A list longer than a cell's validation can
        /// hold goes to a hidden sheet of its own, one value a row. An absent column or an empty list adds nothing.
        /// </summary>
        private static void AddListValidation(IWorkbook workbook, IWorksheet worksheet, string listName, int column, string values)
        {
            if (column < 0 || string.IsNullOrEmpty(values))
                return;
            string formula = values;
            if (values.Length >= 255)
            {
                IWorksheet listSheet = workbook.Worksheets.Add();
                listSheet.Name = listName + (workbook.Worksheets.Count + 100);
                listSheet.Visible = SheetVisibility.Hidden;
                string[] items = values.Split(',');
                for (int i = 0; i < items.Length; i++)
                    listSheet.Cells[i, 0].Value = items[i];
                formula = string.Format("={0}!$A$1:$A${1}", listSheet.Name, items.Length);
            }
            worksheet.Cells[1, column].EntireColumn.Validation.Add(ValidationType.List, ValidationAlertStyle.Stop, ValidationOperator.Between, formula, "");
            worksheet.Cells[0, column].Validation.Delete();
        }

        /// <summary>The sheet colour of a layer colour's text: "R,G,B", or the name or index (1 to 7) of a named index colour.</summary>
        private static Color? SheetColor(string layerColor)
        {
            string[] rgb = layerColor.Split(',');
            byte r, g, b;
            if (rgb.Length == 3 && byte.TryParse(rgb[0], out r) && byte.TryParse(rgb[1], out g) && byte.TryParse(rgb[2], out b))
                return new Color(r, g, b);
            int index;
            Colors named;
            if (!int.TryParse(layerColor, out index))
                index = Enum.TryParse(layerColor, true, out named) ? (int)named : 0;
            switch (index)
            {
                case 1: return new Color(255, 0, 0);
                case 2: return new Color(255, 255, 0);
                case 3: return new Color(0, 255, 0);
                case 4: return new Color(0, 255, 255);
                case 5: return new Color(0, 0, 255);
                case 6: return new Color(255, 0, 255);
                case 7: return new Color(255, 255, 255);
                default: return null;
            }
        }
    }
}
