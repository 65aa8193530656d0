using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// A utility class for converting LogWarningSummaryDTO warnings into LogWarningSummaryObj warnings.
    /// </summary>
    public class LogWarningSummaryUpgrader
    {
        /// <summary>
        /// Method for converting LogWarningSummaryDTO warnings into LogWarningSummaryObj warnings.
        /// </summary>
        /// <param name="oldList">List of LogWarningSummaryDTO obejcts holding all the warnings in a model.</param>
        /// <param name="guid">Guid of the LogDocSessionDTO, the document the warnings come from.</param>
        /// <returns>List of LogWarningSummaryObj warnings.</returns>
        public static List<LogWarningSummaryObj> Upgrade(List<LogWarningSummaryDTO> oldList, Guid guid)
        {
            // One summary entity is made per stored record, in input order; an empty input gives
            // an empty list and a null list throws.
            List<LogWarningSummaryObj> newList = new List<LogWarningSummaryObj>();
            foreach (LogWarningSummaryDTO old in oldList)
            {
                // WarningCt is not copied because the stored record has no count, so it stays
                // zero; the caller's guid replaces the record's own DocSessionID.
                LogWarningSummaryObj newWarning = new LogWarningSummaryObj()
                {
                    DocSessionId = guid,
                    Description = old.Description,
                    ElementIds = old.ElementIds,
                    LogDate = old.LogDateTime
                };
                newList.Add(newWarning);
            }
            return newList;
        }
    }
}
