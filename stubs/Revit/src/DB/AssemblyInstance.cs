// Stand-in for Revit's Autodesk.Revit.DB.AssemblyInstance: an assembly of elements.
namespace Autodesk.Revit.DB
{
    public class AssemblyInstance : Element
    {
    }
}
