// Part of the stand-in for Autodesk.AutoCAD.ApplicationServices.Document (members SheetGenerator calls): closing a
// drawing, saving it first to a file or discarding its changes.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial class Document
    {
        public void CloseAndSave(string fileName)
        {
            Database.SaveAs(fileName, DatabaseServices.DwgVersion.Current);
            StandIn.Session.Close(this);
        }

        public void CloseAndDiscard() => StandIn.Session.Close(this);
    }
}
