using System;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.ExtensibleStorageTools
{
    /// <summary>
    /// What ScheduleXL (180) calls: an XML-serializable object kept in the document the way a DataSet is (one table
    /// holding the object's XML in one row), so both kinds of data share the schema, the field and the saving rules.
    /// </summary>
    public partial class DocumentStorageFunctions
    {
        private const string ObjectTable = "XmlSerializableObject";

        /// <summary>The object saved by SaveXMLSerializableObjectToDocument, read back from its XML.</summary>
        public T LoadXMLSerializableObjectFromDocument<T>(Document doc)
        {
            var ds = new DataSet();
            LoadDataSetFromDocument(doc, ds);
            if (!ds.Tables.Contains(ObjectTable) || ds.Tables[ObjectTable].Rows.Count == 0)
                throw new InvalidOperationException("The document holds no " + name + " object.");
            using (var reader = new StringReader((string)ds.Tables[ObjectTable].Rows[0][0]))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>Writes the object's XML into the document, replacing what was stored (see SaveDataSetToDocument).</summary>
        public void SaveXMLSerializableObjectToDocument(Document doc, object value, string transactionName, bool startTransaction)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            var xml = new StringWriter();
            new XmlSerializer(value.GetType()).Serialize(xml, value);
            var ds = new DataSet();
            DataTable table = ds.Tables.Add(ObjectTable);
            table.Columns.Add("Xml", typeof(string));
            table.Rows.Add(xml.ToString());
            SaveDataSetToDocument(doc, ds, XmlWriteMode.IgnoreSchema, transactionName, startTransaction);
        }
    }
}
