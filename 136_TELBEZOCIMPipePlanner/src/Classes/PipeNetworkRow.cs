using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Meta class to save the pipe network data for excel export
    /// </summary>
    public partial class PipeNetworkRow
    {
        #region Properties

        /// <summary>
        /// Gets or sets the network id
        /// </summary>
        public long NetworkId { get; set; }

        /// <summary>
        /// Gets or sets the excel rows for this network
        /// </summary>
        public List<WorkSheetRow> Rows { get; set; }

        #endregion
    }
}
