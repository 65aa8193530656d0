// Stand-in for Revit's Autodesk.Revit.DB.CopyPasteOptions (members the BIM Automation API calls): who answers when a
// copied type's name is already taken in the destination.
namespace Autodesk.Revit.DB
{
    public partial class CopyPasteOptions
    {
        internal IDuplicateTypeNamesHandler DuplicateTypeNamesHandler { get; private set; }

        public void SetDuplicateTypeNamesHandler(IDuplicateTypeNamesHandler handler) { DuplicateTypeNamesHandler = handler; }
    }
}
