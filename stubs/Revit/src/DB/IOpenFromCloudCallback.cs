// Stand-in for Revit's Autodesk.Revit.DB.IOpenFromCloudCallback: what to do when a cloud model's local copy is out of
// date (the stand-in's cache is the model itself, so it never is).
namespace Autodesk.Revit.DB
{
    public interface IOpenFromCloudCallback
    {
    }
}
