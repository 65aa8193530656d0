// Stand-in for Revit's Autodesk.Revit.DB.RevitLinkType (members the dashboard DAL calls): how the link is attached.
namespace Autodesk.Revit.DB
{
    public partial class RevitLinkType
    {
        public AttachmentType AttachmentType { get; set; } = AttachmentType.Overlay;
    }
}
