using TELBEZO.PAL.Shared.Infrastructure;
using System;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// Represents an entry into a warning object log.
    /// </summary>
    public class LogWarningObj : BaseChildEntity
    {
        /// <summary>
        /// Severity of the warning.
        /// </summary>
        public string Severity { get; set; }
        
        /// <summary>
        /// Revit warning Guid identifying the warning.
        /// </summary>
        public Guid WarningId { get; set; }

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
        ///  Hash value generated from all Revit warnings.
        /// </summary>
        public string HashValue { get; set; }
    }
}
