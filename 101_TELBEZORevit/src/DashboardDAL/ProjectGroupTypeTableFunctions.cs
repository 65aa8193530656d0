/*
 * Collects every group type in a Revit project document into the dashboard snapshot when the
 * filters ask for group types, populating each type's instances right after its row is added. The
 * document is validated and the snapshot and filter arguments are null-checked before any
 * collection starts. Type rows are keyed by element id and snapshot, so adding the same group type
 * twice returns the existing row.
 */
using System;
using System.Data;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using static TELBEZO.Revit.DashboardData.DashboardDS;

namespace TELBEZO.Revit.DashboardDAL
{
	internal class ProjectGroupTypeTableFunctions
	{
		internal static void AddProjectGroupTypes(Document document, ProjectFileSnapshotRow projectFileSnapshot, GetProjectDataFilters getProjectDataFilters)
		{
			Common.GetDocumentValidator().ValidateProjectDocument(document);
			if (projectFileSnapshot == null)
			{
				throw new ArgumentNullException("projectFileSnapshot");
			}
			if (getProjectDataFilters == null)
			{
				throw new ArgumentNullException("getProjectDataFilters");
			}
			// When group types are not requested, nothing is added, and group instances are
			// skipped too, because they are reached only through this loop.
			if (getProjectDataFilters.IncludeProjectGroupTypes)
			{
				FilteredElementCollector collector = new FilteredElementCollector(document);
				// For each group type, its row is added first, and then its instances are
				// populated.
				foreach (GroupType component in collector.OfClass(typeof(GroupType)).ToElements())
				{
					AddProjectGroupType(component, projectFileSnapshot);
					ProjectGroupInstanceTableFunctions.PopulateProjectGroupInstances(component, document, projectFileSnapshot, getProjectDataFilters);
				}
			}
		}

		internal static ProjectGroupTypeRow AddProjectGroupType(GroupType projGroupType, ProjectFileSnapshotRow projectFileSnapshot)
		{
			if (projectFileSnapshot == null)
			{
				throw new ArgumentNullException("projectFileSnapshot");
			}
			if (projGroupType == null)
			{
				throw new ArgumentNullException("projGroupType");
			}
			DashboardDS dashboardDS = (DashboardDS)projectFileSnapshot.Table.DataSet;
			// An existing row for this element id in this snapshot is returned unchanged, so a
			// second call neither duplicates nor updates the stored name.
			ProjectGroupTypeRow groupTypeRow = dashboardDS.ProjectGroupType.FindByElementIDProjectFileSnapshotID(Common.GetElementIdValue(projGroupType.Id), projectFileSnapshot.ID);
			if (groupTypeRow == null)
			{
				groupTypeRow = dashboardDS.ProjectGroupType.AddProjectGroupTypeRow(Common.GetElementIdValue(projGroupType.Id), projectFileSnapshot, projGroupType.Name, Common.GetElementHelper().GetUniqueID(projGroupType));
			}
			return groupTypeRow;
		}
	}
}
