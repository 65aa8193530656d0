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
            if (schema != null) doc.ProjectInformation.DeleteEntity(schema);
        }
    }
}
