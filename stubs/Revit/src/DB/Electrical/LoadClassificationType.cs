// Stand-in for Revit's Autodesk.Revit.DB.Electrical.LoadClassificationType: the load classification of a power connector.
namespace Autodesk.Revit.DB.Electrical
{
    public enum LoadClassificationType
    {
        Other,
        Lighting,
        Power,
        HVAC
    }
}
