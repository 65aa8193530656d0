/*
 * Converts a list of LogViewTypeOldDTO entries into new LogViewTypeDTO entries for one session,
 * copying the view type name, count and time of each.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.Models
{
    public class LogViewTypeUpgrader
    {
        /// <summary>
        /// The integer DocSessionId cannot fill a Guid field, so the caller's guid is the session
        /// for every result. A null list or element throws, and an empty list gives an empty list.
        /// </summary>
        public static List<LogViewTypeDTO> Upgrade(List<LogViewTypeOldDTO> oldList,Guid guid)
        {
            List<LogViewTypeDTO> upgradeEntries= new List<LogViewTypeDTO>();
            foreach (LogViewTypeOldDTO oldDTO in oldList)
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
