using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZOFileUtilities;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// This class is responsible for adding document revisions to the database.
    /// </summary>
    internal static class ProjectRevisionFunctions
    {
        /// <summary>Adds the document revisions to the database.</summary>
        /// <remarks>
        /// A revision counts as used when a revision cloud refers to it or a view sheet lists it.
        /// Every other revision is added to the ProjectUnusedItem table.
        /// </remarks>
        /// <param name="doc">The doc.</param>
        /// <param name="projectFileSnapShotRow">The root row for each save of the project document, cannot be null.</param>
        internal static void AddToDatabase(Document doc, DashboardDS.ProjectFileSnapshotRow projectFileSnapShotRow)
        {
            IList<Element> allRevisions = GetRevisionElementsFromDoc(doc);

            List<Element> desiredRevisions = new List<Element>();
            // The total is set first and set again further down with the same value.
            projectFileSnapShotRow.RevisionsCount = allRevisions.Count;

            // ELEMENT CONTAINS PARAMETER OF TYPE ELEMENT_ID NAMED REVISION, element id could be valid or invalid.
            IList<Element> revisionCloudElements = GetAllRevisionCloudElementsFromDoc(doc);
            // A cloud counts a revision as used only when its revision parameter holds a valid id
            // that resolves to an element.
            foreach (Element e in revisionCloudElements)
            {
                Autodesk.Revit.DB.Parameter param = null;

                param = e.get_Parameter(BuiltInParameter.REVISION_CLOUD_REVISION);
                ElementId elementId = null;
                if (param != null)
                {
                    elementId = param.AsElementId();
                    // InvalidElementId means the cloud has no revision assigned, so nothing is
                    // counted for it.
                    if ((elementId != null) && (elementId != ElementId.InvalidElementId))
                    {
                        Element revisionElem = doc.GetElement(elementId);
                        if (revisionElem != null && !ContainsById(desiredRevisions, revisionElem))
                        {
                            desiredRevisions.Add(revisionElem);
                        }
                    }
                }
            }

            IList<Element> viewSheets = GetViewSheetsFromDoc(doc);

            foreach (Element e in viewSheets)
            {
                ViewSheet viewSheet = e as ViewSheet;
                if (viewSheet != null)
                {
                    foreach (ElementId elementId in viewSheet.GetAllRevisionIds())
                    {
                        Element rev = doc.GetElement(elementId);
                        // The lookup result is added without a null check, so an id that resolves
                        // to nothing can add a null entry and be counted as used.
                        if (!ContainsById(desiredRevisions, rev))
                        {
                            desiredRevisions.Add(rev);
                        }
                    }
                }
            }

            projectFileSnapShotRow.RevisionsCount = allRevisions.Count;
            // The unused count is the total less the distinct used revisions; with 5 revisions and
            // 3 used it is 2.
            projectFileSnapShotRow.RevisionsNotUsedCount = allRevisions.Count - desiredRevisions.Count;

            DashboardDS dashboardDS = (DashboardDS)projectFileSnapShotRow.Table.DataSet;
            foreach (Element e in allRevisions)
            {
                // Revisions are compared by element id, so an unused revision is found even when
                // the lookup returned a different object than the collector.
                if (!ContainsById(desiredRevisions, e))
                {
                    Autodesk.Revit.DB.Revision revision = e as Autodesk.Revit.DB.Revision;
                    if (revision != null)
                    {
                        // Each unused revision gets a file-independent identifier so the same
                        // revision can be matched across documents.
                        dashboardDS.ProjectUnusedItem.AddProjectUnusedItemRow(
                            IdentifierUtils.GetInstance().GetFileIndependantUniqueIdentifierFromElementUniqueId(revision.UniqueId),
                            projectFileSnapShotRow,
                            Common.GetDashboardElemRecordID(revision.Id),
                            (int)BuiltInCategory.OST_Revisions,
                            "Different Document",
                            revision.Description);
                    }
                }
            }
        }

        private static bool ContainsById(List<Element> elements, Element elem)
        {
            return elements.Exists(d => d == elem || (d != null && elem != null && d.Id == elem.Id));
        }

        private static IList<Element> GetAllRevisionCloudElementsFromDoc(Document doc)
        {
            return GetElemsFromDoc(doc, BuiltInCategory.OST_RevisionClouds);
        }

        private static IList<Element> GetViewSheetsFromDoc(Document doc)
        {
            return GetElemsFromDoc(doc, BuiltInCategory.OST_Sheets);
        }

        private static IList<Element> GetRevisionElementsFromDoc(Document doc)
        {
            return GetElemsFromDoc(doc, BuiltInCategory.OST_Revisions);
        }

        private static IList<Element> GetElemsFromDoc(Document doc, BuiltInCategory builtInCategory)
        {
            // Only instance elements of the category are collected; element types are excluded.
            FilteredElementCollector collector = new FilteredElementCollector(doc);

            collector
                .OfCategory(builtInCategory)
                .WhereElementIsNotElementType();

            return collector.ToElements();
        }
    }
}
