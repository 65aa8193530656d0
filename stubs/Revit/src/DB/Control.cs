// Stand-in for Revit's Autodesk.Revit.DB.Control: a flip control element and where it stands.
namespace Autodesk.Revit.DB
{
    public class Control : Element
    {
        public XYZ Origin { get; set; }
    }
}
