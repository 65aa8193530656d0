// Stand-in for Revit's Autodesk.Revit.DB.BoundingBoxXYZ (members SheetAssistant calls): whether the box is in force.
namespace Autodesk.Revit.DB
{
    public partial class BoundingBoxXYZ
    {
        public bool Enabled { get; set; }
    }
}
