/*
 * Fetches the add-in records for a document session, stamps each with the session Guid, posts them
 * as JSON, and keeps the posted list on the running app.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.PAL.Models;
using static TELBEZO.RET.ProjectActivityLogger.MyLogger;

namespace TELBEZO.RET.ProjectActivityLogger
{
    static class AddInLog
    {
        public static async void Write(Document doc,IMyModelService svc, Guid docGuid, string centralFileName, DateTime logDate, bool isWorkshared)
        {
            // clear AddIns to prevent duplicates
            App.ThisApp.AddIns.Clear();
            try
            {

                // ADD ADDINS
                List<LogAddInDTO> addins = new List<LogAddInDTO>();
                addins = svc.GetAddIns(Common.UIControlledApplication, Common.ApplicationExternApp, Common.ApplicationVersion, logDate);
                foreach (var i in addins)
                {
                    i.DocSessionID = docGuid;
                }
                if (addins.Count == 0)
                {
                    // An empty result posts nothing and leaves App.ThisApp.AddIns as the emptied
                    // list.
                    return;
                }
                await Common.Poster_WriteJsonAsync(addins, nameof(LogAddInDTO), docGuid, isWorkshared);
                // This is set only after the post completes; if fetching or posting throws, the
                // catch logs the message and the list stays empty.
                App.ThisApp.AddIns = addins;
            }
            catch (Exception ex)
            {
                Logger.AddToLog("In AddInLog.Write(). " + ex.Message, true, false);
            }
        }
    }
}
