// Stand-in for Revit's Autodesk.Revit.DB.Mechanical.Zone: an HVAC zone.
namespace Autodesk.Revit.DB.Mechanical
{
    public class Zone : Element
    {
    }
}
