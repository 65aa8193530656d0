// Stand-in for Revit's Autodesk.Revit.DB.Transaction: a transaction: changes to the document are only allowed while one is started; a roll-back restores the document as it was at Start.
using System;

namespace Autodesk.Revit.DB
{
    public partial class Transaction : IDisposable
    {
        private readonly Document document;
        private string name;
        private string snapshot;
        private FailureHandlingOptions failureHandlingOptions = new FailureHandlingOptions();

        public Transaction(Document document) : this(document, string.Empty) { }

        public Transaction(Document document, string name)
        {
            this.document = document ?? throw new Exceptions.ArgumentNullException(nameof(document));
            this.name = name;
        }

        public TransactionStatus GetStatus() => Status;

        private TransactionStatus Status { get; set; } = TransactionStatus.Uninitialized;

        public string GetName() => name;

        public void SetName(string name) { this.name = name; }

        public bool HasStarted() => Status == TransactionStatus.Started;

        public bool HasEnded() => Status == TransactionStatus.Committed || Status == TransactionStatus.RolledBack;

        public bool IsValidObject => true;

        public TransactionStatus Start(string name)
        {
            this.name = name;
            return Start();
        }

        public TransactionStatus Start()
        {
            if (string.IsNullOrEmpty(name)) throw new Exceptions.ArgumentException("A transaction needs a name.");
            if (document.OpenTransaction != null) throw new Exceptions.InvalidOperationException("Another transaction is already started in this document.");
            if (document.IsReadOnly) throw new Exceptions.InvalidOperationException("The document is read-only.");
            snapshot = document.ToJson();
            document.ClearChanges();
            document.OpenTransaction = this;
            Status = TransactionStatus.Started;
            return Status;
        }

        public TransactionStatus Commit()
        {
            if (Status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The transaction has not been started.");
            IFailuresPreprocessor preprocessor = failureHandlingOptions.Preprocessor;
            if (preprocessor != null && preprocessor.PreprocessFailures(new FailuresAccessor(document)) == FailureProcessingResult.ProceedWithRollBack)
            {
                return RollBack();
            }
            document.OpenTransaction = null;
            Status = TransactionStatus.Committed;
            // Committed changes leave the document modified until it is saved.
            if (document.IsModified) document.IsModified = true;
            document.Application?.OnDocumentChanged(document.TakeChanges(name));
            return Status;
        }

        public TransactionStatus RollBack()
        {
            if (Status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The transaction has not been started.");
            document.Restore(snapshot);
            document.ClearChanges();
            document.OpenTransaction = null;
            Status = TransactionStatus.RolledBack;
            return Status;
        }

        public FailureHandlingOptions GetFailureHandlingOptions() => failureHandlingOptions;

        public void SetFailureHandlingOptions(FailureHandlingOptions options) { failureHandlingOptions = options; }

        public void Dispose()
        {
            if (Status == TransactionStatus.Started) RollBack();
        }
    }
}
