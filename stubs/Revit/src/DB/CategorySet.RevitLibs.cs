// Stand-in for Revit's Autodesk.Revit.DB.CategorySet (members the shared libraries call).
namespace Autodesk.Revit.DB
{
    public partial class CategorySet
    {
        /// <summary>Adds the category unless the set holds it already; true when it was added.</summary>
        public bool Insert(Category category)
        {
            if (category == null || Contains(category)) return false;
            Add(category);
            return true;
        }
    }
}
