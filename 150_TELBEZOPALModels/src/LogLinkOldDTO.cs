/*
 * Earlier form of the logged link, keyed by int ID and int DocSessionID; LogLinkUpgrader maps a
 * list of these to LogLinkDTO.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogLinkOldDTO
    {
        public int ID { get; set; }
        public int DocSessionID { get; set; }
        public string LinkPath { get; set; }
        public string LinkShortFileName { get; set; }
        public string LinkType { get; set; }
        public string LinkStatus { get; set; }
        public string UserName { get; set; }
        public System.DateTime LinksDateTime { get; set; }
        public LogDocSessionDTO LogDocument { get; set; }

    }
}
