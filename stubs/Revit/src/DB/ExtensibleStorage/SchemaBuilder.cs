// Stand-in for Revit's Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder: builds a schema of simple fields.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class SchemaBuilder
    {
        private readonly Guid guid;
        private readonly List<string> fieldNames = new List<string>();
        private string schemaName = string.Empty;

        public SchemaBuilder(Guid guid) { this.guid = guid; }

        public void SetSchemaName(string name) { schemaName = name; }

        public FieldBuilder AddSimpleField(string fieldName, Type fieldType) { fieldNames.Add(fieldName); return new FieldBuilder(); }

        public Schema Finish() => Schema.Register(new Schema(guid, schemaName, fieldNames));
    }
}
