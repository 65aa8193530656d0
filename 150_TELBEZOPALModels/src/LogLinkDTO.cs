/*
 * Holds one logged link (path, short file name, type, status, user and time), tied to a document
 * session by a Guid.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogLinkDTO
    {
        public System.Guid ID { get; set; }
        public System.Guid DocSessionID { get; set; }
        public string LinkPath { get; set; }
        public string LinkShortFileName { get; set; }
        public string LinkType { get; set; }
        public string LinkStatus { get; set; }
        public string UserName { get; set; }
        public System.DateTime LinksDateTime { get; set; }
        /// <summary>
        /// Session object reference, kept beside the DocSessionID value.
        /// </summary>
        public LogDocSessionDTO LogDocument { get; set; }

    }
}
