/*
 * Plain settable data holder pairing a sheet number and name with a selection flag.
 */
namespace TELBEZO.CIM.PipePlanner.Classes
{
    partial class Sheets
    {
        public int sheetID { get; set; }
        public string SheetName { get; set; }
        public bool IsSelected { get; set; }
    }
}
