/*
 * Turns one Revit activity event into a LogEventDTO and posts it as JSON under the document
 * session GUID. Write fills the fields from its arguments and maps the numeric enum ID to a
 * readable name and a coarse event type. For enum ID 5 in a workshared document, it adds per-kind
 * workset open and edit counts fetched from the service. Errors while filling the DTO are logged
 * and stop the post.
 */
using Autodesk.Revit.DB;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;

using System;


namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class EventLog
    {
        /// <summary>
        /// Write the event data.
        ///
        /// The data will be uploaded to a DB later.
        /// </summary>
        /// <param name="doc">Active Document instance.</param>
        /// <param name="centralFileName">Central file name, net path.</param>
        /// <param name="docGuid">Doc GUID (FK).</param>
        /// <param name="eventId">Enum map event ID.</param>
        /// <param name="eventEnumId">Enum event ID, readable.</param>
        /// <param name="viewName">Event view name string.</param>
        /// <param name="openViews">Event open view count.</param>
        /// <param name="actionCt">Event action or action count.</param>
        /// <param name="eventDateTime">Date time of event, UTC.</param>
        /// <param name="duration">Event wait time (if applicable).</param>
        public static async void Write(Document doc, string centralFileName, Guid docGuid, int eventId, int eventEnumId,
                                       string viewName, int openViews, int actionCt,
                                       DateTime eventDateTime, double duration, bool isWorkshared, IMyModelService svc)
        {
            string errorMessage = string.Empty;
            var logEvent = new LogEventDTO();
            // The enum name comes from eventEnumId, while eventId is stored separately exactly as
            // given.
            TELBEZORevitActivityEvents enm = (TELBEZORevitActivityEvents)eventEnumId;

            try
            {
                // The event's ID is the document session GUID rather than a new one, which ties
                // the event to that session.
                logEvent.ID                    = docGuid;
                logEvent.EventId               = eventId;
                logEvent.EventType             = GetEventType(eventEnumId);
                logEvent.EventName             = enm.ToString();
                logEvent.EventDateTime         = eventDateTime;
                logEvent.EventDuration         = duration;
                // A null view name is stored as the shared unknown text.
                logEvent.ViewName              = viewName ?? AppStrings.UNKNOWN;
                logEvent.OpenViewCt            = openViews;
                logEvent.ActionCt              = actionCt;
                // This default name is replaced only in the branch below.
                logEvent.ActiveWorksetName     = "none";

                // Workset detail is collected only for enum ID 5 in a workshared document. Other
                // events keep "none" and leave the workset count fields unset.
                if (eventEnumId == 5 && isWorkshared)
                {
                    var ws = new WorksetInfo();
                    // The service result replaces the freshly created instance.
                    ws = svc.GetWorksetStatus(doc);
                    logEvent.ActiveWorksetName      = ws.ActiveWorksetName;
                    logEvent.FamilyWorksetOpenCt      = ws.FamilyWorksetOpenCt;
                    logEvent.FamilyWorksetEditCt      = ws.FamilyWorksetEditCt;
                    logEvent.StandardWorksetOpenCt    = ws.StandardWorksetOpenCt;
                    logEvent.StandardWorksetEditCt    = ws.StandardWorksetEditCt;
                    logEvent.UserWorksetOpenCt        = ws.UserWorksetOpenCt;
                    logEvent.UserWorksetEditCt        = ws.UserWorksetEditCt;
                    logEvent.ViewWorksetOpenCt        = ws.ViewWorksetOpenCt;
                    logEvent.ViewWorksetEditCt        = ws.ViewWorksetEditCt;
                }
            }
            catch (Exception ex)
            {
                // Returning here means no JSON is posted for this event.
                MyLogger.Logger.AddToLog($"In EventLog.Write(). {ex.Message}", true, false);
                return;
            }

            // The post sits outside the try block, so only failures while filling the DTO go
            // through the catch above.
            await Common.Poster_WriteJsonAsync(logEvent, nameof(LogEventDTO), docGuid, isWorkshared);
        }

        /// <summary>
        /// Returns the "Open/Close", "Save", "STC", or "View".
        /// </summary>
        /// <param name="eventCode"></param>
        /// <returns></returns>
        private static string GetEventType(int eventCode)
        {
            // Each before/after pair of events maps to one type. Opening or opened gives
            // "OpenClose", saving or saved gives "Save", synchronizing or synchronized gives
            // "STC", and view activation or printing gives "View". Any other code yields a single
            // space.
            switch (eventCode)
            {
                case (int)TELBEZORevitActivityEvents.DocumentOpening:
                case (int)TELBEZORevitActivityEvents.DocumentOpened:
                    return "OpenClose";
                case (int)TELBEZORevitActivityEvents.DocumentSaved:
                case (int)TELBEZORevitActivityEvents.DocumentSaving:
                    return "Save";
                case (int)TELBEZORevitActivityEvents.DocumentSynchronizedWithCentral:
                case (int)TELBEZORevitActivityEvents.DocumentSynchronizingWithCentral:
                    return "STC";
                case (int)TELBEZORevitActivityEvents.ViewActivated:
                case (int)TELBEZORevitActivityEvents.ViewPrinted:
                    return "View";
                default:
                    return " ";
            }
        }
    }
}
