using System;
using System.Data;
using System.IO;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace TELBEZO.Revit.ExtensibleStorageTools
{
    /// <summary>
    /// Keeps a DataSet as XML in one field of an extensible storage entity on the document's project information.
    /// The schema is fixed by its GUID and the field by the field GUID, so data saved in one session is found in the next.
    /// </summary>
    public partial class DocumentStorageFunctions
    {
        private readonly string productName;
        private readonly Guid schemaGuid;
        private readonly string fieldName;
        private readonly string name;
        private readonly AccessLevel readAccess;
        private readonly AccessLevel writeAccess;

        public DocumentStorageFunctions(string productName, Document doc, Guid schemaGuid, Guid fieldGuid, string name,
            AccessLevel readAccess, AccessLevel writeAccess)
        {
            this.productName = productName ?? string.Empty;
            this.schemaGuid = schemaGuid;
            this.fieldName = "Data" + fieldGuid.ToString("N");
            this.name = name ?? string.Empty;
            this.readAccess = readAccess;
            this.writeAccess = writeAccess;
        }

        /// <summary>(SpreadsheetLink) the same storage, named by the product's key and name, for any document.</summary>
        public DocumentStorageFunctions(string productKey, string productName, Guid schemaGuid, Guid fieldGuid, string name,
            AccessLevel readAccess, AccessLevel writeAccess)
            : this(productName, (Document)null, schemaGuid, fieldGuid, name, readAccess, writeAccess)
        {
        }

        /// <summary>True when the document holds data in this schema's field.</summary>
        public bool IsDataStoredInDocument(Document doc)
        {
            if (doc == null) throw new ArgumentNullException(nameof(doc));
            return !string.IsNullOrEmpty(ReadStoredXml(doc));
        }

        /// <summary>Fills the DataSet from the XML stored in the document.</summary>
        public void LoadDataSetFromDocument(Document doc, DataSet ds)
        {
            if (doc == null) throw new ArgumentNullException(nameof(doc));
            if (ds == null) throw new ArgumentNullException(nameof(ds));
            string xml = ReadStoredXml(doc);
            if (string.IsNullOrEmpty(xml)) throw new InvalidOperationException("The document holds no " + name + " data.");
            using (var reader = new StringReader(xml))
            {
                ds.ReadXml(reader);
            }
        }

        /// <summary>
        /// Writes the DataSet as XML into the document, replacing what was stored. With startTransaction the write runs
        /// in a transaction of its own (named transactionName, or after the data) unless one is already open.
        /// </summary>
        public void SaveDataSetToDocument(Document doc, DataSet ds, XmlWriteMode mode, string transactionName, bool startTransaction)
        {
            if (doc == null) throw new ArgumentNullException(nameof(doc));
            if (ds == null) throw new ArgumentNullException(nameof(ds));
            var xml = new StringBuilder();
            using (var writer = new StringWriter(xml))
            {
                ds.WriteXml(writer, mode);
            }

            Element holder = doc.ProjectInformation;
            if (doc.IsWorkshared)
            {
                string owner = WorksharingUtils.GetWorksharingTooltipInfo(doc, holder.Id).Owner;
                if (!string.IsNullOrEmpty(owner) && owner != doc.Application?.Username)
                {
                    throw new WorksharingException("The project information is owned by " + owner + ": the " + name + " data can't be saved.");
                }
            }

            Schema schema = GetOrCreateSchema();
            var entity = new Entity(schema);
            entity.Set(schema.GetField(fieldName), xml.ToString());
            if (!startTransaction || doc.IsModifiable)
            {
                holder.SetEntity(entity);
                return;
            }

            using (var trans = new Transaction(doc, string.IsNullOrEmpty(transactionName) ? "Save " + name : transactionName))
            {
                trans.Start();
                try
                {
                    holder.SetEntity(entity);
                    trans.Commit();
                }
                catch
                {
                    if (trans.HasStarted()) trans.RollBack();
                    throw;
                }
            }
        }

        private string ReadStoredXml(Document doc)
        {
            Schema schema = Schema.Lookup(schemaGuid);
            if (schema == null)
            {
                // A document read in this session can hold data whose schema this session has not made yet.
                if (!doc.ProjectInformation.Entities.ContainsKey(schemaGuid)) return null;
                schema = GetOrCreateSchema();
            }

            Entity entity = doc.ProjectInformation.GetEntity(schema);
            Field field = schema.GetField(fieldName);
            return entity.IsValid() && field != null ? entity.Get<string>(field) : null;
        }

        private Schema GetOrCreateSchema()
        {
            Schema schema = Schema.Lookup(schemaGuid);
            if (schema != null) return schema;
            var builder = new SchemaBuilder(schemaGuid);
            builder.SetSchemaName(SchemaName());
            builder.SetReadAccessLevel((Autodesk.Revit.DB.ExtensibleStorage.AccessLevel)readAccess);
            builder.SetWriteAccessLevel((Autodesk.Revit.DB.ExtensibleStorage.AccessLevel)writeAccess);
            builder.AddSimpleField(fieldName, typeof(string));
            return builder.Finish();
        }

        /// <summary>Schema names are letters and digits only: the product's name and the data's name, joined.</summary>
        private string SchemaName()
        {
            var result = new StringBuilder();
            foreach (char c in productName + name)
            {
                if (char.IsLetterOrDigit(c)) result.Append(c);
            }

            return result.ToString();
        }
    }
}
