// Stand-in for Autodesk.AutoCAD.ApplicationServices.DocumentCollection: its DocumentToBeDestroyed event.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial class DocumentCollection
    {
#pragma warning disable CS0067 // raised by AutoCAD when a drawing closes; the stand-in closes none that way
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;
    }
}
