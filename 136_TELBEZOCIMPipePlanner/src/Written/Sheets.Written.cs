namespace TELBEZO.CIM.PipePlanner.Classes
{
    partial class Sheets
    {
        /// <summary>The sheet's position in the workbook, from 1.</summary>
        public int SheetNoInDll
        {
            get => sheetID;
            set => sheetID = value;
        }
    }
}
