// Stand-in for Revit's Autodesk.Revit.DB.Mullion: a curtain wall mullion.
namespace Autodesk.Revit.DB
{
    public class Mullion : FamilyInstance
    {
    }
}
