/*
 * Gets a model summary and its view-type list from the supplied model service, records them on the
 * current session and posts them to the log service. LogSummary stores the view types on
 * App.CurrentSession and copies the summary counts onto the matching document-session record. It
 * then sends the summary, and sends the view types only when their hash differs from the one last
 * stored for that document. Per-document hashes live in the shared dictionary returned by
 * App.GetViewTypeHashes. Any exception is caught and logged, which skips the remaining steps
 * without reaching the caller.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;
using System;
using static TELBEZO.RET.ProjectActivityLogger.Common;

namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class SummaryLog
    {
        public static async void LogSummary(Document doc, string centralFileName, Guid docGuid, int eventId, DateTime summaryDate, bool isWorkshared, IMyModelService svc)
        {
            LogSummaryDTO logSummary;
            List<LogViewTypeDTO> lstLogViewTypes;
            _ = string.Empty;
            _ = string.Empty;
            try
            {
                logSummary = new LogSummaryDTO();
                lstLogViewTypes = new List<LogViewTypeDTO>();
                // GetSummary returns the view types and fills logSummary through its out
                // parameter, replacing both objects created just above.
                lstLogViewTypes = svc.GetSummary(doc, centralFileName, docGuid, eventId, summaryDate, isWorkshared, out logSummary);
                MyLogger.GetInstance().AddToLog(Obfuscate.Decrypt(9588) + lstLogViewTypes.Count(), false, false);
                App.CurrentSession.ViewTypes = lstLogViewTypes;
                // The record is updated before the send, so it holds the new counts even if
                // sending fails.
                if (App.CurrentSession.DocSessionRecords.Count > 0 && App.CurrentSession.DocSessionRecords.ContainsKey(docGuid))
                    UpdateDocSessionRecord(docGuid, logSummary);
                await SendLogAsync(logSummary, Obfuscate.Decrypt(8796), docGuid, isWorkshared);
                bool flag = HaveViewTypesChanged(lstLogViewTypes, docGuid);
                MyLogger.GetInstance().AddToLog(Obfuscate.Decrypt(9658) + flag.ToString(), false, false);
                // HaveViewTypesChanged also stores the new hash, so it runs only after the summary
                // send has finished.
                if (flag) await SendLogAsync(lstLogViewTypes, Obfuscate.Decrypt(8826), docGuid, isWorkshared);
            }
            catch (Exception ex)
            {
                MyLogger.GetInstance().AddToLog(Obfuscate.Decrypt(824) + ex.Message, true, false);
            }
        }

        /// <summary>
        /// Compares the hash of viewTypes with the one stored for docGuid, and stores the new hash
        /// when it differs. For example, the first call for a document with hash H1 adds H1 and
        /// returns true. A second call with H1 returns false. A third call with H2 replaces the
        /// stored hash and returns true. The empty-dictionary branch acts the same as the
        /// missing-key branch.
        /// </summary>
        private static bool HaveViewTypesChanged(List<LogViewTypeDTO> viewTypes, Guid docGuid)
        {
            bool flag = false;
            string newWatcherHash = GetViewTypesHash(viewTypes);
            if (App.GetViewTypeHashes().Count == 0)
            {
                App.GetViewTypeHashes().Add(docGuid, newWatcherHash);
                flag = true;
            }
            else if (!App.GetViewTypeHashes().ContainsKey(docGuid))
            {
                App.GetViewTypeHashes().Add(docGuid, newWatcherHash);
                flag = true;
            }
            else
            {
                if (App.GetViewTypeHashes()[docGuid] == newWatcherHash)
                {
                    flag = false;
                }
                else
                {
                    App.GetViewTypeHashes()[docGuid] = newWatcherHash;
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Copies the seventeen count fields from the summary onto the existing record for docGuid.
        /// When no record exists it does nothing, so it never adds one.
        /// </summary>
        private static void UpdateDocSessionRecord(Guid docGuid, LogSummaryDTO logSummary)
        {
            if (App.CurrentSession.DocSessionRecords.ContainsKey(docGuid))
            {
                App.CurrentSession.DocSessionRecords[docGuid].PhaseCt = logSummary.PhaseCt;
                App.CurrentSession.DocSessionRecords[docGuid].DesOptCt = logSummary.DesOptCt;
                App.CurrentSession.DocSessionRecords[docGuid].ViewCt = logSummary.ViewCt;
                App.CurrentSession.DocSessionRecords[docGuid].ViewFilterCt = logSummary.ViewFilterCt;
                App.CurrentSession.DocSessionRecords[docGuid].GroupCt = logSummary.GroupCt;
                App.CurrentSession.DocSessionRecords[docGuid].FamilyCt = logSummary.FamilyCt;
                App.CurrentSession.DocSessionRecords[docGuid].InstanceCt = logSummary.InstanceCt;
                App.CurrentSession.DocSessionRecords[docGuid].UnplacedFamilyCt = logSummary.UnplacedFamilyCt;
                App.CurrentSession.DocSessionRecords[docGuid].InPlaceCt = logSummary.InPlaceCt;
                App.CurrentSession.DocSessionRecords[docGuid].UnPlacedRoomCt = logSummary.UnPlacedRoomCt;
                App.CurrentSession.DocSessionRecords[docGuid].UnenclosedRoomCt = logSummary.UnenclosedRoomCt;
                App.CurrentSession.DocSessionRecords[docGuid].PlacedRoomCt = logSummary.PlacedRoomCt;
                App.CurrentSession.DocSessionRecords[docGuid].UnPlacedSpaceCt = logSummary.UnPlacedSpaceCt;
                App.CurrentSession.DocSessionRecords[docGuid].UnenclosedSpaceCt = logSummary.UnenclosedSpaceCt;
                App.CurrentSession.DocSessionRecords[docGuid].PlacedSpaceCt = logSummary.PlacedSpaceCt;
                App.CurrentSession.DocSessionRecords[docGuid].MaterialCt = logSummary.MaterialCt;
                App.CurrentSession.DocSessionRecords[docGuid].LevelCt = logSummary.LevelCt;
            }
        }
    }
}
