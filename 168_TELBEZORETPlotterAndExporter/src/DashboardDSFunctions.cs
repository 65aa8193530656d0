/*
 * Finds, in the typed dashboard dataset, the parameter value row that the family instance matching
 * a project view holds for one built-in Revit parameter.
 */
using TELBEZO.Revit.DashboardData;
using static TELBEZO.Revit.DashboardData.DashboardDS;
using System;

using Autodesk.Revit.DB;

namespace TELBEZO.RET.PlotterAndExporter {
    internal partial class DashboardDSFunctions {

        internal static ProjectFamilyInstanceParameterValueRow GetProjectFamilyInstanceParameterValueRow(ProjectViewRow projectView, BuiltInParameter builtInParameter) {

            if (projectView == null) {
                throw new ArgumentNullException("projectView");
            }

            // The instance row is looked up through the view row's own dataset, keyed by the
            // view's element ID together with its snapshot ID, so a view only matches an instance
            // from the same snapshot.
            ProjectFamilyInstanceRow projectFamilyInstance = ((DashboardDS)projectView.Table.DataSet).ProjectFamilyInstance.FindByElementIDProjectFileSnapshotID(projectView.ElementID, projectView.ProjectFileSnapshotID);

            if (projectFamilyInstance != null) {
                foreach (ProjectFamilyInstanceParameterValueRow projectFamilyInstanceParameterValue in projectFamilyInstance.GetProjectFamilyInstanceParameterValueRows()) {
                    // The parameter definition's stored ElementID is compared with the enum's
                    // integer value, and the first matching row wins.
                    if (projectFamilyInstanceParameterValue.ProjectFamilyParameterDefinitionRowParent.ElementID == (int)builtInParameter) {
                        return projectFamilyInstanceParameterValue;
                    }
                }
            }
            // Null covers both a missing instance row and an instance that has no value for this
            // parameter.
            return null;
        }
    }
}
