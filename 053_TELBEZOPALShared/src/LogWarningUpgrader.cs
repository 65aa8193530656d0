using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// A utility class for converting LogWarningDTO warnings into LogWarningObj warnings.
    /// </summary>
    public class LogWarningUpgrader
    {
        /// <summary>
        /// Method for converting LogWarningDTO warnings into LogWarningObj warnings.
        /// </summary>
        /// <param name="oldList">List of LogWarningDTO obejcts holding all the warnings in a model.</param>
        /// <param name="guid">Guid of the LogDocSessionDTO, the document the warnings come from.</param>
        /// <returns>List of LogWarningObj warnings.</returns>
        public static List<LogWarningObj> Upgrade(List<LogWarningDTO> oldList, Guid guid)
        {
            // Each stored warning becomes exactly one entity, in input order, so an empty input
            // list gives an empty result and a null list throws on enumeration.
            List<LogWarningObj> newList = new List<LogWarningObj>();
            foreach (LogWarningDTO old in oldList)
            {
                // The caller's guid replaces the record's own DocSessionID, tying every warning to
                // one document session; the old ID and HashValue are not carried over.
                LogWarningObj newWarning = new LogWarningObj()
                {
                    DocSessionId = guid,
                    WarningId = old.WarningId,
                    Severity = old.Severity,
                    Description = old.Description,
                    ElementId = old.ElementId,
                    ElementName = old.ElementName,
                    LevelName = old.LevelName,
                    Workset = old.Workset,
                    LogDate = old.WarningDateTime
                };
                newList.Add(newWarning);
            }
            return newList;
        }
    }
}
