using TELBEZO.PAL.Models;
using System;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// Represents a document location part of a syutem log in the system.
    /// </summary>
    public class LogViewTypeDTO
    {
        /// <summary>
        /// Unique id for the document location in the table.
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// Identifier for the link between each log document location and each system log.
        /// </summary>
        public Guid DocSessionID { get; set; }

        /// <summary>
        /// Name of the document location file path.
        /// </summary>
        public string ViewTypeName { get; set; }

        /// <summary>
        /// Number of times the file path has been accessed.
        /// </summary>
        public int ViewCt { get; set; }

        /// <summary>
        /// Date/time of the session log.
        /// </summary>
        public DateTimeOffset ViewDateTime { get; set; }

        /// <summary>
        /// Assignment of system log information to the document location.
        /// </summary>
        public LogDocSessionDTO LogDocument { get; set; }
    }
}
