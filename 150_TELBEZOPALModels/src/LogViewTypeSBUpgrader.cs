/*
 * Converts a list of LogViewTypeSBDTO entries into new LogViewTypeDTO entries for one session,
 * copying the view type name, count and time of each.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.Models
{
    public class LogViewTypeSBUpgrader
    {
        /// <summary>
        /// Every output entry gets the passed guid as its session, not the entry's own
        /// DocSessionId. A null list or element throws, and an empty list gives an empty list.
        /// </summary>
        public static List<LogViewTypeDTO> Upgrade(List<LogViewTypeSBDTO> oldList,Guid guid)
        {
            List<LogViewTypeDTO> upgradeEntries= new List<LogViewTypeDTO>();
            foreach (LogViewTypeSBDTO oldDTO in oldList)
            {
                LogViewTypeDTO newDTO = new LogViewTypeDTO
                {
                    DocSessionID = guid,
                    ViewTypeName = oldDTO.ViewTypeName,
                    ViewCt = oldDTO.ViewCt,
                    ViewDateTime = oldDTO.ViewDateTime
                };
                // One output per input, in the same order.
                upgradeEntries.Add(newDTO);
            }

            return upgradeEntries;
        }
    }
}
