using TELBEZO.PAL.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class LinkLog
    {
        /// <summary>
        /// Write the link data.
        /// The data will be uploaded to a DB later.
        /// </summary>
        /// <param name="doc">Active Document instance.</param>
        /// <param name="centralFileName">Central file name, net path.</param>
        /// <param name="docGuid">The doc instance GUID.</param>
        public static async void Write(Autodesk.Revit.DB.Document doc, string centralFileName, Guid docGuid,
                                       bool isWorkshared, IMyModelService svc)
        {
            string errorMessage = string.Empty;
            var links = new List<LogLinkDTO>();

            try
            {
                // Get list of linked files...
                string loc = doc.PathName;
                // BIM 360 documents have a cloud PathName, so the local cache path is read from
                // the journal, minus its surrounding quotes.
                if (loc.Contains("BIM 360"))
                {
                    string ret = JournalReader.GetLocalFileOfC4R(svc.GetJournalFile(doc), svc.GetShortFileName(loc));
                    ret = ret.Substring(1, ret.Length - 2);
                    loc = ret;
                }
                links = svc.GetLinks(doc, centralFileName, docGuid, loc);

                ObservableCollection<LogLinkDTO> temp = new ObservableCollection<LogLinkDTO>();
                foreach (var t in links)
                    temp.Add(t);

                // The UI collection is replaced even when there are no links.
                App.ThisApp.ExternalLinks = temp;

                if (links.Count == 0)
                    return;
            }
            catch (Exception ex)
            {
                MyLogger.Logger.AddToLog($"In LinkLog.Write(). {ex.Message}", true, false);
                return;
            }

            // links[0] is safe here because the empty case returned above. Every link shares the
            // session ID.
            await Common.Poster_WriteJsonAsync(links, "LogLinkDTO", links[0].DocSessionID, isWorkshared);
        }
    }
}
