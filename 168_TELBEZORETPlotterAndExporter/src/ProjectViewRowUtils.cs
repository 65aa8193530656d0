/*
 * Links dashboard view rows to Revit elements by turning each row's ElementID into an ElementId
 * and looking it up in the document. IsViewInExportList and AddViewToPrintSet share the same
 * export list. AddViewToPrintSet appends each accepted view to that list and to a ViewSet, and
 * logs problems to the event log instead of throwing. IsViewInExportList then checks a row against
 * that list by integer id. GetRevisionNumbers gathers a row's distinct revision numbers, from a
 * sheet's own revisions or from revision clouds placed in a plain view.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;

using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class ProjectViewRowUtils
    {
        /// <summary>
        /// Returns true when the row's element resolves to a View whose id matches any view in the
        /// export list. A missing element or one that is not a View gives false. The loop does not
        /// stop at the first match, so the whole list is scanned, but this does not change the
        /// result.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static bool IsViewInExportList(RevitDocumentFunctions aDocumentFunctions, DashboardDS.ProjectViewRow aProjectViewRow, List<View> aExportViewList)
        {
            Boolean isInList = false;
            if (aDocumentFunctions == null)
            {
                throw new ArgumentNullException("aDocumentFunctions");
            }
            if (aProjectViewRow == null)
            {
                throw new ArgumentNullException("aProjectViewRow");
            }
            if (aExportViewList == null)
            {
                throw new ArgumentNullException("aExportViewList");
            }
            ElementId viewId = new ElementId(aProjectViewRow.ElementID);
            View rowView = aDocumentFunctions.AccessDocument().GetElement(viewId) as View;
            if (rowView != null)
            {
                foreach (View exportView in aExportViewList)
                {
                    // Ids are compared by their integer value, not by object reference, so two
                    // View objects for the same element count as a match.
                    if (exportView.Id.IntegerValue == rowView.Id.IntegerValue)
                    {
                        isInList = true;
                    }
                }
            }
            return isInList;
        }

        /// <summary>
        /// Resolves the row to a View, appends it to the export list and inserts it into the print
        /// ViewSet. Returns true only when the ViewSet accepted the view. Problems are logged as
        /// Error events under aEventSource instead of thrown: a missing or non-View element, an
        /// unprintable view while aCheckCanBePrinted is set, or a view already in the set. Only the
        /// argument checks throw; aEventSource is not checked for null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static bool AddViewToPrintSet(DashboardDS.ProjectViewRow aRow, ViewSet aViewsToPrint, List<View> aExportViewList, Document aDocument, bool aCheckCanBePrinted, EventLoggingDSFunctions aEventLogging, string aEventSource)
        {
            bool added = false;

            if (aRow == null)
            {
                throw new ArgumentNullException("aRow");
            }
            if (aViewsToPrint == null)
            {
                throw new ArgumentNullException("aViewsToPrint");
            }

            if (aExportViewList == null)
            {
                throw new ArgumentNullException("aExportViewList");
            }

            if (aDocument == null)
            {
                throw new ArgumentNullException("aDocument");
            }
            if (aEventLogging == null)
            {
                throw new ArgumentNullException("aEventLogging");
            }

            ElementId viewId = new ElementId(aRow.ElementID);
            String message = null;
            View view = null;

            if (viewId != null)
            {
                view = aDocument.GetElement(viewId) as View;
                if (view != null)
                {
                    // When aCheckCanBePrinted is false, CanBePrinted is never consulted and any
                    // resolved view goes on to be added.
                    if ((aCheckCanBePrinted == true) && (view.CanBePrinted == false))
                    {
                        message = String.Format("Cannot print the view, '{0}', because it is a view that cannot be printed.", aRow.Name);
                        aEventLogging.AddEvent(SeverityLevel.Error, message, aEventSource);
                    }
                    else
                    {
                        // The append happens before Insert, so the export list receives the view
                        // even when Insert then reports it as already present.
                        aExportViewList.Add(view);    // So that we can use the same views for a consistent export.
                        if (aViewsToPrint.Insert(view) == false)
                        {
                            // The view is already part of the collection.
                            message = String.Format("The view, '{0}', has already been added for the current plot/export.", aRow.Name);
                            aEventLogging.AddEvent(SeverityLevel.Error, message, aEventSource);
                        }
                        else
                        {
                            added = true;
                        }
                    }
                }
                else
                {
                    message = String.Format("Cannot get the element for the view, '{0}'.", aRow.Name);
                    aEventLogging.AddEvent(SeverityLevel.Error, message, aEventSource);
                }
            }
            else
            {
                message = String.Format("Cannot create ElementID from ID '{0}'.", aRow.ElementID);
                aEventLogging.AddEvent(SeverityLevel.Error, message, aEventSource);
            }

            return added;
        }

        /// <summary>
        /// Returns the row's revision numbers, each once, in ascending order, because the
        /// SortedList uses the number as both key and value and its Values come out sorted by key.
        /// For example, a sheet whose revisions give 3, 1 and 3 yields [1, 3]. Template rows, and
        /// rows whose element is not found, give an empty list.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static IList<int> GetRevisionNumbers(DashboardDS.ProjectViewRow aRow, Document aDocument, IList<Element> aRevisionElements)
        {
            SortedList<int, int> revisionNumbers = new SortedList<int, int>();
            if (aRow.IsTemplate)
            {
                return revisionNumbers.Values;
            }
            int? revisionNumber;

            revisionNumber = null;

            Element rowElement = aDocument.GetElement(new ElementId(aRow.ElementID));
            if (rowElement != null)
            {
                ViewSheet sheet = rowElement as ViewSheet;
                if (sheet != null)
                {
                    // A sheet supplies its revisions directly through GetAllRevisionIds, so
                    // aRevisionElements is neither used nor loaded on this path.
                    foreach (ElementId revisionId in sheet.GetAllRevisionIds())
                    {
                        Element revisionElement = aDocument.GetElement(revisionId);
                        if (revisionElement != null)
                        {
                            Revision revision = revisionElement as Revision;
                            if (revision != null)
                            {
                                // revisionNumber is an out argument, so each call overwrites the
                                // previous value. A null result means the revision is skipped.
                                RevisionUtils.GetRevisionNumber(revision, out revisionNumber);
                                if ((revisionNumber != null) && (!revisionNumbers.ContainsKey((int)revisionNumber)))
                                {
                                    revisionNumbers.Add((int)revisionNumber, (int)revisionNumber);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A caller handling many rows can pass a preloaded aRevisionElements so the
                    // document is searched once instead of once per row. Passing null makes this
                    // call load the list itself.
                    if (aRevisionElements == null)
                    {
                        // Find all of the revisions and revision clouds.
                        aRevisionElements = RevisionUtils.GetRevisionElements(aDocument);
                    }

                    // Elements that are neither sheets nor views fall through here and give an
                    // empty list.
                    View view = rowElement as View;
                    if (view != null)
                    {
                        foreach (Element element in aRevisionElements)
                        {
                            // Only elements owned by this view are considered, and of those only
                            // revision clouds. Each cloud's revision is resolved and its number is
                            // added if it is not already present.
                            if (element.OwnerViewId != null)
                            {
                                if (element.OwnerViewId.IntegerValue == view.Id.IntegerValue)
                                {
                                    RevisionCloud cloud = element as RevisionCloud;
                                    if (cloud != null)
                                    {
                                        ElementId cloudRevisionId = cloud.RevisionId;
                                        if (cloudRevisionId != null)
                                        {
                                            Element cloudRevisionElement = aDocument.GetElement(cloudRevisionId);
                                            if (cloudRevisionElement != null)
                                            {
                                                Revision cloudRevision = cloudRevisionElement as Revision;
                                                if (cloudRevision != null)
                                                {
                                                    RevisionUtils.GetRevisionNumber(cloudRevision, out revisionNumber);
                                                    if ((revisionNumber != null) && (!revisionNumbers.ContainsKey((int)revisionNumber)))
                                                    {
                                                        revisionNumbers.Add((int)revisionNumber, (int)revisionNumber);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return revisionNumbers.Values;
        }
    }
}
