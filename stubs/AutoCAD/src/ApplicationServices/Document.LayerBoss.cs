// Part of the stand-in for Autodesk.AutoCAD.ApplicationServices.Document: whether it is the active drawing.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial class Document
    {
        public bool IsActive => Core.Application.DocumentManager.MdiActiveDocument == this;
    }
}
