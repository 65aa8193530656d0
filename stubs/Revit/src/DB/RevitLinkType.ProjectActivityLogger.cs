// Stand-in for Revit's Autodesk.Revit.DB.RevitLinkType: whether the link is nested in another link, as written in the document file.
namespace Autodesk.Revit.DB
{
    public partial class RevitLinkType
    {
        public bool IsNestedLink { get; set; }
    }
}
