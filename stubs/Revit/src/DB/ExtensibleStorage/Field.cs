// Stand-in for Revit's Autodesk.Revit.DB.ExtensibleStorage.Field: a named field of a schema.
namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class Field
    {
        internal Field(Schema schema, string fieldName) { Schema = schema; FieldName = fieldName; }

        public Schema Schema { get; }

        public string FieldName { get; }

        /// <summary>A map field's values are a dictionary; any other field holds one value.</summary>
        public ContainerType ContainerType => Schema.MapFieldNames.Contains(FieldName) ? ContainerType.Map : ContainerType.Simple;
    }
}
