/*
 * Holds one count of views for a named view type within a document session, with the time the
 * count was taken, Guid keys and a link to the session object. Properties store any value
 * unchecked.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogViewTypeDTO
    {
        Guid id;
        /// <summary>
        /// Guid key here, where LogViewTypeOldDTO uses an int.
        /// </summary>
        Guid docSessionID;
        string viewTypeName;
        int viewCt;
        DateTime viewDateTime;
        LogDocSessionDTO logDocument;

        public Guid ID { get { return id; } set { id = value; } }
        public Guid DocSessionID { get { return docSessionID; } set { docSessionID = value; } }
        public string ViewTypeName { get { return viewTypeName; } set { viewTypeName = value; } }

        public int ViewCt { get { return viewCt; } set { viewCt = value; } }

        public DateTime ViewDateTime { get { return viewDateTime; } set { viewDateTime = value; } }

        public LogDocSessionDTO LogDocument { get { return logDocument; } set { logDocument = value; } }

        public LogViewTypeDTO() { }
    }
}
