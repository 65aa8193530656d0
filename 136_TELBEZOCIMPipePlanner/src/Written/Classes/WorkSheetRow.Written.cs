namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class WorkSheetRow
    {
        /// <summary>The row's position in the sheet.</summary>
        public int sequence => index;
    }
}
