/*
 * Describes a single document session in slim form: session, organization and project identifiers,
 * file names, user and machine, local file size, two timestamps, opening duration and session
 * hours. All members are plain settable properties with no derived values. NotMapped keeps Entity
 * Framework from mapping the class to a table.
 */
namespace TELBEZO.PAL.Shared
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [NotMapped]
    public class ViewDocSessionSlimObj
    {
        /// <summary>
        /// The three Guid fields are non-nullable and default to Guid.Empty rather than null when
        /// never assigned.
        /// </summary>
        private System.Guid id;
        private System.Guid organizationId;
        private System.Guid projectId;
        /// <summary>
        /// The centralFileName and shortFileName fields are independent strings. Neither is derived
        /// from the other here, so both must be filled.
        /// </summary>
        private System.String centralFileName;
        private System.String shortFileName;
        private System.String userName;
        private System.String machineName;
        /// <summary>
        /// localFileSizeMB and openingDuration are doubles whereas sessionHours is a decimal.
        /// Combining them in arithmetic needs an explicit conversion, and the two types round
        /// differently.
        /// </summary>
        private System.Double localFileSizeMB;
        /// <summary>
        /// stcDate and logDate are nullable, so an absent timestamp stays null instead of falling
        /// back to a default. Because DateTimeOffset carries its own offset, comparing the two
        /// compares instants even when their offsets differ.
        /// </summary>
        private Nullable<System.DateTimeOffset> stcDate;
        private System.Double openingDuration;
        /// <summary>
        /// sessionHours defaults to zero, so a session with no hours set reads as 0 rather than as
        /// missing.
        /// </summary>
        private System.Decimal sessionHours;
        private Nullable<System.DateTimeOffset> logDate;

        public Guid Id
        {
            get
            {
                return this.id; }
            set
            {
                this.id = value;
            }
        }

        public Guid OrganizationId
        {
            get
            {
                return this.organizationId; }
            set
            {
                this.organizationId = value;
            }
        }

        public Guid ProjectId
        {
            get
            {
                return this.projectId; }
            set
            {
                this.projectId = value;
            }
        }

        /// <summary>
        /// central name of the most recent instance
        /// </summary>
        public string CentralFileName
        {
            get
            {
                return this.centralFileName; }
            set
            {
                this.centralFileName = value;
            }
        }

        /// <summary>
        /// short name of the most recent instance
        /// </summary>
        public string ShortFileName
        {
            get
            {
                return this.shortFileName; }
            set
            {
                this.shortFileName = value;
            }
        }

        /// <summary>
        /// Name of user (prepended with domain name)
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName; }
            set
            {
                this.userName = value;
            }
        }

        /// <summary>
        /// machine name of the most recent instance
        /// </summary>
        public string MachineName
        {
            get
            {
                return this.machineName; }
            set
            {
                this.machineName = value;
            }
        }

        public double LocalFileSizeMB
        {
            get
            {
                return this.localFileSizeMB; }
            set
            {
                this.localFileSizeMB = value;
            }
        }

        /// <summary>
        /// date of file from STC Time
        /// </summary>
        public DateTimeOffset? STCDate
        {
            get
            {
                return this.stcDate; }
            set
            {
                this.stcDate = value;
            }
        }

        public double OpeningDuration
        {
            get
            {
                return this.openingDuration; }
            set
            {
                this.openingDuration = value;
            }
        }

        public decimal SessionHours
        {
            get
            {
                return this.sessionHours; }
            set
            {
                this.sessionHours = value;
            }
        }

        /// <summary>
        /// Log file entry date (UTC Time!)
        /// </summary>
        public DateTimeOffset? LogDate
        {
            get
            {
                return this.logDate; }
            set
            {
                this.logDate = value;
            }
        }
    }
}
