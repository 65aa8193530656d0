using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace TELBEZO.Revit.ExtensibleStorageTools
{
    /// <summary>
    /// Reading a schema and a field of the document's entity in it (ScheduleXL (180) reads its older storage this way:
    /// an entity on the project information).
    /// </summary>
    public static class RevitExtensibleStorageFunctions
    {
        /// <summary>The schema of this GUID in the session, or null.</summary>
        public static Schema GetSchema(Guid schemaGuid) => Schema.Lookup(schemaGuid);

        /// <summary>The schema of this name in the session, or null.</summary>
        public static Schema GetSchema(string schemaName) => Schema.ListSchemas().FirstOrDefault(s => s.SchemaName == schemaName);

        /// <summary>The field's value in the document's entity of the schema; the type's default when there is none.</summary>
        public static T GetPropertyValueFromSchemaEntityInDocument<T>(Document doc, Schema schema, string fieldName)
        {
            if (doc == null) throw new ArgumentNullException(nameof(doc));
            if (schema == null || schema.GetField(fieldName) == null) return default(T);
            Entity entity = doc.ProjectInformation.GetEntity(schema);
            return entity.IsValid() ? entity.Get<T>(fieldName) : default(T);
        }
    }
}
