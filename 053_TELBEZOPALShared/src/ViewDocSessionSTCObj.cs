/*
 * Plain data holder for one document-session record: its ids, file names, user name, a duration
 * and a log timestamp. Every property just stores and returns its backing field with no checks.
 * Unset Guids stay Guid.Empty and unset strings stay null.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// [NotMapped] tells Entity Framework not to map this class to a database table.
    /// </summary>
    [NotMapped]
    public class ViewDocSessionSTCObj
    {
        public ViewDocSessionSTCObj()
        {
        }
        
        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public Guid DocSessionId
        {
            get
            {
                return _docSessionId;
            }
            set
            {
                _docSessionId = value;
            }
        }
        public Guid OrganizationId
        {
            get
            {
                return _organizationId;
            }
            set
            {
                _organizationId = value;
            }
        }
        /// <summary>
        /// Unlike the other ids, this one is nullable, so callers must check HasValue before
        /// reading it.
        /// </summary>
        public Guid? ProjectId
        {
            get
            {
                return _projectId;
            }
            set
            {
                _projectId = value;
            }
        }
        /// <summary>
        /// CentralFileName and ShortFileName are set separately; neither is derived from the other
        /// here.
        /// </summary>
        public string CentralFileName
        {
            get
            {
                return _centralFileName;
            }
            set
            {
                _centralFileName = value;
            }
        }
        public string ShortFileName
        {
            get
            {
                return _shortFileName;
            }
            set
            {
                _shortFileName = value;
            }
        }
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }
        /// <summary>
        /// Stored as a double with no unit fixed by this class; it stays 0 until set.
        /// </summary>
        public double EventDuration
        {
            get
            {
                return _eventDuration;
            }
            set
            {
                _eventDuration = value;
            }
        }
        /// <summary>
        /// DateTimeOffset keeps the UTC offset with the time, so values logged in different zones
        /// still compare correctly.
        /// </summary>
        public DateTimeOffset LogDate
        {
            get
            {
                return _logDate;
            }
            set
            {
                _logDate = value;
            }
        }

        private Guid _id;

        private Guid _docSessionId;

        private Guid _organizationId;

        private Guid? _projectId;

        private string _centralFileName;

        private string _shortFileName;

        private string _userName;

        private double _eventDuration;

        private DateTimeOffset _logDate;
    }
}
