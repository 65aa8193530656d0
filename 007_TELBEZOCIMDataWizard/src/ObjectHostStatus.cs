using System;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Describes availability of nested objects
    /// </summary>
    [Flags]
    enum ObjectHostStatus
    {
        None = 0,
        /// <summary>
        /// Direct and Nested are single bits, so they combine; All equals Direct | Nested.
        /// </summary>
        Direct = 1,
        Nested = 2,
        All = 3
    }
}
