/*
 * Lets callers nest Revit edits inside a transaction they may already hold. StartTransaction opens
 * a subtransaction when the passed transaction has started; otherwise it creates and starts a new
 * transaction. CommitTransaction and RollBackTransaction must receive the same pair and act on the
 * subtransaction if it has started, else on the transaction.
 */
#region Namespaces

using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;

#endregion

namespace TELBEZO.RET.SpreadsheetLink {
    internal partial class TransactionFunctions {

        internal static void StartTransaction(Document document, string name, ref Transaction transaction, ref SubTransaction subTransaction) {
            // Both parameters are ref, so the caller receives whichever object is created here.
            if(transaction != null && transaction.HasStarted()) {
                subTransaction = new SubTransaction(document);
                subTransaction.Start();
            }
            else {
                transaction = new Transaction(document, name);
                transaction.Start();
            }
        }

        internal static void CommitTransaction(Transaction transaction, SubTransaction subTransaction) {
            // Committing only the subtransaction leaves the outer transaction open for its owner.
            // If neither scope has started, nothing happens.
            if(subTransaction != null && subTransaction.HasStarted()) {
                subTransaction.Commit();
            }
            else {
                if(transaction != null && transaction.HasStarted()) {
                    transaction.Commit();
                }
            }
        }

        internal static void RollBackTransaction(Transaction transaction, SubTransaction subTransaction) {
            // Rollback follows the same order as commit: the inner scope first, the outer
            // transaction only when no subtransaction has started.
            if(subTransaction != null && subTransaction.HasStarted()) {
                subTransaction.RollBack();
            }
            else {
                if(transaction != null && transaction.HasStarted()) {
                    transaction.RollBack();
                }
            }
        }
    }
}
