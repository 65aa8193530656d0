// Stand-in for Revit's Autodesk.Revit.DB.DefaultOpenFromCloudCallback: Revit's own answers when a cloud model is opened.
namespace Autodesk.Revit.DB
{
    public class DefaultOpenFromCloudCallback : IOpenFromCloudCallback
    {
    }
}
