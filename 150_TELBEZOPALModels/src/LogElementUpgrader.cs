/*
 * Converts a list of old element log entries into new ones, one per item and in the same order,
 * with every entry given the caller's Guid as its DocSessionID.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.Models
{
    public class LogElementUpgrader
    {
        public static List<LogElementDTO> Upgrade(List<LogElementOldDTO> oldList, Guid guid)
        {
            List<LogElementDTO> newList = new List<LogElementDTO>();

            // An empty list gives an empty result, and a null list throws at the foreach.
            foreach (LogElementOldDTO item in oldList)
            {
                LogElementDTO newVersion = new LogElementDTO()
                {
                    DocSessionID = guid,
                    ElementId = item.ElementId,
                    ActionType = item.ActionType,
                    LogDateTime = item.LogDateTime
                };

                newList.Add(newVersion);
            }

            return newList;
        }
    }
}
