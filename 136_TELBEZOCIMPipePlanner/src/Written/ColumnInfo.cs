namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// A sheet column's header: the property it names and the unit written after it.
    /// </summary>
    public class ColumnInfo
    {
        public string HeaderName { get; set; }

        public string Unit { get; set; }
    }
}
