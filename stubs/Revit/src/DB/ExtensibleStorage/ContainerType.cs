// Stand-in for Revit's Autodesk.Revit.DB.ExtensibleStorage.ContainerType: what a field holds.
namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum ContainerType { Simple, Array, Map }
}
