// Stand-in for Revit's Autodesk.Revit.DB.Binding: the base of parameter bindings.
namespace Autodesk.Revit.DB
{
    public abstract class Binding
    {
    }
}
