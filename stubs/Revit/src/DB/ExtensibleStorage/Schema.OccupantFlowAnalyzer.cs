// Stand-in for Revit's Autodesk.Revit.DB.ExtensibleStorage schemas (members OccupantFlowAnalyzer calls): the registered
// schemas, their fields as objects, access levels and field documentation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class Schema
    {
        public static IList<Schema> ListSchemas() => Registered.Values.ToList();

        public Field GetField(string fieldName) => FieldNames.Contains(fieldName) ? new Field(this, fieldName) : null;
    }

    /// <summary>Stand-in for Revit's Field: a named field of a schema.</summary>
    public class Field
    {
        internal Field(Schema schema, string fieldName) { Schema = schema; FieldName = fieldName; }

        public Schema Schema { get; }

        public string FieldName { get; }
    }

    /// <summary>Stand-in for Revit's FieldBuilder: what is said of a field as it is added.</summary>
    public class FieldBuilder
    {
        public string Documentation { get; private set; } = string.Empty;

        public FieldBuilder SetDocumentation(string documentation) { Documentation = documentation; return this; }
    }

    public enum AccessLevel { Public, Vendor, Application }

    public partial class SchemaBuilder
    {
        public AccessLevel ReadAccessLevel { get; private set; } = AccessLevel.Public;

        public AccessLevel WriteAccessLevel { get; private set; } = AccessLevel.Public;

        public SchemaBuilder SetReadAccessLevel(AccessLevel accessLevel) { ReadAccessLevel = accessLevel; return this; }

        public SchemaBuilder SetWriteAccessLevel(AccessLevel accessLevel) { WriteAccessLevel = accessLevel; return this; }
    }

    public partial class Entity
    {
        public Guid SchemaGUID => Schema?.GUID ?? Guid.Empty;

        public FieldType Get<FieldType>(Field field) => Get<FieldType>(field?.FieldName ?? string.Empty);

        public void Set<FieldType>(Field field, FieldType value) => Set(field?.FieldName ?? string.Empty, value);
    }
}
