// Stand-in for Revit's Autodesk.Revit.DB.CopyPasteOptions: how elements are copied between documents: who answers
// when a copied type's name is already taken in the destination.
namespace Autodesk.Revit.DB
{
    public class CopyPasteOptions
    {
        internal IDuplicateTypeNamesHandler DuplicateTypeNamesHandler { get; private set; }

        public void SetDuplicateTypeNamesHandler(IDuplicateTypeNamesHandler handler) { DuplicateTypeNamesHandler = handler; }
    }
}
