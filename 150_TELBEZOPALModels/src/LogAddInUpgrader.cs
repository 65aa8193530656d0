/*
 * Converts a list of old integer-keyed log entries into Guid-keyed entries, one output per input
 * in the same order.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System;
namespace TELBEZO.PAL.Models
{
    public class LogAddInUpgrader
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<LogAddInDTO> Upgrade(List<LogAddInOldDTO> oldList, Guid guid)
        {
            List<LogAddInDTO> newList = new List<LogAddInDTO>();
            // A null oldList throws here; every output shares the single guid as its session and
            // keeps ID as Guid.Empty.
            foreach (LogAddInOldDTO oldItem in oldList) {
                LogAddInDTO newItem = new LogAddInDTO() {
                    DocSessionID = guid,
                    Name = oldItem.Name,
                    LogDateTime = oldItem.LogDateTime
                };
                newList.Add(newItem);
            }

            return newList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogAddInUpgrader()
        {
        }
    }
}
