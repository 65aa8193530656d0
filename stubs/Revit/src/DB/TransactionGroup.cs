// Stand-in for Revit's Autodesk.Revit.DB.TransactionGroup: a group of transactions; a roll-back restores the document as it was at Start.
using System;

namespace Autodesk.Revit.DB
{
    public class TransactionGroup : IDisposable
    {
        private readonly Document document;
        private string name;
        private string snapshot;
        private TransactionStatus status = TransactionStatus.Uninitialized;

        public TransactionGroup(Document document) : this(document, string.Empty) { }

        public TransactionGroup(Document document, string name)
        {
            this.document = document ?? throw new Exceptions.ArgumentNullException(nameof(document));
            this.name = name;
        }

        public TransactionStatus GetStatus() => status;

        public bool HasStarted() => status == TransactionStatus.Started;

        public TransactionStatus Start(string name)
        {
            this.name = name;
            return Start();
        }

        public TransactionStatus Start()
        {
            if (document.OpenTransaction != null) throw new Exceptions.InvalidOperationException("A transaction is open in this document.");
            snapshot = document.ToJson();
            document.OpenGroups++;
            status = TransactionStatus.Started;
            return status;
        }

        public TransactionStatus Commit()
        {
            if (status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The transaction group has not been started.");
            document.OpenGroups--;
            status = TransactionStatus.Committed;
            return status;
        }

        public TransactionStatus Assimilate() => Commit();

        public TransactionStatus RollBack()
        {
            if (status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The transaction group has not been started.");
            document.Restore(snapshot);
            document.OpenGroups--;
            status = TransactionStatus.RolledBack;
            return status;
        }

        public void Dispose()
        {
            if (status == TransactionStatus.Started) RollBack();
        }
    }
}
