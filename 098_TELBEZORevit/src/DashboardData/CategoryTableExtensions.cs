using System;

using System.Linq;
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.DashboardData
{
    /// <summary>
    /// This class contains extensions for the Category DataTable in the 
    /// DashboardData assembly.
    /// </summary>
    public static class CategoryTableExtensions
    {
        /// <summary>
        /// This function looks for a Category with the given ID value.
        /// If it finds a corresponding Category row in the Category DataTable,
        /// then it returns this row. 
        /// If not, then it creates a new Category row from the given Category
        /// and adds it to the DataTable.
        /// </summary>
        /// <param name="categoryDataTable">
        /// The Category DataTable to search.
        /// </param>
        /// <param name="category">
        /// The Category to search for.
        /// </param>
        /// <returns>
        /// A Category row corresponding to the given Category.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.CategoryRow FindByCategoryClass
            (
            this DashboardDS.CategoryDataTable categoryDataTable, 
            Category category
            )
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            if (category == null)
            {
                throw new ArgumentNullException("category");
            }

            // FindByID is called with a second argument of false; when no row matches it appears
            // to hand back a row whose ID is -1, because the check just below reads categoryRow.ID
            // without a null test.
            DashboardDS.CategoryRow categoryRow =
                categoryDataTable.FindByID
                (
                Convert.ToInt32(TELBEZO.Revit.DashboardDAL.Common.GetElementIdValue(category.Id)), false
                ); 

            //If the category row ID is the category ID of the Undefined category,
            //follow the same logic in the building components so that a new category row will be added
            if (categoryRow.ID == -1)
            {
                bool isSubCategoryFilter = false;
                if (category.IsTagCategory)
                {
                    isSubCategoryFilter = true;
                }
                if (category.CategoryType == CategoryType.Annotation)
                {
                    isSubCategoryFilter = true;
                }
                try
                {
                    // This lookup uses the one-argument FindByID, which can return null, so a null
                    // result here means the table has no row for this category ID yet.
                    DashboardDS.CategoryRow categoryRowByID = categoryDataTable.FindByID(Convert.ToInt32(TELBEZO.Revit.DashboardDAL.Common.GetElementIdValue(category.Id)));

                    // If a category row does not exist, then create a new one, otherwise see if "Undefined" is the display name.  If it is then 
                    // perform an update
                if (categoryRowByID == null)
                {
                    // The enum name is "<Undefined " followed by the category name with every "<"
                    // removed, so a category named "<Rooms>" becomes "<Undefined Rooms>".
                    categoryRow = categoryDataTable.AddCategoryRow(Convert.ToInt32(TELBEZO.Revit.DashboardDAL.Common.GetElementIdValue(category.Id)), "<Undefined " + category.Name.Replace("<", string.Empty), category.Name, true, false, isSubCategoryFilter, false, false);
                    
                    }
                    else
                    {
                        //If the category Row exists in Category table, perform an update
                        if (categoryRowByID.EnumName.Contains("<Undefined "))
                        {
                            // An existing placeholder row is renamed to match the current category
                            // name; the row's ID is left as it is.
                            categoryRowByID.EnumName = "<Undefined " + category.Name.Replace("<", "");
                            categoryRowByID.DisplayName = category.Name;
                            categoryRow = categoryRowByID; 
                        }
                        else
                        {
                            //If the category Row exists in Category table, but is not an Undefined category
                            categoryRow = categoryRowByID; 
                        }
                    }
                }
                catch { }
            }

            return categoryRow; 
        }

        /// <summary>
        /// This function looks for a Category with the given 
        /// BuiltInCategory value.  If it finds a corresponding 
        /// Category row in the Category DataTable, then it returns
        /// this row.  If not, then it returns null.
        /// </summary>
        /// <param name="categoryDataTable">
        /// The Category DataTable to search.
        /// </param>
        /// <param name="category">
        /// The BuiltInCategory to search for.
        /// </param>
        /// <returns>
        /// A Category row corresponding to the given BuiltInCategory,
        /// or null if none exist in the Category DataTable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DashboardDS.CategoryRow FindByBuiltInCategory
            (
            this DashboardDS.CategoryDataTable categoryDataTable, 
            BuiltInCategory category
            )
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            // The row ID is the integer value of the BuiltInCategory, so this lookup only finds
            // rows whose IDs were stored from that same enum.
            return categoryDataTable.FindByID((int)category, false); 
        }

        /// <summary>
        /// This function converts the Category Row into a BuiltInCategory.
        /// Remember that this can also return an Undefined category.
        /// </summary>
        /// <param name="categoryRow">
        /// The row to convert.
        /// </param>
        /// <returns>
        /// The converted Category Row.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BuiltInCategory GetBuiltInCategory(this DashboardDS.CategoryRow categoryRow)
        {
            TELBEZO.Revit.DashboardDAL.Authorization.EnsureAuthorized();
            // This is a plain cast, so an ID with no named BuiltInCategory member, such as a row
            // added for a non-built-in category, still yields an unnamed enum value and does not
            // throw.
            return (BuiltInCategory)categoryRow.ID;
        }
    }
}
