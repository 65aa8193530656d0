using System;

namespace TELBEZO.CIM.DataWizard.Enums
{
    /// <summary>
    ///  Indicates whether objects or summary(ies) display as an item(s) in a data grid.
    /// </summary>
    [Flags]
    public enum ObjectDisplayStatus
    {
        Objects = 1,
        Summary = 2,
        /// <summary>
        /// 3 equals Objects | Summary.
        /// </summary>
        ObjectsAndSummary = 3                
    }
}
