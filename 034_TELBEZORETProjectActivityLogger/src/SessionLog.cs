/*
 * Posts the start and end of an application session as LogSessionDTO records. Write sends the
 * start time, with no end time, under the shared session GUID. The two WriteUpdate overloads send
 * an end time as an update: now for the current session, or a given time for a given ID. All posts
 * pass false for the workshared flag.
 */
using TELBEZO.PAL.Models;
using Common = TELBEZO.RET.ProjectActivityLogger.Common;
using System;


namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class SessionLog
    {
        public static async void Write()
        {
            string errorMessage = string.Empty;
            var log = new LogSessionDTO();

            try
            {
                log.ID              = Common.SessionGuid;
                log.UserName        = TELBEZO.PAL.Utils.Common.UserName;

                int rv = 0;
                // RevitVersion is left unset when the version text is not a whole number.
                if (int.TryParse(Common.RevitVersionNumber, out rv))
                    log.RevitVersion = rv;

                log.MachineName     = TELBEZO.PAL.Utils.Common.MachineName;
                log.StartDateTime   = DateTime.UtcNow;
                // The end time stays null until an update is posted.
                log.EndDateTime     = null;
            }
            catch (Exception ex)
            {
                MyLogger.Logger.AddToLog($"In SessionLog.Write(). {ex.Message}", true, false);
                return;
            }

            // The record is keyed by the session GUID rather than a document GUID.
            await Common.Poster_WriteJsonAsync(log, nameof(LogSessionDTO), Common.SessionGuid, false);
        }

        public static async void WriteUpdate()
        {
            string errorMessage = string.Empty;
            var log = new LogSessionDTO();

            try
            {
                log.ID              = Common.SessionGuid;
                log.MachineName     = TELBEZO.PAL.Utils.Common.MachineName;
                log.UserName        = TELBEZO.PAL.Utils.Common.UserName;
                log.EndDateTime     = DateTime.UtcNow;

                int rv = 0;
                if (int.TryParse(Common.RevitVersionNumber, out rv))
                    log.RevitVersion = rv;
            }
            catch (Exception ex)
            {
                MyLogger.Logger.AddToLog($"In SessionLog.WriteUpdate(). {ex.Message}", true, false);
                return;
            }

            await Common.Poster_WriteJsonAsync(log, "LogSessionDTO_Update", log.ID, false);
        }

        /// <summary>
        /// Closes any session by ID at a given time; user and machine names are not set in this
        /// record.
        /// </summary>
        public static async void WriteUpdate(Guid id, DateTime dt)
        {
            string errorMessage = string.Empty;
            var log = new LogSessionDTO();

            try
            {
                log.ID              = id;
                log.EndDateTime     = dt;

                int rv = 0;
                if (int.TryParse(Common.RevitVersionNumber, out rv))
                    log.RevitVersion = rv;
            }
            catch (Exception ex)
            {
                MyLogger.Logger.AddToLog($"In SessionLog.WriteUpdate(). {ex.Message}", true, false);
                return;
            }

            await Common.Poster_WriteJsonAsync(log, "LogSessionDTO_Update", log.ID, false);
        }
    }
}
