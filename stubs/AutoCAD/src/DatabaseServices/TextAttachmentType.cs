// Stand-in for Autodesk.AutoCAD.DatabaseServices.TextAttachmentType: where a multileader's text meets its leader.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum TextAttachmentType
    {
        AttachmentTopOfTop = 0,
        AttachmentMiddleOfTop = 1,
        AttachmentMiddle = 3,
        AttachmentBottomLine = 6,
        AttachmentBottomOfBottom = 8
    }
}
