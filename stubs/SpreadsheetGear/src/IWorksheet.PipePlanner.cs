// Stands in for SpreadsheetGear.IWorksheet (members PipePlanner calls): copying a sheet after another and deleting it.
namespace SpreadsheetGear
{
    public partial interface IWorksheet
    {
        /// <summary>Copies this sheet to right after the given sheet and returns the copy.</summary>
        object CopyAfter(object sheet);

        void Delete();
    }
}
