// Stand-in for Autodesk.AutoCAD.DatabaseServices.SymbolTable: named records, looked up without regard to case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [JsonObject]
    public abstract class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        [JsonProperty] internal List<ObjectId> Records = new List<ObjectId>();

        public ObjectId this[string key]
        {
            get
            {
                var id = Find(key);
                if (id.IsNull) throw new Runtime.Exception(ErrorStatus.KeyNotFound, key);
                return id;
            }
        }

        public bool Has(string key) => !Find(key).IsNull;
        public bool Has(ObjectId id) => Records.Contains(id) && !id.IsErased;

        public ObjectId Add(SymbolTableRecord record)
        {
            if (Db == null) throw new Runtime.Exception(ErrorStatus.NotApplicable, "Table is not in a database.");
            if (Has(record.Name)) throw new Runtime.Exception(ErrorStatus.DuplicateKey, record.Name);
            Db.Touch(this);
            var id = Db.AddObject(record, ObjectId);
            Records.Add(id);
            return id;
        }

        private ObjectId Find(string key)
        {
            if (key == null) return ObjectId.Null;
            return Records.FirstOrDefault(id => id.IsValid && !id.IsErased &&
                string.Equals(((SymbolTableRecord)Db.Lookup(id.Handle.Value)).Name, key, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<ObjectId> GetEnumerator() => Records.Where(id => id.IsValid && !id.IsErased).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
