// Stands in for SpreadsheetGear's worksheet (members PipeDesigner calls): protection of a ClosedXML worksheet. As in
// SpreadsheetGear, protection stops edits made in a workbook view, not those made through the API.
namespace SpreadsheetGear
{
    internal partial class Worksheet
    {
        public void Protect(string password)
        {
            if (!Sheet.IsProtected) Sheet.Protect(password);
        }

        /// <summary>Throws when the sheet is protected with another password.</summary>
        public void Unprotect(string password)
        {
            if (Sheet.IsProtected) Sheet.Unprotect(password);
        }

        public bool ProtectContents
        {
            get => Sheet.IsProtected;
            set { if (value) Protect(null); else Sheet.Unprotect(); }
        }
    }
}
