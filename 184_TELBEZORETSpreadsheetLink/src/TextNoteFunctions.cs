/*
 * Writes new text into a Revit text note, but only when the text actually differs. The write runs
 * inside a transaction or subtransaction opened through TransactionFunctions. The updated flag
 * tells the caller whether a change was committed.
 */
#region Namespaces
using System;

using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;

#endregion

namespace TELBEZO.RET.SpreadsheetLink {
    internal partial class TextNoteFunctions {

        /// <exception cref="ArgumentNullException"></exception>
        internal static void UpdateText(Document document, Transaction transaction, TextNote textNote, string text, out bool updated) {
            if (document == null) {
                throw new ArgumentNullException("document");
            }
            if(textNote == null) {
                throw new ArgumentNullException("textNote");
            }
            updated = false;
            // The comparison is culture-sensitive. Equal text starts no transaction and leaves
            // updated false.
            if(!textNote.Text.Equals(text, StringComparison.CurrentCulture)) {
                SubTransaction subTransaction = null;
                try {
                    // A started transaction passed in gets a nested subtransaction. Otherwise a
                    // new transaction is created here, but because the parameter is not ref, the
                    // caller never sees it.
                    TransactionFunctions.StartTransaction(document, "Updating Text Note Text Field", ref transaction, ref subTransaction);
                    textNote.Text = text;
                    TransactionFunctions.CommitTransaction(transaction, subTransaction);
                    updated = true;
                }
                catch {
                    // Rolls back whichever scope was opened, then rethrows so the caller gets the
                    // original exception.
                    TransactionFunctions.RollBackTransaction(transaction, subTransaction);
                    updated = false;
                    throw;
                }
            }
        }

    }

}
