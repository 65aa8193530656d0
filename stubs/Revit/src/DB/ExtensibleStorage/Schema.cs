// Stand-in for Revit's Autodesk.Revit.DB.ExtensibleStorage.Schema: a schema of entity fields, registered for the session.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class Schema
    {
        private static readonly Dictionary<Guid, Schema> Registered = new Dictionary<Guid, Schema>();

        internal Schema(Guid guid, string schemaName, IList<string> fieldNames)
        {
            GUID = guid;
            SchemaName = schemaName;
            FieldNames = fieldNames;
        }

        public Guid GUID { get; }

        public string SchemaName { get; }

        internal IList<string> FieldNames { get; }

        /// <summary>The fields added as maps (SpreadsheetLink reads a field's container type).</summary>
        internal HashSet<string> MapFieldNames { get; set; } = new HashSet<string>();

        public AccessLevel ReadAccessLevel { get; internal set; } = AccessLevel.Public;

        public AccessLevel WriteAccessLevel { get; internal set; } = AccessLevel.Vendor;

        /// <summary>The documents whose elements were given an entity of this schema in this session.</summary>
        internal HashSet<Document> Holders { get; } = new HashSet<Document>();

        /// <summary>The field of that name, or null.</summary>
        public Field GetField(string fieldName) => FieldNames.Contains(fieldName) ? new Field(this, fieldName) : null;

        public static IList<Schema> ListSchemas() => new List<Schema>(Registered.Values);

        /// <summary>Removes the schema from the session and its entities from every element of the documents that hold them.</summary>
        public static void EraseSchemaAndAllEntities(Schema schema, bool overrideWriteAccessWithUserPermission)
        {
            if (schema == null) throw new Exceptions.ArgumentNullException(nameof(schema));
            foreach (Document document in schema.Holders)
            {
                foreach (Element element in document.Elements)
                {
                    if (element.Entities.Remove(schema.GUID)) document.MarkModified(element.Id);
                }
            }

            schema.Holders.Clear();
            Registered.Remove(schema.GUID);
        }

        public static Schema Lookup(Guid guid) => Registered.TryGetValue(guid, out Schema schema) ? schema : null;

        internal static Schema Register(Schema schema)
        {
            if (Registered.ContainsKey(schema.GUID)) throw new Exceptions.InvalidOperationException("A schema with this GUID already exists.");
            Registered[schema.GUID] = schema;
            return schema;
        }
    }
}
