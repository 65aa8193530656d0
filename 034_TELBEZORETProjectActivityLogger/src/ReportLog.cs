/*
 * Posts changes to a document session's state. Write sets the close flag on the given DTO and
 * posts it as an update keyed by its ID. Write_OpenEvent sets the same flag and sends the
 * document, event, machine and summary objects together in one "Open" package. Both change the DTO
 * passed in.
 */
using TELBEZO.PAL.Models;
using System;
using System.Collections.Generic;


namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class ReportLog
    {
        public static async void Write(LogDocSessionDTO log, string centralFileName,
                                       bool hasClosed, bool isWorkshared)
        {
            string errorMessage = string.Empty;

            log.HasClosed = hasClosed;

            await Common.Poster_WriteJsonAsync(log, "LogDocSessionDTO_Update", log.ID, isWorkshared);
        }


        public static async void Write_OpenEvent(string centralFileName, bool hasClosed, bool isWorkshared,
                                                 LogDocSessionDTO logDoc, LogEventDTO logEvent, LogMachineDTO logMach,
                                                 LogSummaryDTO logSummary)    // send all objects in 1 package
        {
            string errorMessage = string.Empty;

            logDoc.HasClosed = hasClosed;

            await Common.Poster_WriteOpenJsonAsync(new List<object> { logDoc, logEvent, logMach, logSummary }, "Open",
                                                   logDoc.ID, isWorkshared);
        }
    }
}
