using TELBEZO.PAL.Models;
using System;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// Represents an instance of a Revit warning.
    /// </summary>
    public class LogWarningDTO
    {
        /// <summary>
        /// Unique id for the log warning.
        /// </summary>
        public Guid ID { get; set; }
        
        /// <summary>
        /// Identifier for the link between the log warning and the log.
        /// </summary>
        public Guid DocSessionID { get; set; }

        /// <summary>
        /// Revit warning Guid identifying the warning.
        /// </summary>
        public Guid WarningId { get; set; }

        /// <summary>
        /// Severity of the warning.
        /// </summary>
        public string Severity { get; set; }
        
        /// <summary>
        /// Description given by the Revit warning.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Element Id associated with the Revit warning.
        /// </summary>
        public int ElementId { get; set; }

        /// <summary>
        /// Element name associated with the Revit warning.
        /// </summary>
        public string ElementName { get; set; }

        /// <summary>
        /// Name of the level associated with the warning.
        /// </summary>
        public string LevelName { get; set; }

        /// <summary>
        /// Name of the workset that the element associated with the warning
        /// is checked out to.
        /// </summary>
        public string Workset { get; set; }

        /// <summary>
        /// Date/time of the session log.
        /// </summary>
        public DateTimeOffset WarningDateTime { get; set; }

        /// <summary>
        /// Assignment of system log information to the Revit warning.
        /// </summary>
        public LogDocSessionDTO LogDocument { get; set; }

    }
}
