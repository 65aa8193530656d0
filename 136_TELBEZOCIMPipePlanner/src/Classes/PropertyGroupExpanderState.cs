using TELBEZO.Util.LoggingTools;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Represents the expander state of the group
    /// </summary>
    public partial class PropertyGroupExpanderState
    {
        #region Properties

        /// <summary>
        /// Gets or sets the name of the expander
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets whether the item is expanded
        /// </summary>
        public bool IsExpanded { get; set; }

        #endregion
    }
}
