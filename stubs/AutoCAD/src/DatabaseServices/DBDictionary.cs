// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBDictionary: keyed entries owning other objects;
// keys are matched without regard to case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [JsonObject]
    public class DBDictionary : DBObject, IEnumerable<DBDictionaryEntry>
    {
        [JsonProperty] internal List<DBDictionaryEntry> Entries = new List<DBDictionaryEntry>();

        public int Count => Live().Count();

        public ObjectId this[string key] => GetAt(key);

        public bool Contains(string key) => Live().Any(e => Same(e.Key, key));
        public bool Contains(ObjectId id) => Live().Any(e => e.Value == id);

        public ObjectId GetAt(string key)
        {
            var e = Live().FirstOrDefault(x => Same(x.Key, key));
            if (e.Key == null) throw new Runtime.Exception(ErrorStatus.KeyNotFound, key);
            return e.Value;
        }

        public ObjectId SetAt(string key, DBObject value)
        {
            if (Db == null) throw new Runtime.Exception(ErrorStatus.NotApplicable, "Dictionary is not in a database.");
            Db.Touch(this);
            var id = Db.AddObject(value, ObjectId);
            var at = Entries.FindIndex(x => Same(x.Key, key));
            if (at >= 0)
            {
                var old = Entries[at].Value;
                if (old != id && old.IsValid) old.GetObject(OpenMode.ForWrite).Erase();
                Entries[at] = new DBDictionaryEntry(key, id);
            }
            else Entries.Add(new DBDictionaryEntry(key, id));
            return id;
        }

        public ObjectId Remove(string key)
        {
            var id = GetAt(key);
            Db.Touch(this);
            Entries.RemoveAll(x => Same(x.Key, key));
            return id;
        }

        public void Remove(ObjectId id)
        {
            Db.Touch(this);
            Entries.RemoveAll(x => x.Value == id);
        }

        public string NameAt(ObjectId id) => Live().FirstOrDefault(e => e.Value == id).Key;

        private IEnumerable<DBDictionaryEntry> Live() => Entries.Where(e => e.Value.IsValid && !e.Value.IsErased);
        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        public IEnumerator<DBDictionaryEntry> GetEnumerator() => Live().ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
