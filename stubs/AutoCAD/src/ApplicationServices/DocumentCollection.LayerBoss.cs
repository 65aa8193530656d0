// Part of the stand-in for Autodesk.AutoCAD.ApplicationServices.DocumentCollection: another drawing became the active one.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial class DocumentCollection
    {
        public event DocumentCollectionEventHandler DocumentBecameCurrent;
    }
}
