// Stand-in for Revit's Autodesk.Revit.DB.AttachmentType: whether a link is seen by models that link this one.
namespace Autodesk.Revit.DB
{
    public enum AttachmentType
    {
        Attachment = 0,
        Overlay = 1
    }
}
