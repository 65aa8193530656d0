/*
 * Holds the same view-type count record as LogViewTypeDTO, but keyed by int ids instead of Guids,
 * with an int session id kept beside the session object link. Its int keys cannot be assigned
 * directly to LogViewTypeDTO's Guid properties.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogViewTypeOldDTO
    {
        int id;
        /// <summary>
        /// Int session key, which stays zero when never set.
        /// </summary>
        int docSessionID;
        string viewTypeName;
        int viewCt;
        DateTime viewDateTime;
        LogDocSessionDTO logDocument;

        public int ID { get { return id; } set { id = value; } }
        public int DocSessionID { get { return docSessionID; } set { docSessionID = value; } }
        public string ViewTypeName { get { return viewTypeName; } set { viewTypeName = value; } }

        public int ViewCt { get { return viewCt; } set { viewCt = value; } }

        public DateTime ViewDateTime { get { return viewDateTime; } set { viewDateTime = value; } }

        public LogDocSessionDTO LogDocument { get { return logDocument; } set { logDocument = value; } }

        public LogViewTypeOldDTO() { }
    }
}
