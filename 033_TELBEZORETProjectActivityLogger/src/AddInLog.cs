/*
 * Fetches the add-in records for the current session from the service and stamps each with the
 * document session ID. It posts them online, then keeps them in the session cache.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.Accounts.Toolbar;
using TELBEZO.Authentication.Helpers;
using TELBEZO.Authentication.Shared;
using TELBEZO.PAL.Models;
using System;

namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class AddInLog
    {
        /// <summary>
        /// Logs when an AddIn successfully loads.
        /// </summary>
        public static async void LogAddInAsync(Document doc, IMyModelService svc, Guid docGuid, string appID, DateTime logDate, bool isWorkshared)
        {
            // Clearing first means an empty result or any exception leaves the cache empty.
            App.SessionData.AddIns.Clear();

            //Log the AddIn
            try
            {
                List<LogAddInDTO> AddIns = new List<LogAddInDTO>();
                // The query reads the values from Common rather than from the appID and doc
                // parameters.
                AddIns = svc.GetAddIns(Common.AppID, Common.DocPathName, Common.IPAddress, logDate);

                foreach (var addIn in AddIns)
                    addIn.DocSessionID = docGuid;

                if (AddIns.Count == 0) return;

                //post addinlog online
                await Common.PostAddInsAsync(AddIns, doc.Title, docGuid, isWorkshared);

                //log to memory cache 
                App.SessionData.AddIns = AddIns; 
            }
            catch (Exception ex)
            {
                // Errors are logged here and not rethrown, because an async void caller cannot
                // observe them.
                MyLogger.GetInstance().AddToLog("LogAddInAsync Error: " + ex.Message, isTrialMessage: true, false);
            }
        }
    }
}
