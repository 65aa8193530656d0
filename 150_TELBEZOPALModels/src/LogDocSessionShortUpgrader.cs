/*
 * Builds a LogDocSessionShortDTO from a LogDocSessionShortOldDTO in one static call, copying every
 * field unchanged except the key.
 */
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.Models
{
    public class LogDocSessionShortUpgrader
    {
         [MethodImpl(MethodImplOptions.NoInlining)]
        public static LogDocSessionShortDTO Upgrade(LogDocSessionShortOldDTO oldVersion,  Guid guid)
        {
            return new LogDocSessionShortDTO
            {
                ID = guid,
                ProjectID =          oldVersion.ProjectID,
                CompanyID =          oldVersion.CompanyID,
                UserName =           oldVersion.UserName,
                CentralFileName =    oldVersion.CentralFileName,
                ShortFileName =      oldVersion.ShortFileName,
                DocDateTime =        oldVersion.DocDateTime,
                STCDateTime =        oldVersion.STCDateTime,
                HasClosed = oldVersion.HasClosed
            };
        }
    }
}
