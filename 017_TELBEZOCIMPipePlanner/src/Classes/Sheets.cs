/*
 * Plain data holder for one sheet: a numeric ID, its name and whether it is selected.
 */
namespace TELBEZO.CIM.PipePlanner.Classes
{
    internal class Sheets
    {
        public int SheetID
        {
            get;
            set;
        }
        public string SheetName
        {
            get;
            set;
        }
        public bool IsSelected
        {
            get;
            set;
        }
    }
}
