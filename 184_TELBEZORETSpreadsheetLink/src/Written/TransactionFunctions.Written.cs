// TransactionFunctions' members under the other names the pieces call them by: starting a transaction (or a
// sub-transaction inside one already started), committing it and rolling it back.
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class TransactionFunctions
    {
        internal static void BeginTransaction(Document document, string name, ref Transaction transaction, ref SubTransaction subTransaction)
            => StartTransaction(document, name, ref transaction, ref subTransaction);
        internal static void CreateSubTransaction(Document document, string name, ref Transaction transaction, ref SubTransaction subTransaction)
            => StartTransaction(document, name, ref transaction, ref subTransaction);
        internal static void StartSubTransaction(Document document, string name, ref Transaction transaction, ref SubTransaction subTransaction)
            => StartTransaction(document, name, ref transaction, ref subTransaction);

        internal static void CommitSubTransaction(Transaction transaction, SubTransaction subTransaction) => CommitTransaction(transaction, subTransaction);
        internal static void CommitTransactionGroup(Transaction transaction, SubTransaction subTransaction) => CommitTransaction(transaction, subTransaction);
        internal static void ResolveSubTransaction(Transaction transaction, SubTransaction subTransaction) => CommitTransaction(transaction, subTransaction);

        internal static void RollBackSubTransaction(Transaction transaction, SubTransaction subTransaction) => RollBackTransaction(transaction, subTransaction);
        internal static void RollbackSubTransaction(Transaction transaction, SubTransaction subTransaction) => RollBackTransaction(transaction, subTransaction);
        internal static void AbortSubTransaction(Transaction transaction, SubTransaction subTransaction) => RollBackTransaction(transaction, subTransaction);
    }
}
