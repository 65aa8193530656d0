// Stand-in for Revit's Autodesk.Revit.DB.DisplayStyle: the visual style of a view.
namespace Autodesk.Revit.DB
{
    public enum DisplayStyle
    {
        Undefined,
        Wireframe,
        HLR,
        Shading,
        ShadingWithEdges,
        Realistic,
        RealisticWithEdges,
        FlatColors
    }
}
