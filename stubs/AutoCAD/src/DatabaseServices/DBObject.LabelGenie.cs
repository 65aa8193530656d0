// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBObject: the annotation scales the object is shown at and the field
// it holds (its extension dictionary's ACAD_FIELD entry) (LabelGenie).
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class DBObject
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<string> AnnotationContexts { get; set; }

        public bool HasContext(ObjectContext context) => AnnotationContexts != null && context != null && AnnotationContexts.Contains(context.CollectionName + "|" + context.Name);

        public void AddContext(ObjectContext context)
        {
            if (HasContext(context)) return;
            Db?.Touch(this);
            (AnnotationContexts ??= new List<string>()).Add(context.CollectionName + "|" + context.Name);
        }

        [JsonIgnore]
        public bool HasFields
        {
            get
            {
                if (ExtensionDictionary.IsNull || Db == null) return false;
                return ((DBDictionary)Db.Lookup(ExtensionDictionary.Handle.Value)).Contains("ACAD_FIELD");
            }
        }

        public ObjectId GetField() => ((DBDictionary)Db.Lookup(ExtensionDictionary.Handle.Value)).GetAt("ACAD_FIELD");

        /// <summary>Keeps the field in the object's extension dictionary (made when missing).</summary>
        public ObjectId SetField(Field field)
        {
            CreateExtensionDictionary();
            return ((DBDictionary)Db.Lookup(ExtensionDictionary.Handle.Value)).SetAt("ACAD_FIELD", field);
        }

        public void RemoveField()
        {
            if (HasFields) ((DBDictionary)Db.Lookup(ExtensionDictionary.Handle.Value)).Remove("ACAD_FIELD");
        }
    }
}
