// Stand-in for Revit's Autodesk.Revit.DB.GraphicsStyleType: projection or cut graphics of a category.
namespace Autodesk.Revit.DB
{
    public enum GraphicsStyleType
    {
        Projection,
        Cut
    }
}
