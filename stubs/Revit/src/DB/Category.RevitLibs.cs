// Stand-in for Revit's Autodesk.Revit.DB.Category (members the shared libraries call).
namespace Autodesk.Revit.DB
{
    public partial class Category
    {
        /// <summary>True for the data type ids that stand for a family category (Revit's "Family Type" parameters).</summary>
        public static bool IsBuiltInCategory(ForgeTypeId typeId) =>
            typeId != null && typeId.TypeId.StartsWith("autodesk.revit.category.family");
    }
}
