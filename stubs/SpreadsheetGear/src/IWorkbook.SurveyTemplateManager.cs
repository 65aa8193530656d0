// Stands in for SpreadsheetGear.IWorkbook (members SurveyTemplateManager calls): the sheets as a DataSet.
namespace SpreadsheetGear
{
    public partial interface IWorkbook
    {
        /// <summary>One table per worksheet holding every row of its used range (the first row included) in columns
        /// Column1..ColumnN; with FormattedText each value is the text the cell shows.</summary>
        System.Data.DataSet GetDataSet(Data.GetDataFlags flags);
    }
}
