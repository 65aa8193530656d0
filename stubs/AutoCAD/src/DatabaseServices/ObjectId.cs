// Stand-in for Autodesk.AutoCAD.DatabaseServices.ObjectId: a database and a handle; in the drawing
// file it is written as the handle number.
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.StandIn;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [JsonConverter(typeof(ObjectIdJsonConverter))]
    public struct ObjectId : IEquatable<ObjectId>, IComparable<ObjectId>
    {
        private readonly Database _db;
        private readonly long _handle;

        internal ObjectId(Database db, long handle)
        {
            _db = handle == 0 ? null : db;
            _handle = db == null ? 0 : handle;
        }

        public static ObjectId Null => default(ObjectId);

        public Database Database => _db;
        public Handle Handle => new Handle(_handle);
        public long OldIdPtr => _handle;
        public bool IsNull => _db == null || _handle == 0;
        public bool IsValid => !IsNull && _db.Lookup(_handle) != null;
        public bool IsErased => IsValid && _db.Lookup(_handle).IsErased;
        public bool IsEffectivelyErased => IsErased || (IsValid && _db.Lookup(_handle).OwnerId.IsErased);
        public RXClass ObjectClass => IsValid ? RXClass.GetClass(_db.Lookup(_handle).GetType()) : null;

        public DBObject GetObject(OpenMode mode) => GetObject(mode, false, false);
        public DBObject GetObject(OpenMode mode, bool openErased) => GetObject(mode, openErased, false);

        /// <summary>Opens through the database's top transaction, or directly when none is running.</summary>
        public DBObject GetObject(OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            if (IsNull) throw new Runtime.Exception(ErrorStatus.NullObjectId);
            var top = _db.TransactionManager.TopTransaction;
            if (top != null) return top.GetObject(this, mode, openErased, forceOpenOnLockedLayer);
            var obj = _db.Lookup(_handle) ?? throw new Runtime.Exception(ErrorStatus.InvalidInput);
            if (obj.IsErased && !openErased) throw new Runtime.Exception(ErrorStatus.WasErased);
            return obj;
        }

        public bool Equals(ObjectId other) => _handle == other._handle && ReferenceEquals(_db, other._db);
        public int CompareTo(ObjectId other) => _handle.CompareTo(other._handle);
        public override bool Equals(object obj) => obj is ObjectId id && Equals(id);
        public override int GetHashCode() => _handle.GetHashCode();
        public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);
        public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);
        public static bool operator <(ObjectId a, ObjectId b) => a._handle < b._handle;
        public static bool operator >(ObjectId a, ObjectId b) => a._handle > b._handle;

        /// <summary>Like AutoCAD: the numeric id in parentheses.</summary>
        public override string ToString() => "(" + _handle + ")";
    }
}
