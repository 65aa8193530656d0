using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Meta class to save the structure / pipe for excel export
    /// </summary>
    public partial class WorkSheetRow
    {
        #region Properties

        /// <summary>
        /// Gets or sets the row index
        /// </summary>
        public int index { get; set; }

        /// <summary>
        /// Gets or sets the structure / pipe id
        /// </summary>
        public long id { get; set; }

        #endregion
    }
}
