// Stand-in for Revit's Autodesk.Revit.DB.RevitLinkInstance: a placed Revit link; the stand-in loads no linked model, so it has no link document.
namespace Autodesk.Revit.DB
{
    public partial class RevitLinkInstance : Element
    {
        public Document GetLinkDocument() => null;
    }
}
