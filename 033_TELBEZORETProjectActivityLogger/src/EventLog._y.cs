/*
 * Turns one Revit activity event into an event record and writes it asynchronously under the
 * document's Guid. The event type comes from a pairwise id-to-name mapping, and the event name
 * comes from the enum value. Only event id 5 in a workshared document adds workset details from
 * the service. If building the record throws, the error goes to the shared logger and nothing is
 * written.
 */
using Autodesk.Revit.DB;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;
using Console = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln;
using Microsoft.Win32;
using System;
using System.Management;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using TELBEZO.Revit.Shared;

namespace TELBEZO.RET.ProjectActivityLogger
{
    // This class holds the event logging

    internal static class EventLog
    {
        /// <summary>
        /// Because this is async void, the caller gets control back at the first await and cannot
        /// await the write or observe its result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static async void Write(Document doc, string message, Guid docGuid, int eventId,
            int eventEnumId, string viewName, int openViews, int actionCt, DateTime eventDateTime, Double duration, Boolean isWorkshared, IMyModelService svc)
        {
            _ = string.Empty;
            var log = new LogEventDTO();
            // The cast does not validate the id, so an undefined value such as 12 gives an
            // EventName of "12".
            TELBEZORevitActivityEvents eventEnum = (TELBEZORevitActivityEvents)eventEnumId;
            try
            {
                log.ID = docGuid;
                log.EventId = eventId;
                log.EventType = ConvertTELBEZORevitEventIdToName(eventEnumId);
                log.EventName = eventEnum.ToString();
                log.EventDateTime = eventDateTime;
                log.EventDuration = duration;
                // A null view name is replaced by the default view name.
                log.ViewName = viewName ?? AppStrings.DefaultViewName;
                log.OpenViewCt = openViews;
                log.ActionCt = actionCt;
                // This default stays in place unless the workset branch below overwrites it.
                log.ActiveWorksetName = Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(684);
                // Both operands are always evaluated; for booleans, & gives the same result as &&.
                if ((eventEnumId == 5) & isWorkshared)
                {
                    WorksetInfo info = new WorksetInfo();

                    // The newly constructed WorksetInfo is replaced by the service result, whose
                    // fields are copied into the record one by one.
                    info = svc.GetWorksetStatus(doc);

                    log.ActiveWorksetName = info.ActiveWorksetName;
                    log.FamilyWorksetOpenCt = info.FamilyWorksetOpenCt;
                    log.FamilyWorksetEditCt = info.FamilyWorksetEditCt;
                    log.StandardWorksetOpenCt = info.StandardWorksetOpenCt;
                    log.StandardWorksetEditCt = info.StandardWorksetEditCt;
                    log.UserWorksetOpenCt = info.UserWorksetOpenCt;
                    log.UserWorksetEditCt = info.UserWorksetEditCt;
                    log.ViewWorksetOpenCt = info.ViewWorksetOpenCt;
                    log.ViewWorksetEditCt = info.ViewWorksetEditCt;
                }
            }
            catch (Exception ex)
            {
                MyLogger.GetInstance().AddToLog(Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(874) + ex.Message, true, false);
                return;  // terrminate processing on this event - no event message.
            }
            // The write is only reached when the whole record was built without an exception.
            _ = await Common.WriteLogAsync(log, Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8650), docGuid, isWorkshared);
        }



        /// <summary>
        /// Maps ids in pairs to the same type name: 0 and 1, 2 and 3, 4 and 5, 6 and 7. Any other
        /// id, including a negative one, falls to the default name. For example, 5 returns the same
        /// name as 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ConvertTELBEZORevitEventIdToName(int eventId)
        {
            switch (eventId)
            {
                case 0:
                {
                    return Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(926);
                }
                case 1:
                {
                    return Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(926);
                }
                case 2:
                {
                    return Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(948);
                }
                case 3:
                {
                    return Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(948);
                }
                case 4:
                {
                    return Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(960);
                }
                case 5:
                {
                    return Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(960);
                }
                case 6:
                {
                    return Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(970);
                }
                case 7:
                {
                    return Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(970);
                }
                default:
                {
                    return Console.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(982);
                }
            }

        }

    }
}
