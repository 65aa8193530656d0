using Autodesk.Revit.DB;

namespace TELBEZO.RET.RevisionManager
{
    internal partial class SheetData
    {
        /// <summary>Takes the sheet's number and name as they stand; revisions come later through ApplyRevisions.</summary>
        internal SheetData(DocumentRevisionInfo host, ViewSheet sheet) : base(sheet.Id)
        {
            this.host = host;
            number = sheet.SheetNumber;
            name = sheet.Name;
        }
    }
}
