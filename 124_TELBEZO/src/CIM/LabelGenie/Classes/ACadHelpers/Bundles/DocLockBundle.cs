/*
 * Pairs a document lock with a transaction on that document's database, so that one using block
 * covers both. The constructor acquires them together and Dispose releases them together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles
{
    class DocLockBundle : IDisposable
    {
        readonly DocumentLock _docLock;
        readonly Transaction _trans;

        public DocLockBundle(Document doc)
        {
            _docLock = doc.LockDocument();
            _trans = doc.Database.TransactionManager.StartTransaction();
        }
        public DocumentLock GetDocLock() => _docLock;
        public Transaction GetTransaction() => _trans;
        public void Dispose()
        {
            var exceptions = new List<Exception>();

            // The transaction is released before the lock it ran under, and disposing it
            // uncommitted aborts its changes, so commit it first. Both releases are attempted, and
            // failures are rethrown as one AggregateException.
            try { GetTransaction().Dispose(); }
            catch (Exception e) { exceptions.Add(e); }

            try { GetDocLock().Dispose(); }
            catch (Exception e) { exceptions.Add(e); }

            if (exceptions.Any())
                throw new AggregateException(exceptions);
        }
    }
}
