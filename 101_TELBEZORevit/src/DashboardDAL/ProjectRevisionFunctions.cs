/*
 * Counts a project's revisions, works out which are in use, and records the rest as unused items
 * for a snapshot. A revision is in use when a revision cloud's revision parameter points to it or
 * a sheet lists it among its revision ids. GetElementsByCategory supplies revisions, clouds and
 * sheets as non-type elements. ContainsById keeps the used list free of repeats, so the
 * subtraction counts distinct revisions.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.Revit.DashboardDAL
{
    internal static class ProjectRevisionFunctions
    {

        /// <summary>
        /// Writes RevisionsCount and RevisionsNotUsedCount onto the snapshot and adds one
        /// ProjectUnusedItem row per unused Revision. Example: 5 revisions, three clouds all on
        /// revision A, and one sheet listing A and B give 2 in use, so RevisionsNotUsedCount is 3
        /// and three rows are added.
        /// </summary>
        internal static void CacheProjectRevisionData(Document doc, DashboardDS.ProjectFileSnapshotRow snapshot)
        {
            IList<Element> revisions = GetProjectRevisions(doc);

            List<Element> revisionsInUse = new List<Element>();

            snapshot.RevisionsCount = revisions.Count;

            //Count Revisions in Use based on Revision Cloud Elements
            var revisionCloudElements = GetRevisionClouds(doc);
            foreach (Element e in revisionCloudElements)
            {
                Parameter parameter = null;

                parameter = e.GetParameter(ParameterTypeId.RevisionCloudRevision);

                ElementId parameterAsElementId = null;

                if (parameter != null)
                {
                    parameterAsElementId = parameter.AsElementId();
                    // A cloud whose revision parameter is missing, unset or invalid adds nothing.
                    if (parameterAsElementId != null
                        && parameterAsElementId != ElementId.InvalidElementId)
                    {
                        Element paramValue = doc.GetElement(parameterAsElementId);

                        // Revisions are compared by element id, so a revision used by many
                        // clouds counts as one.
                        if (paramValue != null && !ContainsById(revisionsInUse, paramValue))
                        {
                            revisionsInUse.Add(paramValue);
                        }
                    }
                }
            }

            //Count Revisions in Use on Sheets
            var viewSheetElements = GetViewSheets(doc);
            foreach (Element element in viewSheetElements)
            {
                ViewSheet vs = element as ViewSheet;
                if (vs != null)
                {
                    var revisionIds = vs.GetAllRevisionIds();

                    // Revisions already found through clouds are not added again, because
                    // ContainsById compares by element id.
                    foreach (ElementId revisionId in revisionIds)
                    {
                        if (!ContainsById(revisionsInUse, doc.GetElement(revisionId)))
                        {
                            revisionsInUse.Add(doc.GetElement(revisionId));
                        }
                    }
                }
            }

            snapshot.RevisionsCount = revisions.Count;
            snapshot.RevisionsNotUsedCount = revisions.Count - revisionsInUse.Count;

            DashboardDS ds = (DashboardDS)snapshot.Table.DataSet;
            // Each unused row gets the revision's UniqueId parsed by IdentifierUtils, the
            // revisions category as an integer, the fixed text Identity Data, and the revision
            // description.
            foreach (Element e in revisions)
            {
                if (!ContainsById(revisionsInUse, e))
                {

                    Revision r = e as Revision;
                    if (r != null)
                    {
                        ds.ProjectUnusedItem.AddProjectUnusedItemRow(
                            IdentifierUtils.ParseEncodedGuid(r.UniqueId),
                            snapshot,
                            Common.GetElementIdValue(r.Id),
                            (int)BuiltInCategory.OST_Revisions,
                            "Identity Data",
                            r.Description
                            );
                    }
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// True for the same object or for a non-null element with the same Id. Two nulls also
        /// match, so at most one null is ever added.
        /// </summary>
        private static bool ContainsById(List<Element> elements, Element elem)
        {
            return elements.Exists(d => d == elem || (d != null && elem != null && d.Id == elem.Id));
        }

        private static IList<Element> GetRevisionClouds(Document doc)
        {
            return GetElementsByCategory(doc, BuiltInCategory.OST_RevisionClouds);
        }

        private static IList<Element> GetViewSheets(Document doc)
        {
            return GetElementsByCategory(doc, BuiltInCategory.OST_Sheets);
        }
        private static IList<Element> GetProjectRevisions(Document doc)
        {
            return GetElementsByCategory(doc, BuiltInCategory.OST_Revisions);
        }

        /// <summary>
        /// Collects only element instances of the category, excluding element types, and copies
        /// them into a list.
        /// </summary>
        private static IList<Element> GetElementsByCategory(Document doc, BuiltInCategory builtInCategory)
        {
            FilteredElementCollector fec = new FilteredElementCollector(doc);
            fec.OfCategory(builtInCategory).WhereElementIsNotElementType();
            return fec.ToElements().ToList();
        }

        #endregion
    }
}
