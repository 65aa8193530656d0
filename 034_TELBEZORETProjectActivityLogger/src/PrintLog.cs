using TELBEZO.PAL.Models;
using System;


namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class PrintLog
    {
        #region Methods

        /// <summary>
        /// Write the print job data.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="centralFileName">Central file name (FileName.rvt (serverpath\...\FileName.rvt|user).</param>
        /// <param name="docGuid">Doc GUID (FK).</param>
        /// <param name="jobId">Enum print status code.</param>
        /// <param name="printed">Status subset string.</param>
        /// <param name="failed">Status subset string.</param>
        /// <param name="printCt">Print count.</param>
        /// <param name="failCt">Print fail count.</param>
        /// <param name="jobStart">Datetime job start.</param>
        /// <param name="jobEnd">Datetime job end.</param>
        public static async void Write(Autodesk.Revit.DB.Document doc, string centralFileName, Guid docGuid, int jobId,
                                       string printed, string failed, int printCt, int failCt,
                                       DateTime jobStart, DateTime jobEnd, bool isWorkshared)
        {
            string errorMessage = string.Empty;
            var log = new LogPrintDTO();

            try
            {
                log.DocSessionID      = docGuid;
                log.UserName          = TELBEZO.PAL.Utils.Common.UserName;
                log.JobID             = jobId;
                log.Failed            = failed;
                log.FailCt            = failCt;
                log.Printed           = printed;
                log.PrintCt           = printCt;
                log.JobStart          = jobStart;
                log.JobEnd            = jobEnd;
            }
            catch (Exception ex)
            {
                MyLogger.Logger.AddToLog($"In PrintLog.Write(). {ex.Message}", true, false);
                return;
            }

            await Common.Poster_WriteJsonAsync(log, nameof(LogPrintDTO), docGuid, isWorkshared);
        }

        #endregion Methods
    }
}
