using System;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.ExtensibleStorageTools;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Reads and writes the phase abbreviation dataset through a schema fixed by the two GUIDs
    /// below, so both methods address the same stored field.
    /// </summary>
    internal static class DataStorageFunctions
    {
        #region Mixed Mode Plan View Filter Dialog -- Phase Abbreviation

        /// <summary>
        /// These GUIDs identify the stored data across sessions; changing either one makes data
        /// saved earlier unreachable.
        /// </summary>
        private static readonly Guid PhaseAbbreviationSchemaGuid = new Guid("a8f23b4d-6b3c-4601-9d79-5fd9dfb9d6cb");
        private static readonly Guid PhaseAbbreviationFieldGuid = new Guid("95b71fb9-3882-416a-80d2-a6a29f77e55e");

        /// <summary>
        /// Load Phase Abbreviations dataset from the document, if pre-defined.
        /// </summary>
        /// <param name="doc">Document to load Phase Abbreviations from</param>
        /// <returns>Return the Phase Abbreviations dataset, or null if none is stored</returns>
        internal static PhaseAbbreviationSettingsDS LoadExtensibleStoragePhaseAbbreviationDS(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            var storage = new DocumentStorageFunctions(Common.ProductConstant, doc, PhaseAbbreviationSchemaGuid,
                PhaseAbbreviationFieldGuid, "Phase Abbreviations", AccessLevel.Public, AccessLevel.Public);

            // A fresh dataset is filled only when data exists; otherwise the caller gets null
            // rather than an empty dataset.
            var db = new PhaseAbbreviationSettingsDS();

            // Only load the DS if the data is in a specific schema
            if (storage.IsDataStoredInDocument(doc))
            {
                try
                {
                    storage.LoadDataSetFromDocument(doc, db);
                }
                catch (Exception ex)
                {
                    // Any load failure is rethrown as a plain Exception carrying only the inner
                    // message, so the original exception type and stack are not passed on.
                    throw new Exception(
                        $"The settings data appears to be corrupted -- the software will now attempt to reset the settings to the defaults so the program can run. Please send your error report to support@vendor.example. Error message: {ex.Message}");
                }
            }
            else
            {
                db = null;
            }

            return db;
        }

        /// <summary>
        /// Register (store) Phase Abbreviation dataset in extensible storage in "doc" document object.
        /// </summary>
        /// <param name="doc">Document for storing our DS</param>
        /// <param name="ds">DS to store in extensible storage</param>
        internal static void RegisterPhaseAbbreviationDS(Document doc, ViewCreatorDS.PhaseAbbreviationDataTable ds)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            if (ds == null)
            {
                throw new ArgumentNullException("ds");
            }

            // An empty table saves nothing, so whatever was stored before stays in the document.
            if (ds.Rows.Count == 0)
            {
                return;
            }

            var storageDs = new PhaseAbbreviationSettingsDS();
            // The rows come from the shared Common dataset, not from the ds argument; ds is only
            // used for the null and empty checks.
            foreach (var row in Common.ViewCreatorDS.PhaseAbbreviation)
            {
                var newRow = storageDs.PhaseAbbreviation.AddPhaseAbbreviationRow(row.PhaseId,
                    string.Empty);
                if (row.No_Abbreviation)
                {
                    // "-" marks a phase that deliberately has no abbreviation, as distinct from an
                    // empty string for one not yet set.
                    newRow.Abbreviation = "-";
                }
                else if (!row.IsAbbreviationNull())
                {
                    newRow.Abbreviation = row.Abbreviation;
                }
            }

            var storage = new DocumentStorageFunctions(Common.ProductConstant, doc, PhaseAbbreviationSchemaGuid,
                PhaseAbbreviationFieldGuid, "Phase Abbreviations", AccessLevel.Public, AccessLevel.Public);
            // Only the rows are written; IgnoreSchema leaves the XML schema out of the stored
            // data.
            storage.SaveDataSetToDocument(doc, storageDs, System.Data.XmlWriteMode.IgnoreSchema, null, true);
        }

        #endregion
    }
}
