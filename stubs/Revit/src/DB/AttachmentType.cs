// Stand-in for Revit's Autodesk.Revit.DB.AttachmentType: how a Revit link is attached.
namespace Autodesk.Revit.DB
{
    public enum AttachmentType
    {
        Attachment,
        Overlay
    }
}
