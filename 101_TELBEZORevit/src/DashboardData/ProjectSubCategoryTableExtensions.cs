/*
 * Gives a subcategory row's BuiltInCategory by casting its stored CategoryID after the
 * authorization check. The cast accepts any integer, so no lookup or range check takes place.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDAL;

namespace TELBEZO.Revit.DashboardData
{
    public static class ProjectSubCategoryTableExtensions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static BuiltInCategory GetBuiltInCategory(this DashboardDS.ProjectSubCategoryRow subCategoryRow)
        {
            DashboardDAL.Authorization.ValidateAuthorization();
            return (BuiltInCategory)subCategoryRow.CategoryID;
        }
    }
}
