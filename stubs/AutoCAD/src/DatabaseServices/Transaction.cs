// Stand-in for Autodesk.AutoCAD.DatabaseServices.Transaction: hands out the database's objects and
// keeps each one's state from before the transaction touched it; Abort (or Dispose without Commit)
// puts those states back and drops the objects the transaction added.
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.StandIn;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Transaction : DisposableWrapperBase
    {
        private readonly Transaction _parent;
        private readonly Dictionary<DBObject, string> _before = new Dictionary<DBObject, string>();
        private readonly List<DBObject> _added = new List<DBObject>();
        private bool _ended;

        internal Transaction(TransactionManager manager, Transaction parent)
        {
            TransactionManager = manager;
            _parent = parent;
        }

        public TransactionManager TransactionManager { get; }

        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => GetObject(id, mode, openErased, false);

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            if (id.IsNull) throw new Runtime.Exception(ErrorStatus.NullObjectId);
            var obj = id.Database.Lookup(id.Handle.Value) ?? throw new Runtime.Exception(ErrorStatus.InvalidInput);
            if (obj.IsErased && !openErased) throw new Runtime.Exception(ErrorStatus.WasErased);
            Snapshot(obj);
            obj.IsWriteEnabled = mode == OpenMode.ForWrite;
            return obj;
        }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (!add && obj.Db != null) obj.Db.RemoveObject(obj);
        }

        public void Commit()
        {
            if (_ended) return;
            _ended = true;
            if (_parent != null)
            {
                foreach (var pair in _before)
                    if (!_parent._before.ContainsKey(pair.Key) && !_parent._added.Contains(pair.Key)) _parent._before[pair.Key] = pair.Value;
                _parent._added.AddRange(_added);
            }
            TransactionManager.End(this);
        }

        public void Abort()
        {
            if (_ended) return;
            _ended = true;
            // Objects left as they were keep their state (and the objects they hold).
            foreach (var pair in _before)
                if (DrawingFile.Capture(pair.Key) != pair.Value) DrawingFile.Restore(pair.Key, pair.Value);
            foreach (var obj in _added) obj.Db?.RemoveObject(obj);
            TransactionManager.End(this);
        }

        protected override void OnDispose()
        {
            if (!_ended) Abort();
        }

        internal void Snapshot(DBObject obj)
        {
            if (_ended || _before.ContainsKey(obj) || _added.Contains(obj)) return;
            _before[obj] = DrawingFile.Capture(obj);
        }

        internal void Added(DBObject obj) => _added.Add(obj);
    }
}
