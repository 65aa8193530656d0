using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Meta class to save the Custom input data stored by the user in the datagrid.
    /// </summary>
    public class CustomCellValue
    {
        #region Properties

        /// <summary>
        /// Row Id
        /// </summary>
        public long RowId { get; set; }

        /// <summary>
        /// Colulmn Name against which custom value is stored.
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// Custom Value stored by the user in the datagrid
        /// </summary>
        public string Value { get; set; }

        #endregion
    }
}
