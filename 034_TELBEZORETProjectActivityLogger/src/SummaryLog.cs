/*
 * Collects a model summary and its view types for one document and posts them. Write asks the
 * service for both, stores the view list on the app and copies the summary counts into the
 * matching in-memory session record. It always posts the summary, but posts the view types only
 * when their hash differs from the last one seen for that document. Any exception is logged and
 * ends the write.
 */
using Autodesk.Revit.DB;
using TELBEZO.PAL.Models;
using System;
using System.Collections.Generic;
using System.Linq;


namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class SummaryLog
    {
        /// <summary>
        /// Write the summary data.
        ///
        /// The data will be uploaded to a DB later.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="centralFileName">Central file name (FileName.rvt || serverpath\...\FileName.rvt|user).</param>
        /// <param name="docGuid">Doc GUID (FK).</param>
        /// <param name="eventId">Enum map event ID.</param>
        public static async void Write(Document doc, string centralFileName, Guid docGuid, int eventId,
                                       DateTime summaryDate, bool isWorkshared, IMyModelService svc)
        {
            string errorMessage = string.Empty;
            LogSummaryDTO logSummary = new LogSummaryDTO();
            var views = new List<LogViewTypeDTO>();

            try
            {
                // The service supplies the summary through the out parameter, replacing the
                // instance created above.
                views = svc.GetSummary(doc, centralFileName, docGuid, eventId, summaryDate,
                                       isWorkshared, out logSummary);
                MyLogger.Logger.AddToLog("In SummaryLog.Write() ViewCount: " + views.Count().ToString(), false, false);
                App.ThisApp.ViewTypes = views;

                // The session record is updated only when one exists for this document GUID.
                if (App.ThisApp.DocSessionRecords.Count > 0)
                {
                    if (App.ThisApp.DocSessionRecords.ContainsKey(docGuid))
                        Session_UpdateSummary(docGuid, logSummary);
                }
                // The summary is posted every time; only the view-type post below is skipped when
                // nothing changed.
                await Common.Poster_WriteJsonAsync(logSummary, "LogSummaryDTO", docGuid, isWorkshared);

                bool writeViews = ViewTypesCheck(views, docGuid);
                MyLogger.Logger.AddToLog("In SummaryLog.Write() write Views?: " + writeViews.ToString(), false, false);
                if (writeViews)
                    await Common.Poster_WriteJsonAsync(views, "LogViewTypeDTO", docGuid, isWorkshared);
            }
            catch (Exception ex)
            {
                // Failures are logged as errors, and any post made before the failure has already
                // been sent.
                MyLogger.Logger.AddToLog($"In SummaryLog.Write(). {ex.Message}", true, false);
            }
        }

        /// <summary>
        /// Keeps one hash per document in App.DocViewTypes and reports whether the view list should
        /// be posted. It returns true, storing the hash, the first time a document is seen or when
        /// the hash has changed, and false when the hash matches. The empty-dictionary branch
        /// behaves like the missing-key branch.
        /// </summary>
        private static bool ViewTypesCheck(List<LogViewTypeDTO> views, Guid docId)
        {
            bool ret = false;
            string tset = Common.ComputeViewsHash(views);

            if (App.DocViewTypes.Count == 0)
            {
                App.DocViewTypes.Add(docId, tset);
                ret = true;
            }
            else if (!App.DocViewTypes.ContainsKey(docId))
            {
                App.DocViewTypes.Add(docId, tset);
                ret = true;
            }
            else if (App.DocViewTypes[docId] == tset)
            {
                ret = false;
            }
            else 
            {
                App.DocViewTypes[docId] = tset;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Copies each count field from the summary onto the stored session record; nothing happens
        /// if the GUID is not present.
        /// </summary>
        private static void Session_UpdateSummary(Guid docId, LogSummaryDTO summary)
        {
            if (App.ThisApp.DocSessionRecords.ContainsKey(docId))
            {
                App.ThisApp.DocSessionRecords[docId].PhaseCt = summary.PhaseCt;
                App.ThisApp.DocSessionRecords[docId].DesOptCt = summary.DesOptCt;
                App.ThisApp.DocSessionRecords[docId].ViewCt = summary.ViewCt;
                App.ThisApp.DocSessionRecords[docId].ViewFilterCt = summary.ViewFilterCt;
                App.ThisApp.DocSessionRecords[docId].GroupCt = summary.GroupCt;
                App.ThisApp.DocSessionRecords[docId].FamilyCt = summary.FamilyCt;
                App.ThisApp.DocSessionRecords[docId].InstanceCt = summary.InstanceCt;
                App.ThisApp.DocSessionRecords[docId].UnplacedFamilyCt = summary.UnplacedFamilyCt;
                App.ThisApp.DocSessionRecords[docId].InPlaceCt = summary.InPlaceCt;
                App.ThisApp.DocSessionRecords[docId].UnPlacedRoomCt = summary.UnPlacedRoomCt;
                App.ThisApp.DocSessionRecords[docId].UnenclosedRoomCt = summary.UnenclosedRoomCt;
                App.ThisApp.DocSessionRecords[docId].PlacedRoomCt = summary.PlacedRoomCt;
                App.ThisApp.DocSessionRecords[docId].UnPlacedSpaceCt = summary.UnPlacedSpaceCt;
                App.ThisApp.DocSessionRecords[docId].UnenclosedSpaceCt = summary.UnenclosedSpaceCt;
                App.ThisApp.DocSessionRecords[docId].PlacedSpaceCt = summary.PlacedSpaceCt;
                App.ThisApp.DocSessionRecords[docId].MaterialCt = summary.MaterialCt;
                App.ThisApp.DocSessionRecords[docId].LevelCt = summary.LevelCt;
            }
        }
    }
}
