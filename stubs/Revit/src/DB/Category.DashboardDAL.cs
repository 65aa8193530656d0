// Stand-in for Revit's Autodesk.Revit.DB.Category (members the dashboard DAL calls): line weights (from the document
// file's "CategoryLineWeights", by category id) and whether it is a tag category.
namespace Autodesk.Revit.DB
{
    public partial class Category
    {
        public bool IsTagCategory => BuiltInCategory.ToString().EndsWith("Tags");

        public int? GetLineWeight(GraphicsStyleType graphicsStyleType) =>
            document != null && document.CategoryLineWeights.TryGetValue(Id.Value, out int weight) ? weight : (int?)null;
    }
}
