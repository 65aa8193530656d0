/*
 * Builds a LogPrintDTO from a LogPrintOldDTO by copying the job, user, result and timing fields,
 * and takes the session link from the supplied Guid.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogPrintUpgrader
    {
        public static LogPrintDTO Upgrade(LogPrintOldDTO oldVersion, Guid guid)
        {
            // ID and LogDocument are left unset, and a null oldVersion throws
            // NullReferenceException.
            return new LogPrintDTO
            {
                DocSessionID = guid,
                JobID = oldVersion.JobID,
                UserName = oldVersion.UserName,
                Printed = oldVersion.Printed,
                Failed = oldVersion.Failed,
                PrintCt = oldVersion.PrintCt,
                FailCt = oldVersion.FailCt,
                JobStart = oldVersion.JobStart,
                JobEnd = oldVersion.JobEnd,
            };
        }
    }
}
