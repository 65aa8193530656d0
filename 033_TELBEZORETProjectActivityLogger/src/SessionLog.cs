/*
 * Builds session records for the running Revit session and posts them through SendLogAsync.
 * StartSession marks the start with a UTC start time and a null end time, and the two EndSession
 * overloads mark the end. Each method fills a new LogSessionDTO inside a try block. If filling it
 * throws, the error is logged and nothing is sent. All three methods are async void, so callers
 * cannot await the send.
 */
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;
using System;
using static TELBEZO.RET.ProjectActivityLogger.Common;

namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class SessionLog
    {
        public static async void StartSession()
        {
            _ = string.Empty;
            LogSessionDTO logSession = new LogSessionDTO();
            try
            {
                logSession.ID = GetSessionId();
                logSession.UserName = TELBEZO.PAL.Utils.Common.UserName;
                int i = 0;
                // A null version becomes an empty string, so TryParse fails instead of throwing.
                // For example, "2024" sets RevitVersion to 2024, while null or "abc" leaves it at
                // its default.
                if (int.TryParse((GetRevitVersion() ?? string.Empty), out i)) logSession.RevitVersion = i;
                logSession.MachineName = TELBEZO.PAL.Utils.Common.MachineName;
                logSession.StartDateTime = DateTime.UtcNow;
                logSession.EndDateTime = null;
            }
            catch (Exception ex)
            {
                MyLogger.GetInstance().AddToLog(Obfuscate.Decrypt(9432) + ex.Message, true, false);
                return;
            }
            // The ID is read again from GetSessionId rather than taken from logSession.ID.
            await SendLogAsync(logSession, Obfuscate.Decrypt(9032), GetSessionId(), false);
            return;
        }

        public static async void EndSession()
        {
            _ = string.Empty;
            LogSessionDTO logSession = new LogSessionDTO();
            try
            {
                logSession.ID = GetSessionId();
                logSession.MachineName = TELBEZO.PAL.Utils.Common.MachineName;
                logSession.UserName = TELBEZO.PAL.Utils.Common.UserName;
                logSession.EndDateTime = DateTime.UtcNow;
                int i = 0;
                if (int.TryParse((GetRevitVersion() ?? string.Empty), out i)) logSession.RevitVersion = i;
            }
            catch (Exception ex)
            {
                MyLogger.GetInstance().AddToLog(Obfuscate.Decrypt(9482) + ex.Message, true, false);
                return;
            }
            await SendLogAsync(logSession, Obfuscate.Decrypt(9544), logSession.ID, false);
        }

        /// <summary>
        /// Sends an end date time update for the given session.
        /// </summary>
        public static async void EndSession(Guid id, DateTime dt)
        {
            _ = string.Empty;
            LogSessionDTO logSession = new LogSessionDTO();
            try
            {
                // This overload sets only the ID, end time and version, leaving user and machine
                // names unset, unlike the parameterless overload.
                logSession.ID = id;
                logSession.EndDateTime = dt;
                int i = 0;
                if (int.TryParse((GetRevitVersion() ?? string.Empty), out i)) logSession.RevitVersion = i;
            }
            catch (Exception ex)
            {
                MyLogger.GetInstance().AddToLog(Obfuscate.Decrypt(9482) + ex.Message, true, false);
                return;
            }
            await SendLogAsync(logSession, Obfuscate.Decrypt(9544), logSession.ID, false);
            return;
        }
    }
}
