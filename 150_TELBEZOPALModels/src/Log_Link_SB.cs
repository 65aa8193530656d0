/*
 * Describes a link record in an older shape and converts lists of them into LogLinkDTO objects,
 * all reassigned to one given document session.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.Models
{
    public class LogLinkSBDTO
    {
        public Guid Id { get; set; }
        public Guid DocSessionId { get; set; }
        public string LinkPath { get; set; }
        public string LinkShortFileName { get; set; }
        public string LinkType { get; set; }
        public string LinkStatus { get; set; }
        public string UserName { get; set; }
        public DateTime LinksDateTime { get; set; }
        public string CheckVal { get; set; }
        public LogDocSessionDTO LogDocument { get; set; }
    }

    public class LogLinkSBUpgrader
    {
        /// <summary>
        /// Returns a new list in input order; an empty input gives an empty list, and a null input
        /// throws when the foreach starts.
        /// </summary>
        public static List<LogLinkDTO> Upgrade(List<LogLinkSBDTO> oldList, Guid guid) 
        {
            var newList = new List<LogLinkDTO>();
            foreach (var oldLink in oldList)
            {
                // Id, CheckVal, LogDocument and the old DocSessionId are not copied; DocSessionID
                // comes from the guid argument instead.
                var newLink = new LogLinkDTO()
                {
                    DocSessionID = guid,
                    LinkPath = oldLink.LinkPath,
                    LinkShortFileName = oldLink.LinkShortFileName,
                    LinkType = oldLink.LinkType,
                    LinkStatus = oldLink.LinkStatus,
                    UserName = oldLink.UserName,
                    LinksDateTime = oldLink.LinksDateTime
                };
                newList.Add(newLink);
            }
            return newList;
        }
    }
}
