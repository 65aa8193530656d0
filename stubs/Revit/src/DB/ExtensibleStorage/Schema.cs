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

        public static Schema Lookup(Guid guid) => Registered.TryGetValue(guid, out Schema schema) ? schema : null;

        internal static Schema Register(Schema schema)
        {
            if (Registered.ContainsKey(schema.GUID)) throw new Exceptions.InvalidOperationException("A schema with this GUID already exists.");
            Registered[schema.GUID] = schema;
            return schema;
        }
    }
}
