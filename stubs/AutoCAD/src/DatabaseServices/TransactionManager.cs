// Stand-in for Autodesk.AutoCAD.DatabaseServices.TransactionManager: a stack of running transactions.
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class TransactionManager
    {
        private readonly Stack<Transaction> _stack = new Stack<Transaction>();

        internal TransactionManager(Database db) { Database = db; }

        internal Database Database { get; }

        public Transaction TopTransaction => _stack.Count == 0 ? null : _stack.Peek();
        public int NumberOfActiveTransactions => _stack.Count;

        public Transaction StartTransaction()
        {
            var t = new Transaction(this, TopTransaction);
            _stack.Push(t);
            return t;
        }

        public OpenCloseTransaction StartOpenCloseTransaction()
        {
            var t = new OpenCloseTransaction(this, TopTransaction);
            _stack.Push(t);
            return t;
        }

        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => GetObject(id, mode, openErased, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
            => (TopTransaction ?? throw new Runtime.Exception(ErrorStatus.NoActiveTransactions)).GetObject(id, mode, openErased, forceOpenOnLockedLayer);

        public void AddNewlyCreatedDBObject(DBObject obj, bool add) => TopTransaction?.AddNewlyCreatedDBObject(obj, add);

        public void QueueForGraphicsFlush() { }
        public void FlushGraphics() { }
        public void EnableGraphicsFlush(bool doIt) { }

        internal void End(Transaction t)
        {
            while (_stack.Count > 0)
            {
                if (_stack.Pop() == t) break;
            }
        }
    }
}
