using TELBEZO.PAL.Models;
using System;

namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class MachineLog
    {
        /// <summary>
        /// Write the machine data.
        ///
        /// The data will be uploaded to a DB later.
        /// </summary>
        /// <param name="log">Arguments about the machine environment when the doc was opened or saved.</param>
        public static async void Write(LogMachineDTO log, bool isWorkshared, IMyModelService svc)
        {
            string error = string.Empty;
            string errorMessage = string.Empty;

            try
            {
                await Common.Poster_WriteJsonAsync(log, nameof(LogMachineDTO), log.DocSessionID, isWorkshared);
            }
            catch (Exception ex)
            {
                MyLogger.Logger.AddToLog($"In MachineLog.Write(). {ex.Message}", true, false);
            }
        }
    }
}
