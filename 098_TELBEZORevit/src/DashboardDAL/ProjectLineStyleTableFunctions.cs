/*
 * Finds or creates the ProjectLineStyle row for a subcategory within a snapshot, keyed by the
 * category's element ID value and the snapshot ID. A new row starts with line weight, the three
 * colour channels and IsUsed all null. Colour and projection line weight are read from Revit only
 * when the category's parent is the built-in Lines category. Each read has its own try block, so a
 * failing colour read still lets the line weight be stored, and any failure leaves the affected
 * columns null.
 */
using System;
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    internal class ProjectLineStyleTableFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectLineStyleRow GetOrAddProjectLineStyleRow(Category category, DashboardDS.ProjectSubCategoryRow subCategoryRow, DashboardDS.ProjectFileSnapshotRow snapshotRow)
        {
            if (category == null)
            {
                throw new ArgumentNullException(TELBEZO.Revit.DashboardDAL.Properties.Resources.ErrorMessage_Parameter_NullNotAllowed_Category);
            }
            if (subCategoryRow == null)
            {
                throw new ArgumentNullException(TELBEZO.Revit.DashboardDAL.Properties.Resources.ErrorMessage_Parameter_NullNotAllowed_ProjectSubCategory);
            }
            if (snapshotRow == null)
            {
                throw new ArgumentNullException(TELBEZO.Revit.DashboardDAL.Properties.Resources.ErrorMessage_Parameter_NullNotAllowed_ProjectFileSnapshot);
            }
            DashboardDS dataSet = (DashboardDS)(snapshotRow.Table.DataSet);
            // The same category ID value is used for the lookup and, below, for the new row, so a
            // second call for the same category and snapshot returns the existing row.
            DashboardDS.ProjectLineStyleRow lineStyleRow = dataSet.ProjectLineStyle.FindByProjectSubCategoryElementIDProjectFileSnapshotID(Common.GetElementIdValue(category.Id), snapshotRow.ID);
            if (lineStyleRow == null)
            {
                // The zeros only fill the positional arguments; the calls that follow immediately
                // replace them with null, so an unread value is never mistaken for a real 0.
                lineStyleRow = dataSet.ProjectLineStyle.AddProjectLineStyleRow(Common.GetElementIdValue(category.Id), snapshotRow.ID, 0, 0, 0, 0, false);
                lineStyleRow.SetLineWeightNull();
                lineStyleRow.SetColorRedNull();
                lineStyleRow.SetColorGreenNull();
                lineStyleRow.SetColorBlueNull();
                lineStyleRow.SetIsUsedNull();
                try
                {
                    // Converting the BuiltInCategory enum to Int64 gives the element ID value
                    // Revit uses for that category. The test therefore compares IDs, and
                    // subcategories of any other parent keep all-null style columns.
                    if (category.Parent != null && Common.GetElementIdValue(category.Parent.Id) == Convert.ToInt64(BuiltInCategory.OST_Lines))
                    {
                        try
                        {
                            // Channels are copied only from a colour that exists and is valid.
                            // Otherwise all three colour columns stay null together, never partly
                            // filled.
                            if (category.LineColor != null && category.LineColor.IsValid)
                            {
                                lineStyleRow.ColorRed = category.LineColor.Red;
                                lineStyleRow.ColorGreen = category.LineColor.Green;
                                lineStyleRow.ColorBlue = category.LineColor.Blue;
                            }
                        }
                        catch
                        {
                            //Do nothing
                        }
                        try
                        {
                            // Only the projection line weight is read. A null result leaves
                            // LineWeight null, the same as when the read throws.
                            Nullable<int> lineWeight = category.GetLineWeight(GraphicsStyleType.Projection);
                            if (lineWeight.HasValue)
                            {
                                lineStyleRow.LineWeight = lineWeight.Value;
                            }
                        }
                        catch
                        {
                            //Do nothing
                        }
                    }
                }
                catch
                {
                    //Do nothing
                }
            }
            // An existing row is returned as it is, so its colour and weight are never refreshed
            // from the category on later calls.
            return lineStyleRow;
        }
    }
}
