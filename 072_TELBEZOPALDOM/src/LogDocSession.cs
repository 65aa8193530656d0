/*
 * Records one document session: who opened which file, on which machine and server, its sizes,
 * opening time, workset counts, site location data and a status, plus eleven collections of
 * related log records. The constructor gives every string an empty value, every number zero, both
 * nullable flags false and every collection an empty HashSet, so a new instance can be filled and
 * counted without null checks. The 450-character limits are MaxLength attributes, which validation
 * and schema tools can read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using TELBEZO.PAL.DOM;

namespace TELBEZO.PAL.DOM
{
    public class LogDocSession :BaseEntity
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this constructor into its callers; base() runs
        /// before the defaults below are assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogDocSession() : base()
        {
            this.MachineName = string.Empty;
            this.UserName = string.Empty;
            this.Server = string.Empty;
            this.CentralFileName = string.Empty;
            this.CentralFilePath = string.Empty;
            this.ShortFileName = string.Empty;
            this.LocalFileName = string.Empty;
            this.LocalFileSize = 0;
            this.RevitVersion = string.Empty;
            // IsAudit, AngleToTrueNorth and Status are nullable but start with false or 0, so a
            // new session reads as a definite value rather than unknown until a caller assigns
            // null.
            this.IsAudit = false;
            this.OpeningDuration = 0;
            this.WorksetCt = 0;
            this.WorksetEditCt = 0;
            this.WorksetOpenCt = 0;
            this.BasePoint = string.Empty;
            this.SurveyPoint = string.Empty;
            this.AngleToTrueNorth = 0;
            this.SiteLatLong = string.Empty;
            this.Status = false;
            this.LogAddIns = new HashSet<LogAddIn>();
            this.LogCrashes = new HashSet<LogCrash>();
            this.LogDocumentProjChanges = new HashSet<LogDocumentProjChange>();
            this.LogEvents = new HashSet<LogEvent>();
            this.LogLinks = new HashSet<LogLink>();
            this.LogMachines = new HashSet<LogMachine>();
            this.LogPrints = new HashSet<LogPrint>();
            this.LogSummaries = new HashSet<LogSummary>();
            this.LogViewTypes = new HashSet<LogViewType>();
            this.LogWarningSummaries = new HashSet<LogWarningSummary>();
            this.LogWarnings = new HashSet<LogWarning>();
        }

        /// <summary>
        /// The constructor sets neither ProjectId nor OrganizationId, so ProjectId stays null until
        /// assigned.
        /// </summary>
        public Guid? ProjectId { get; set; }

        public Guid OrganizationId { get; set; }

        [MaxLength(450)]
        public string MachineName { get; set; }

        [MaxLength(450)]
        public string UserName { get; set; }

        [MaxLength(450)]
        public string Server { get; set; }

        [MaxLength(450)]
        public string CentralFileName { get; set; }

        [MaxLength(450)]
        public string CentralFilePath { get; set; }

        [MaxLength(450)]
        public string ShortFileName { get; set; }

        [MaxLength(450)]
        public string LocalFileName { get; set; }

        /// <summary>
        /// An int size caps the stored value at int.MaxValue (2,147,483,647); a larger file size
        /// cannot be held here.
        /// </summary>
        public int LocalFileSize { get; set; }

        [MaxLength(450)]
        public string RevitVersion { get; set; }

        public bool? IsAudit { get; set; }

        public double OpeningDuration { get; set; }

        public int WorksetCt { get; set; }

        public int WorksetEditCt { get; set; }

        public int WorksetOpenCt { get; set; }

        /// <summary>
        /// BasePoint, SurveyPoint and SiteLatLong have no MaxLength, unlike the other strings, so
        /// their length is unbounded as far as these annotations go.
        /// </summary>
        public string BasePoint { get; set; }

        public string SurveyPoint { get; set; }

        public double? AngleToTrueNorth { get; set; }

        public string SiteLatLong { get; set; }

        public bool? Status { get; set; }

        /// <summary>
        /// The collections are virtual, so a derived type can override them; assigning null to one
        /// undoes the empty default the constructor set.
        /// </summary>
        public virtual ICollection<LogAddIn> LogAddIns { get; set; }

        public virtual ICollection<LogCrash> LogCrashes { get; set; }

        public virtual ICollection<LogDocumentProjChange> LogDocumentProjChanges { get; set; }

        public virtual ICollection<LogEvent> LogEvents { get; set; }

        public virtual ICollection<LogLink> LogLinks { get; set; }

        public virtual ICollection<LogMachine> LogMachines { get; set; }

        public virtual ICollection<LogPrint> LogPrints { get; set; }

        public virtual ICollection<LogSummary> LogSummaries { get; set; }

        public virtual ICollection<LogViewType> LogViewTypes { get; set; }

        public virtual ICollection<LogWarningSummary> LogWarningSummaries { get; set; }

        public virtual ICollection<LogWarning> LogWarnings { get; set; }
    }
}
