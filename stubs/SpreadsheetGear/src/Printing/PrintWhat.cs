// Stands in for SpreadsheetGear.Printing.PrintWhat: what a print command prints.
namespace SpreadsheetGear.Printing
{
    public enum PrintWhat { Selection, Sheet, Workbook }
}
