// Stands in for SpreadsheetGear's range (members SurveyTemplateManager calls) over a ClosedXML worksheet.
using System.Collections;
using System.Data;
using System.Linq;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Range
    {
        private bool WholeSheet => rowCount >= 1048576 && columnCount >= 16384;
        private bool WholeColumns => rowCount >= 1048576;

        public IRange this[string address]
        {
            get
            {
                IXLRange r = sheet.Range(address);
                return new Range(sheet, row + r.RangeAddress.FirstAddress.RowNumber - 1, column + r.RangeAddress.FirstAddress.ColumnNumber - 1,
                    r.RangeAddress.LastAddress.RowNumber - r.RangeAddress.FirstAddress.RowNumber + 1,
                    r.RangeAddress.LastAddress.ColumnNumber - r.RangeAddress.FirstAddress.ColumnNumber + 1);
            }
        }

        public IRange this[int row1, int column1, int row2, int column2] =>
            new Range(sheet, row + row1, column + column1, row2 - row1 + 1, column2 - column1 + 1);

        public IRange Columns => this;

        public double ColumnWidth
        {
            get => sheet.Column(column + 1).Width;
            set { for (int c = column + 1; c <= column + columnCount; c++) sheet.Column(c).Width = value; }
        }

        private IXLStyle Style => WholeSheet ? sheet.Style : WholeColumns ? sheet.Columns(column + 1, column + columnCount).Style
            : WholeRows ? sheet.Rows(row + 1, row + rowCount).Style : XLRange.Style;

        public string NumberFormat
        {
            get => Style.NumberFormat.Format;
            set => Style.NumberFormat.Format = value;
        }

        public string Formula
        {
            get => Cell.HasFormula ? "=" + Cell.FormulaA1 : Cell.GetString();
            set
            {
                // Entered as if typed: a formula, a number or else text.
                if (value != null && value.StartsWith("=")) Cell.FormulaA1 = value.Substring(1);
                else if (double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out double number)) Cell.Value = number;
                else Cell.Value = value;
            }
        }

        public bool WrapText
        {
            get => Style.Alignment.WrapText;
            set => Style.Alignment.WrapText = value;
        }

        public HAlign HorizontalAlignment
        {
            get => Style.Alignment.Horizontal == XLAlignmentHorizontalValues.Center ? HAlign.Center
                 : Style.Alignment.Horizontal == XLAlignmentHorizontalValues.Left ? HAlign.Left
                 : Style.Alignment.Horizontal == XLAlignmentHorizontalValues.Right ? HAlign.Right : HAlign.General;
            set => Style.Alignment.Horizontal = value == HAlign.Center ? XLAlignmentHorizontalValues.Center
                 : value == HAlign.Left ? XLAlignmentHorizontalValues.Left
                 : value == HAlign.Right ? XLAlignmentHorizontalValues.Right : XLAlignmentHorizontalValues.General;
        }

        public IInterior Interior => new Interior(Style);

        public IValidation Validation => new Validation(sheet, XLRange);

        public void Select() => Cell.SetActive();

        public void AutoFilter() => XLRange.SetAutoFilter();

        public void CopyFromDataTable(DataTable dataTable, Data.SetDataFlags flags)
        {
            int r = row + 1;
            if ((flags & Data.SetDataFlags.NoColumnHeaders) == 0)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++) sheet.Cell(r, column + 1 + c).Value = dataTable.Columns[c].ColumnName;
                r++;
            }
            foreach (DataRow dataRow in dataTable.Rows)
            {
                if (dataRow.RowState == DataRowState.Deleted) continue;
                for (int c = 0; c < dataTable.Columns.Count; c++)
                    new Range(sheet, r - 1, column + c, 1, 1).Value = dataRow[c] is System.DBNull ? null : dataRow[c];
                r++;
            }
        }

        public IEnumerator GetEnumerator()
        {
            for (int r = 0; r < rowCount; r++)
                for (int c = 0; c < columnCount; c++)
                    yield return this[r, c];
        }
    }

    internal class Interior : IInterior
    {
        private readonly IXLStyle style;

        internal Interior(IXLStyle style) { this.style = style; }

        public Color Color
        {
            get { var c = style.Fill.BackgroundColor.Color; return new Color(c.R, c.G, c.B); }
            set => style.Fill.BackgroundColor = XLColor.FromArgb(value.R, value.G, value.B);
        }
    }

    internal partial class Validation : IValidation
    {
        private readonly IXLWorksheet sheet;
        private readonly IXLRange range;

        internal Validation(IXLWorksheet sheet, IXLRange range) { this.sheet = sheet; this.range = range; }

        public void Add(ValidationType type, ValidationAlertStyle alertStyle, ValidationOperator type2, string formula1, string formula2)
        {
            IXLDataValidation v = range.CreateDataValidation();
            v.ErrorStyle = alertStyle == ValidationAlertStyle.Stop ? XLErrorStyle.Stop : alertStyle == ValidationAlertStyle.Warning ? XLErrorStyle.Warning : XLErrorStyle.Information;
            if (type == ValidationType.List)
            {
                if (formula1.StartsWith("=")) v.List(sheet.Workbook.Range(formula1.Substring(1)));
                else v.List("\"" + formula1 + "\"", true);
            }
            else if (type == ValidationType.Decimal) v.Decimal.Between(formula1, formula2);
            else if (type == ValidationType.WholeNumber) v.WholeNumber.Between(formula1, formula2);
        }

        /// <summary>Takes the range out of every validation covering it; the rest of each validation stays.</summary>
        public void Delete()
        {
            var d = range.RangeAddress;
            int top = d.FirstAddress.RowNumber, bottom = d.LastAddress.RowNumber, left = d.FirstAddress.ColumnNumber, right = d.LastAddress.ColumnNumber;
            foreach (IXLDataValidation v in sheet.DataValidations.GetAllInRange(d).ToList())
            {
                foreach (IXLRange r in v.Ranges.ToList())
                {
                    var a = r.RangeAddress;
                    int t = a.FirstAddress.RowNumber, b = a.LastAddress.RowNumber, l = a.FirstAddress.ColumnNumber, rt = a.LastAddress.ColumnNumber;
                    if (b < top || t > bottom || rt < left || l > right) continue;
                    v.RemoveRange(r);
                    if (t < top) v.AddRange(sheet.Range(t, l, top - 1, rt));
                    if (b > bottom) v.AddRange(sheet.Range(bottom + 1, l, b, rt));
                    if (l < left) v.AddRange(sheet.Range(System.Math.Max(t, top), l, System.Math.Min(b, bottom), left - 1));
                    if (rt > right) v.AddRange(sheet.Range(System.Math.Max(t, top), right + 1, System.Math.Min(b, bottom), rt));
                }
            }
        }

        public bool ShowError
        {
            get { foreach (var v in sheet.DataValidations.GetAllInRange(range.RangeAddress)) return v.ShowErrorMessage; return true; }
            set { foreach (var v in sheet.DataValidations.GetAllInRange(range.RangeAddress)) v.ShowErrorMessage = value; }
        }
    }
}
