/*
 * Converts a list of old link entries into new LogLinkDTO entries, one per input and in the same
 * order, all sharing the caller's session guid.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.Models
{
    public class LogLinkUpgrader
    {
        public static List<LogLinkDTO> Upgrade(List<LogLinkOldDTO> oldList, Guid guid)
        {
            List<LogLinkDTO> newList = new List<LogLinkDTO>();
            foreach (var old in oldList)
            {
                // ID and LogDocument are not copied; only the six path, name, type, status, user
                // and time fields carry over.
                LogLinkDTO newVersion = new LogLinkDTO()
                {
                    DocSessionID = guid,
                    LinkPath = old.LinkPath,
                    LinkShortFileName = old.LinkShortFileName,
                    LinkType = old.LinkType,
                    LinkStatus = old.LinkStatus,
                    UserName = old.UserName,
                    LinksDateTime = old.LinksDateTime,
                };
                newList.Add(newVersion);
            }

            // An empty input list gives an empty result list.
            return newList;
        }
    }
}
