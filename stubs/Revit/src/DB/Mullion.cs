// Stand-in for Revit's Autodesk.Revit.DB.Mullion: a curtain wall mullion and its line.
namespace Autodesk.Revit.DB
{
    public class Mullion : FamilyInstance
    {
        public Curve LocationCurve { get; set; }
    }
}
