/*
 * Moves revision data between Revit documents and the in-memory RevisionInfo model.
 * LoadRevisionInfo gets the host, plus open linked documents when the user setting allows, through
 * GetDocumentsByName, and builds one DocumentRevisionInfo per entry. ApplyRevisionInfo and
 * StampRevisionDates rebuild the same name-to-document map later and match entries back by label,
 * so they rely on those names staying stable between calls. ApplyRevisionChanges writes edited
 * sheet revision lists and cloud data into one document inside a single transaction.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit;
using TELBEZO.RET.SuiteSettingsDAL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TELBEZO.RET.RevisionManager
{
    internal class RevisionManager
    {
        /// <summary>
        /// Static state set on every LoadRevisionInfo call from the startup retrieval setting.
        /// </summary>
        internal static DateTime StartupRetrievalTime;

        /// <summary>
        /// Returns true when the changes commit or the transaction never starts. Returns false when
        /// any exception is raised; in that case the error is shown and a rollback is attempted.
        /// Keys of sheetAdditionalRevisionList are sheet element id integers, and values are
        /// revision sequence numbers.
        /// </summary>
        internal static bool ApplyRevisionChanges(Document doc, Dictionary<int, List<int>> sheetAdditionalRevisionList, List<RevisionCloudData> revisionCloudsToChange)
        {
            bool itAllWorked = true;

            Transaction transaction = null;
            try
            {
                using (transaction = new Transaction(doc))
                {
                    // Revisions are collected once, up front, so sequence numbers can be mapped to
                    // revision elements for every sheet.
                    List<Revision> revisions = doc.GetElementsByAnyOfClasses(typeof(Revision)).Cast<Revision>().ToList();

                    if (transaction.Start("Revision Manager Pro Changes") == TransactionStatus.Started)
                    {
                        foreach (int sheetId in sheetAdditionalRevisionList.Keys)
                        {
                            ViewSheet sheet = doc.GetElement(new ElementId(sheetId)) as ViewSheet;
                            if (sheet != null)
                            {
                                ICollection<ElementId> currentRevisions = sheet.GetAdditionalRevisionIds();
                                // The sheet's additional revisions are replaced, not merged: the
                                // existing set is cleared and rebuilt from the given sequence
                                // numbers. Numbers with no matching revision are skipped, so [1,
                                // 4] with only sequence 1 present leaves the sheet with just
                                // revision 1.
                                currentRevisions.Clear();
                                foreach (int sequenceNumber in sheetAdditionalRevisionList[sheetId])
                                {
                                    Revision revision = revisions.FirstOrDefault(r => r.SequenceNumber == sequenceNumber);
                                    if (revision != null)
                                    {
                                        currentRevisions.Add(revision.Id);
                                    }
                                }
                                sheet.SetAdditionalRevisionIds(currentRevisions);
                            }
                        }

                        foreach (RevisionCloudData rcd in revisionCloudsToChange)
                        {
                            RevisionCloud rc = doc.GetElement(rcd.Id) as RevisionCloud;
                            if (rc != null)
                            {
                                // The owning revision's Issued flag is saved and cleared before
                                // the cloud is touched. Each branch below puts the saved value
                                // back, so all edits happen while that revision is not marked
                                // issued.
                                Revision cloudParent = doc.GetElement(rc.RevisionId) as Revision;
                                bool cloudIssued = cloudParent.Issued;
                                cloudParent.Issued = false;

                                if (rcd.GetIsExcluded())
                                {
                                    // On deletion the owning revision gets its Issued flag back
                                    // once the cloud is gone.
                                    doc.Delete(rcd.Id);
                                    cloudParent.Issued = cloudIssued;
                                }
                                else
                                {
                                    // change an existing cloud
                                    if (!rc.RevisionId.Equals(rcd.GetRevision().Id))
                                    {
                                        Revision originalParent = doc.GetElement(rcd.GetRevision().Id) as Revision;
                                        bool originalIssued = originalParent.Issued;
                                        originalParent.Issued = false;

                                        rc.RevisionId = rcd.GetRevision().Id;

                                        cloudParent.Issued = cloudIssued;
                                        cloudParent = originalParent;
                                        cloudIssued = originalIssued;
                                    }
                                    rc.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).Set(rcd.Mark);
                                    rc.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS).Set(rcd.Comments);

                                    // HideElements and UnhideElements take a collection, so the
                                    // single cloud id is wrapped in one list that is reused for
                                    // every view. Views that no longer resolve are skipped.
                                    List<ElementId> cloudArray = new List<ElementId>() { rc.Id };
                                    foreach (RevisionCloudVisibilityInViewAndSheet rcvivs in rcd.GetVisibilities())
                                    {
                                        View view = doc.GetElement(rcvivs.GetViewId()) as View;
                                        if (view != null)
                                        {
                                            if (rcvivs.GetIsHiddenInView())
                                            {
                                                view.HideElements(cloudArray);
                                            }
                                            else
                                            {
                                                view.UnhideElements(cloudArray);
                                            }
                                        }
                                    }
                                    cloudParent.Issued = cloudIssued;
                                }
                            }
                        }

                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowExceptionDialog(ex, "Exception - ApplyRevisionChanges(doc, sheetAdditionalRevisionList, revisionCloudsToChange)", null);

                // Rollback failures are swallowed, so the exception dialog stays the only report
                // and the method still returns false.
                try
                {
                    if (transaction != null && transaction.HasStarted())
                    {
                        transaction.RollBack();
                    }
                }
                catch
                { }
                itAllWorked = false;
            }
            return itAllWorked;
        }

        /// <summary>
        /// The host is always keyed "Host Model". Linked documents are added only when IncludeLinks
        /// is set. A linked document is added only if it is open as a link and its title, with any
        /// .rvt extension removed, matches a link type name case-insensitively. That shortened
        /// title becomes the key, and FindDocument later matches on it.
        /// </summary>
        internal static Dictionary<string, Document> GetDocumentsByName(Document curRevitDocument)
        {
            Dictionary<string, Document> allDocuments = new Dictionary<string, Document>();
            allDocuments.Add("Host Model", curRevitDocument);
            if (UserSettings.GetInstance().IncludeLinks)
            {
                List<string> linkNames = new List<string>();
                foreach (RevitLinkType rlt in curRevitDocument.GetElementsByAnyOfClasses(typeof(RevitLinkType)))
                {
                    linkNames.Add(RemoveLastTextForLink(rlt.Name));
                }

                foreach (Document doc in curRevitDocument.Application.Documents)
                {
                    string docTitle = RemoveLastTextForLink(doc.Title);
                    if (doc.IsLinked && linkNames.Contains<string>(docTitle, StringComparer.InvariantCultureIgnoreCase))
                    {
                        allDocuments.Add(docTitle, doc);
                    }
                }
            }
            return allDocuments;
        }

        /// <summary>
        /// Creates a fresh RevisionInfo in which each DocumentRevisionInfo is built from its
        /// document and labelled with its map key.
        /// </summary>
        internal static RevisionInfo LoadRevisionInfo(Document curRevitDocument)
        {
            RevisionInfo resultsRevisionInfo = new RevisionInfo();

            if (UserSettings.GetInstance().StartupCloudVisibilityRetrieval == StartupCloudVisibilityRetrieval.Automatic)
            {
                StartupRetrievalTime = DateTime.Now;
            }
            else if (UserSettings.GetInstance().StartupCloudVisibilityRetrieval == StartupCloudVisibilityRetrieval.Always)
            {
                StartupRetrievalTime = DateTime.MaxValue;
            }
            else
            {
                StartupRetrievalTime = DateTime.MinValue;
            }

            Dictionary<string, Document> allDocuments = GetDocumentsByName(curRevitDocument);

            foreach (string documentName in allDocuments.Keys)
            {
                resultsRevisionInfo.Documents.Add(new DocumentRevisionInfo(allDocuments[documentName], documentName));
            }

            return resultsRevisionInfo;
        }

        /// <summary>
        /// Reloads the existing entries in place. Documents with no matching entry in
        /// currentRevisions are skipped, and so are entries whose document is no longer in the map.
        /// </summary>
        internal static void ApplyRevisionInfo(Document curRevitDocument, RevisionInfo currentRevisions)
        {
            Dictionary<string, Document> allDocuments = GetDocumentsByName(curRevitDocument);

            foreach (string documentName in allDocuments.Keys)
            {
                DocumentRevisionInfo dri = currentRevisions.FindDocument(documentName);
                if (dri != null)
                {
                    LoadSpecificDocumentRevisionInfo(allDocuments[documentName], dri);
                }
            }
        }

        internal static void StampRevisionDates(Document curRevitDocument, RevisionInfo currentRevisions)
        {
            Dictionary<string, Document> allDocuments = GetDocumentsByName(curRevitDocument);

            foreach (string documentName in allDocuments.Keys)
            {
                DocumentRevisionInfo dri = currentRevisions.FindDocument(documentName);
                if (dri != null)
                {
                    dri.UnhideRevisionClouds(allDocuments[documentName], DateTime.MaxValue);
                }
            }
        }

        /// <summary>
        /// Sheets re-apply their revisions first, and then each cloud is refreshed from its live
        /// element. A cloud that is excluded, or whose element no longer exists, is marked excluded
        /// and then dropped from its revision's list, so user-excluded clouds are removed too.
        /// </summary>
        private static void LoadSpecificDocumentRevisionInfo(Document curRevitDocument, DocumentRevisionInfo loadTarget)
        {
            foreach (SheetData sd in loadTarget.Sheets)
            {
                sd.ApplyRevisions(curRevitDocument, loadTarget.Revisions);
            }

            foreach (RevisionData rd in loadTarget.Revisions)
            {
                foreach (RevisionCloudData rcd in rd.GetClouds())
                {
                    if (!rcd.GetIsExcluded())
                    {
                        RevisionCloud rc = curRevitDocument.GetElement(rcd.Id) as RevisionCloud;
                        if (rc != null)
                        {
                            rcd.Populate(rc, loadTarget.Sheets);
                            continue;
                        }
                    }
                    rcd.SetIsExcluded(true);
                }

                // remove clouds that have have been already deleted
                for (int index = rd.GetClouds().Count - 1; index > -1; index--)
                {
                    if (rd.GetClouds()[index].GetIsExcluded())
                    {
                        rd.GetClouds().RemoveAt(index);
                    }
                }
            }
        }

        /// <summary>
        /// Strips a trailing .rvt in any letter case, so link type names and linked document titles
        /// compare alike. "Tower.RVT" becomes "Tower", and other names are returned unchanged.
        /// Path.GetFileNameWithoutExtension also drops any directory part.
        /// </summary>
        private static string RemoveLastTextForLink(string linkName)
        {
            string shortenedName = linkName;
            if (shortenedName.EndsWith(".rvt", StringComparison.InvariantCultureIgnoreCase))
            {
                shortenedName = Path.GetFileNameWithoutExtension(shortenedName);
            }
            return shortenedName;
        }

        /// <summary>
        /// Returns the parameter as text, or an empty string when it is missing, has no value, or
        /// is stored as an element id or nothing. Numbers are converted with the current culture,
        /// so 2.5 may read "2,5" on some systems.
        /// </summary>
        internal static string GetParameterText(Element element, BuiltInParameter param)
        {
            string parameterValue = string.Empty;
            Parameter modelParam = element.get_Parameter(param);
            if (modelParam != null && modelParam.HasValue)
            {
                switch (modelParam.StorageType)
                {
                    case StorageType.String:
                        parameterValue = modelParam.AsString();
                        break;
                    case StorageType.Integer:
                        parameterValue = modelParam.AsInteger().ToString();
                        break;
                    case StorageType.Double:
                        parameterValue = modelParam.AsDouble().ToString();
                        break;
                }
            }
            return parameterValue;
        }
    }
}
