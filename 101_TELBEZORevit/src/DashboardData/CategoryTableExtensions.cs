/*
 * Extension methods that map Revit categories and BuiltInCategory values to rows of the
 * DashboardDS category table, keyed by the integer category id. Every method runs the
 * authorization check first. FindByCategoryClass can also add or rename a row, while the other two
 * only cast between the enum value and the row ID.
 */
namespace TELBEZO.Revit.DashboardData
{
    using System;
    using TELBEZO.Revit.DashboardData;
    using System.Runtime.CompilerServices;

    public static class CategoryTableExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.CategoryRow FindByCategoryClass(this DashboardDS.CategoryDataTable categoryDataTable, Autodesk.Revit.DB.Category category)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.ValidateAuthorization();

            if (category == null)
            {
                throw new ArgumentNullException(DashboardDAL.Common.ResourceString("TELBEZO.Revit.DashboardData.CategoryTableExtensions.0"));
            }

            DashboardDS.CategoryRow categoryRow = categoryDataTable.FindByID(Convert.ToInt32(DashboardDAL.Common.GetIDValueFromElementId(category.Id)), false);

            // A row whose ID is -1 is treated as not found, and the code then adds a row, renames
            // one, or reuses one found by a second lookup.
            if (categoryRow.ID == -1)
            {
                bool isAnnotationCategory = false;

                if (category.IsTagCategory)
                {
                    isAnnotationCategory = true;
                }

                if (category.CategoryType == Autodesk.Revit.DB.CategoryType.Annotation)
                {
                    isAnnotationCategory = true;
                }

                // Any failure while adding or renaming is swallowed, and the row with ID -1 is
                // returned.
                try
                {
                    DashboardDS.CategoryRow categoryRow2 = categoryDataTable.FindByID(Convert.ToInt32(DashboardDAL.Common.GetIDValueFromElementId(category.Id)));
                    if (categoryRow2 == null)
                    {
                        // A new row gets an enum-style name made of "OST_" plus the category name
                        // without spaces, so "Generic Models" becomes "OST_GenericModels". Its
                        // annotation flag is set for tag or annotation categories.
                        categoryRow = categoryDataTable.AddCategoryRow(
                            Convert.ToInt32(DashboardDAL.Common.GetIDValueFromElementId(category.Id)),
                            "OST_" + category.Name.Replace(" ", ""),
                            category.Name,
                            true,
                            false,
                            isAnnotationCategory,
                            false,
                            false);
                    }
                    else if (categoryRow2.EnumName.Contains("TELBEZO_BIC_"))
                    {
                        // A row whose EnumName contains the "TELBEZO_BIC_" marker is renamed to
                        // the same "OST_" form and given the category's display name.
                        categoryRow2.EnumName = "OST_" + category.Name.Replace(" ", "");
                        categoryRow2.DisplayName = category.Name;
                        categoryRow = categoryRow2;
                    }
                    else
                    {
                        categoryRow = categoryRow2;
                    }
                }
                catch { }
            }

            return categoryRow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.CategoryRow FindByBuiltInCategory(this DashboardDS.CategoryDataTable categoryDataTable, Autodesk.Revit.DB.BuiltInCategory category)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.ValidateAuthorization();
            // The BuiltInCategory value is the category id, the same key FindByCategoryClass uses.
            return categoryDataTable.FindByID((int)category, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Autodesk.Revit.DB.BuiltInCategory GetBuiltInCategory(this DashboardDS.CategoryRow categoryRow)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.ValidateAuthorization();
            // A plain cast back to the enum; no check is made that the ID is a defined
            // BuiltInCategory value.
            return (Autodesk.Revit.DB.BuiltInCategory)categoryRow.ID;
        }
    }
}
