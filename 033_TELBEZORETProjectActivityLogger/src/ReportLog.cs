/*
 * Sends document-session and report records to the log service through the shared SendLogAsync
 * helper, first setting whether the document has closed. Both methods are async void, so callers
 * start them and carry on without being able to await the send.
 */
using System.Collections.Generic;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;
using static TELBEZO.RET.ProjectActivityLogger.Common;
using System;

namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class ReportLog
    {
        public static async void LogDocSession(LogDocSessionDTO log, string centralPath, bool hasClosed, bool isWorkshared)
        {
            _ = string.Empty;
            _ = string.Empty;
           
            log.HasClosed = hasClosed;
            await SendLogAsync(log, Obfuscate.Decrypt(9370), log.ID, isWorkshared);

        }

        public static async void LogReport(string viewString, bool hasClosed, bool isWorkshared, LogDocSessionDTO logDoc, LogEventDTO logEvent, LogMachineDTO logMach, LogSummaryDTO logSummary)
        {
            _ = string.Empty;
            _ = string.Empty;
            logDoc.HasClosed = hasClosed;


            List<object> objectList = new List<object>
            {
                logDoc, logEvent,logMach,logSummary
            };
            // The four records go out as one list, in this order, keyed by the document session's
            // ID.
            await SendLogListAsync(objectList, Obfuscate.Decrypt(9420), logDoc.ID, isWorkshared);
        }
    }
}
