/*
 * Converts LogViewTypeDTO entries into LogViewTypeObj child records that all belong to one
 * document session.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.Shared
{
    public class LogViewTypeUpgrader
    {
        /// <summary>
        /// Returns a new list in input order with one object per DTO, each stamped with the same
        /// guid; an empty list gives an empty result, and a null list throws when the foreach
        /// starts.
        /// </summary>
        public static List<LogViewTypeObj> Upgrade(List<LogViewTypeDTO> oldList, Guid guid)
        {
            List<LogViewTypeObj> modelList = new List<LogViewTypeObj>();
            foreach (LogViewTypeDTO item in oldList)
            {
                // The DTO's ViewDateTime becomes the inherited LogDate.
                LogViewTypeObj model = new LogViewTypeObj()
                {
                    DocSessionId = guid,
                    ViewTypeName = item.ViewTypeName,

                    ViewCt = item.ViewCt,

                    LogDate = item.ViewDateTime
                };
                modelList.Add(model);
            }
            return modelList;
        }
    }
}
