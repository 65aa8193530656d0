/*
 * Plain data holder for one link record under a document session: path, short file name, type,
 * status and log timestamp. [NotMapped] keeps Entity Framework from mapping it to a table, and
 * every property simply stores its backing field.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.Shared
{
    [NotMapped]
    public class ViewLinkObj
    {
        public ViewLinkObj()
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
        /// <summary>
        /// Has the same name and type as ViewDocSessionSTCObj.DocSessionId; nothing here checks
        /// that a matching session exists.
        /// </summary>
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
        /// <summary>
        /// LinkPath and LinkShortFileName are set independently; the setter does not extract the
        /// file name from the path.
        /// </summary>
        public string LinkPath
        {
            get
            {
                return _linkPath;
            }
            set
            {
                _linkPath = value;
            }
        }
        public string LinkShortFileName
        {
            get
            {
                return _linkShortFileName;
            }
            set
            {
                _linkShortFileName = value;
            }
        }
        /// <summary>
        /// LinkType and LinkStatus are free strings with no validation, so any value, including
        /// null or empty, is kept as given.
        /// </summary>
        public string LinkType
        {
            get
            {
                return _linkType;
            }
            set
            {
                _linkType = value;
            }
        }
        public string LinkStatus
        {
            get
            {
                return _linkStatus;
            }
            set
            {
                _linkStatus = value;
            }
        }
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

        private string _linkPath;

        private string _linkShortFileName;

        private string _linkType;

        private string _linkStatus;

        private DateTimeOffset _logDate;
    }
}
