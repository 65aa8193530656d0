using TELBEZO.PAL.Models;
using System;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// Represents a summarized instance of Revit warnings for ease of reference for the PAL user.
    /// </summary>
    public class LogWarningSummaryDTO
    {
        /// <summary>
        /// Unique id for the log warning summary.
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// Identifier for the link between the log warning summary and the log.
        /// </summary>
        public Guid DocSessionID { get; set; }

        /// <summary>
        /// Description of the Revit warning.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Revit element Ids, in string format, that this warning refers to.
        /// </summary>
        public string ElementIds { get; set; }

        /// <summary>
        /// Date/time of the session log.
        /// </summary>
        public DateTimeOffset LogDateTime { get; set; }

        /// <summary>
        /// Assignment of system log information to the summarized Revit warnings.
        /// </summary>
        public LogDocSessionDTO LogDocument { get; set; }

    }
}
