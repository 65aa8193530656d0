// Stand-in for Revit's Autodesk.Revit.DB.SubTransaction: a part of an open transaction that can be rolled back alone.
using System;

namespace Autodesk.Revit.DB
{
    public class SubTransaction : IDisposable
    {
        private readonly Document document;
        private string snapshot;

        public SubTransaction(Document document) { this.document = document; }

        public TransactionStatus Start()
        {
            if (document.OpenTransaction == null) throw new Exceptions.InvalidOperationException("A sub-transaction can only be started inside an open transaction.");
            snapshot = document.ToJson();
            return TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            snapshot = null;
            return TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            if (snapshot != null) document.Restore(snapshot);
            snapshot = null;
            return TransactionStatus.RolledBack;
        }

        /// <summary>Started and not yet committed or rolled back.</summary>
        public bool HasStarted() => snapshot != null;

        public void Dispose()
        {
            if (snapshot != null) RollBack();
        }
    }
}
