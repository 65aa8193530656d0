// Stand-in for Revit's Autodesk.Revit.DB.ExtensibleStorage.Entity: field values of a schema, kept by an element.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class Entity
    {
        /// <summary>An invalid entity: what an element without one returns.</summary>
        public Entity() { }

        public Entity(Schema schema) { Schema = schema ?? throw new Exceptions.ArgumentNullException(nameof(schema)); }

        internal Entity(Schema schema, Dictionary<string, object> values) : this(schema) { Values = new Dictionary<string, object>(values); }

        public Schema Schema { get; }

        internal Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        public bool IsValid() => Schema != null;

        public void Set<FieldType>(string fieldName, FieldType value)
        {
            CheckField(fieldName);
            Values[fieldName] = value is ElementId id ? (object)id.Value : value;
        }

        public void Set<FieldType>(Field field, FieldType value) => Set(field.FieldName, value);

        public FieldType Get<FieldType>(Field field) => Get<FieldType>(field.FieldName);

        /// <summary>A field never set reads as its type's default (an element id as the invalid id).</summary>
        public FieldType Get<FieldType>(string fieldName)
        {
            CheckField(fieldName);
            Values.TryGetValue(fieldName, out object value);
            if (typeof(FieldType) == typeof(ElementId)) return (FieldType)(object)(value == null ? ElementId.InvalidElementId : new ElementId(Convert.ToInt64(value)));
            if (value is FieldType same) return same;
            return value == null ? default(FieldType) : (FieldType)Convert.ChangeType(value, typeof(FieldType));
        }

        private void CheckField(string fieldName)
        {
            if (!IsValid() || !Schema.FieldNames.Contains(fieldName)) throw new Exceptions.ArgumentException("The schema has no field " + fieldName + ".");
        }
    }
}
