/*
 * Converts a list of LogWarningOldDTO entries into new LogWarningDTO entries for one session,
 * copying every warning detail except the integer ids.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.Models
{
    public class LogWarningUpgrader
    {
        /// <summary>
        /// The old integer DocSessionID is replaced by guid for all results. A null list or element
        /// throws, and an empty list gives an empty list.
        /// </summary>
        public static List<LogWarningDTO> Upgrade(List<LogWarningOldDTO> oldList, Guid guid)
        {
            List<LogWarningDTO> upgradeEntries = new List<LogWarningDTO>();
            foreach (LogWarningOldDTO oldDTO in oldList)
            {
                // ID and LogDocument are not assigned here.
                LogWarningDTO newDTO = new LogWarningDTO
                {
                    DocSessionID =  guid,
                    WarningId = oldDTO.WarningId,
                    Severity = oldDTO.Severity,
                    Description = oldDTO.Description,
                    ElementId = oldDTO.ElementId,
                    ElementName = oldDTO.ElementName,
                    LevelName = oldDTO.LevelName,
                    Workset = oldDTO.Workset,
                    WarningDateTime = oldDTO.WarningDateTime
                };
                // One output per input, in the same order.
                upgradeEntries.Add(newDTO);
            }

            return upgradeEntries;
        }
    }
}
