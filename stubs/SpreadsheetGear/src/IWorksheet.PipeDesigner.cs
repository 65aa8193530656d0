// Stands in for SpreadsheetGear.IWorksheet (members PipeDesigner calls): protection.
namespace SpreadsheetGear
{
    public partial interface IWorksheet
    {
        void Protect(string password);
        void Unprotect(string password);
        bool ProtectContents { get; set; }
    }
}
