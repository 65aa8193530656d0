/*
 * Locks an AutoCAD document and starts a transaction on its database in one step, so that a single
 * using block holds both. The lock is taken before the transaction starts. On disposal the
 * transaction is released first and the lock second. A failure in one does not skip the other,
 * because every exception is collected and rethrown together as an AggregateException.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles
{
    /// <summary>
    /// A convenient format for locking the document and starting a transaction.
    /// </summary>
    internal class DocLockBundle : IDisposable
    {
        public DocLockBundle(Document document)
        {
            DocumentLock = document.LockDocument();
            Transaction = document.Database.TransactionManager.StartTransaction();
        }

        public DocumentLock DocumentLock { get; }
        public Transaction Transaction { get; }

        public void Dispose()
        {
            var aggregateExceptions = new List<Exception>();

            try
            {
                // Disposing a transaction that was never committed aborts its changes, so callers
                // must commit before the bundle is disposed.
                Transaction.Dispose();
            }
            catch (Exception ex)
            {
                aggregateExceptions.Add(ex);
            }

            try
            {
                DocumentLock.Dispose();
            }
            catch (Exception ex)
            {
                aggregateExceptions.Add(ex);
            }

            if (aggregateExceptions.Any())
            {
                throw new AggregateException(aggregateExceptions);
            }
        }
    }
}
