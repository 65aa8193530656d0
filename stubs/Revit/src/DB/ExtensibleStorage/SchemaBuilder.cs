// Stand-in for Revit's Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder: builds a schema of simple and map fields.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class SchemaBuilder
    {
        private readonly Guid guid;
        private readonly List<string> fieldNames = new List<string>();
        private readonly HashSet<string> mapFieldNames = new HashSet<string>();
        private string schemaName = string.Empty;
        private AccessLevel readAccessLevel = AccessLevel.Public;
        private AccessLevel writeAccessLevel = AccessLevel.Vendor;

        public SchemaBuilder(Guid guid) { this.guid = guid; }

        public void SetSchemaName(string name) { schemaName = name; }

        public FieldBuilder AddSimpleField(string fieldName, Type fieldType) { fieldNames.Add(fieldName); return new FieldBuilder(fieldName); }

        /// <summary>A field holding a dictionary of keys to values.</summary>
        public FieldBuilder AddMapField(string fieldName, Type keyType, Type valueType)
        {
            fieldNames.Add(fieldName);
            mapFieldNames.Add(fieldName);
            return new FieldBuilder(fieldName);
        }

        public void SetReadAccessLevel(AccessLevel accessLevel) { readAccessLevel = accessLevel; }

        public void SetWriteAccessLevel(AccessLevel accessLevel) { writeAccessLevel = accessLevel; }

        public Schema Finish() => Schema.Register(new Schema(guid, schemaName, fieldNames) { ReadAccessLevel = readAccessLevel, WriteAccessLevel = writeAccessLevel, MapFieldNames = mapFieldNames });
    }
}
