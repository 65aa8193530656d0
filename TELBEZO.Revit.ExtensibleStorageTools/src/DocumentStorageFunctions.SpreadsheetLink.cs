using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace TELBEZO.Revit.ExtensibleStorageTools
{
    public partial class DocumentStorageFunctions
    {
        /// <summary>(SpreadsheetLink) Removes this schema's data from the document's project information.</summary>
        public void DeleteStoredDataFromDocument(Document doc)
        {
            if (doc == null) throw new ArgumentNullException(nameof(doc));
            Schema schema = Schema.Lookup(schemaGuid);
            if (schema == null) return;
            if (doc.IsModifiable)
            {
                doc.ProjectInformation.DeleteEntity(schema);
                return;
            }

            // Outside a transaction the removal runs in one of its own (as SaveDataSetToDocument's write does).
            using (var trans = new Transaction(doc, "Delete " + name))
            {
                trans.Start();
                doc.ProjectInformation.DeleteEntity(schema);
                trans.Commit();
            }
        }
    }
}
