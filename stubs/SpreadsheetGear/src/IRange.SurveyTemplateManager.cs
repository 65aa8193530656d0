// Stands in for SpreadsheetGear.IRange (members SurveyTemplateManager calls): addressing, formats, validation, data tables.
namespace SpreadsheetGear
{
    public partial interface IRange : System.Collections.IEnumerable
    {
        IRange this[string address] { get; }
        IRange this[int row1, int column1, int row2, int column2] { get; }
        IRange Columns { get; }
        double ColumnWidth { get; set; }
        string NumberFormat { get; set; }
        string Formula { get; set; }
        bool WrapText { get; set; }
        HAlign HorizontalAlignment { get; set; }
        IInterior Interior { get; }
        IValidation Validation { get; }
        void Select();
        void AutoFilter();
        /// <summary>Writes the table's rows from the range's top-left cell (headers first unless NoColumnHeaders).</summary>
        void CopyFromDataTable(System.Data.DataTable dataTable, Data.SetDataFlags flags);
    }
}
