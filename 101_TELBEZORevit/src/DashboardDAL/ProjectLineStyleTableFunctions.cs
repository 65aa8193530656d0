/*
 * Finds or creates the ProjectLineStyle row that records a Revit category for one snapshot, keyed
 * by the category's element id and the snapshot ID. A new row starts with its line weight, color
 * and IsUsed columns set to null. Only when the category's parent is the built-in Lines category
 * does Add try to fill in the line color and the projection line weight. Each of those reads has
 * its own try block, so a failure in one leaves the other intact and only that column null, and an
 * existing row is returned as it stands.
 */
using System;
using System.Data;
using TELBEZO.Revit;
using TELBEZO.Revit.DashboardData;
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;
using TELBEZO.Revit.DashboardDataFactory;
using System.Windows.Forms;
using System.Data.SqlClient;
using TELBEZO.Util;
using Autodesk.Revit.DB.Structure;
using TELBEZO.Util.DataSetTools;

namespace TELBEZO.Revit.DashboardDAL
{
    class ProjectLineStyleTableFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal DashboardDS.ProjectLineStyleRow Add
            (
            Category category,
            DashboardDS.ProjectSubCategoryRow projectSubCategoryRow,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow
            )
        {
            // First, validate all arguments.

            if (category == null)
            {
                throw new System.ArgumentNullException("category");
            }

            if (projectSubCategoryRow == null)
            {
                throw new System.ArgumentNullException("projectSubCategoryRow");
            }

            if (projectFileSnapshotRow == null)
            {
                throw new System.ArgumentNullException("projectFileSnapshotRow");
            }

            // The data set comes from the snapshot row's table, so that row must belong to a
            // DashboardDS or this cast throws InvalidCastException.
            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;

            // Looking up first means repeated calls for one category and snapshot return the same
            // row instead of adding a duplicate.
            DashboardDS.ProjectLineStyleRow projectLineStyleRow = dashboardDS.ProjectLineStyle.FindByProjectSubCategoryElementIDProjectFileSnapshotID
                (
                category.Id.GetElementId(),
                projectFileSnapshotRow.ID
                );

            if (projectLineStyleRow == null)
            {
                // The zeros and false only fill required constructor arguments; they are set to
                // null right after, so an unread value shows as null rather than as a real zero.
                projectLineStyleRow = dashboardDS.ProjectLineStyle.AddProjectLineStyleRow
                (
                category.Id.GetElementId(),
                projectFileSnapshotRow.ID,
                0, // LineWeight
                0, // ColorRed
                0, // ColorGreen
                0, // ColorBlue
                false // IsUsed
                );

                projectLineStyleRow.SetLineWeightNull();
                projectLineStyleRow.SetColorRedNull();
                projectLineStyleRow.SetColorGreenNull();
                projectLineStyleRow.SetColorBlueNull();
                projectLineStyleRow.SetIsUsedNull();

                // Does this line style represent a graphic style?

                try
                {
                    // The parent's id value is compared with the numeric value of OST_Lines, so
                    // only subcategories of Lines count as line styles; any other category keeps
                    // all columns null.
                    if (category.Parent != null &&
                        category.Parent.Id.GetElementId() == (long)BuiltInCategory.OST_Lines)
                    {
                        try
                        {
                            // A null or invalid color skips the assignments, leaving all three
                            // color columns null.
                            if (category.LineColor != null &&
                                category.LineColor.IsValid)
                            {
                                // Set the line color into the project line style row.

                                projectLineStyleRow.ColorRed = category.LineColor.Red;
                                projectLineStyleRow.ColorGreen = category.LineColor.Green;
                                projectLineStyleRow.ColorBlue = category.LineColor.Blue;

                                // Done with the "if" that checks whether we have a valid line color.
                            }
                        }
                        catch
                        {
                            // Nothing needed to be done here.
                        }

                        try
                        {
                            int? lineWeight = category.GetLineWeight(GraphicsStyleType.Projection);

                            // A weight with no value leaves LineWeight null, as set above.
                            if (lineWeight.HasValue)
                            {
                                projectLineStyleRow.LineWeight = lineWeight.Value;
                            }
                        }
                        catch
                        {
                            // Nothing needed to be done here.
                        }
                    }
                }
                catch
                {
                    // Continue gracefully. Nothing needed to be done here.
                }
            }

            // A row found by the lookup comes back without its color or weight being read again.
            return projectLineStyleRow;
        }
    }
}
