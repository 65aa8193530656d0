/*
 * Reads and writes a ProjectSettingsDS settings dataset inside a Revit document through one shared
 * DocumentStorageFunctions helper. The static constructor builds that helper once from the product
 * key, product name, two fixed GUIDs, a "Settings" name and write access at both levels, so both
 * methods go through the same configured storage. Reading returns null when the document holds no
 * stored data. Writing is skipped when the Setting table has no rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;


using TELBEZO;
using TELBEZO.Revit.ExtensibleStorageTools;

using TELBEZO.Revit.DashboardDataFactory;

namespace TELBEZO.RET.SpreadsheetLink
{    
    internal static partial class DataStorageFunctions
    {
        /// <summary>
        /// Reads and writes both pass these GUIDs to the same helper, so they must stay unchanged
        /// for stored data to be matched again.
        /// </summary>
        private static readonly System.Guid SchemeGuid = new System.Guid("f49e2bfa-8ab3-4c6b-ace3-0e7245e2b994");
        private static readonly System.Guid ApplicationGuid = new System.Guid("ce9c155f-122c-4fcf-aa09-2b8ee9fe0df6");

        internal static DocumentStorageFunctions DocumentStorageTools;

        static DataStorageFunctions()
        {
            DocumentStorageTools = new DocumentStorageFunctions(
                TELBEZO.Products.Global.BestAvailableProductKey.BestAvailableProductKeyObj,
                Common.GetProductName(),
                SchemeGuid, 
                ApplicationGuid, 
                "Settings", 
                AccessLevel.Write, 
                AccessLevel.Write);
        }

        /// <summary>
        /// Gets the currently stored settings for the current Revit project
        /// </summary>
        /// <param name="RevitDocument">current Revit file</param>
        /// <returns>if settings are found, returns the setting and the project;otherwise null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal
            static
            ProjectSettingsDS
                GetStoredSettingsFromDocument(Document RevitDocument)
        {
            //verify entry vales
            {
                if (RevitDocument == null)
                { throw new ArgumentNullException("RevitDocument"); }
            }

            // A new dataset is created on each call and filled in place by the load.
            ProjectSettingsDS storedsettings = new ProjectSettingsDS();

            if (DataStorageFunctions.DocumentStorageTools.IsDataStoredInDocument(RevitDocument))
            {
                try
                {
                    DataStorageFunctions.DocumentStorageTools.LoadDataSetFromDocument(RevitDocument, storedsettings);
                }
                catch (Exception ex)
                {
                    // Load failures are rethrown with a message prefix, and the original exception
                    // is kept as the inner exception.
                    throw new Exception(string.Format("Error occurred while trying to retrieve settings. Error: {0}.", ex.Message), ex);
                }
            }
            else
            {
                // Null, not an empty dataset, signals that the document has no stored settings, so
                // callers must check for it.
                storedsettings = null;
            }

            return storedsettings;
        }

        /// <summary>
        /// Saves the current settings to the current Revit project
        /// </summary>
        /// <param name="RevitDocument">current Revit file</param>
        /// <param name="Settings">the settings to save to the current Revit file</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal
            static
            void
                StoreSettingsToDocument(Document RevitDocument, ProjectSettingsDS Settings)
        {
            //verify entry vales
            {
                if (RevitDocument == null)
                { throw new ArgumentNullException("RevitDocument"); }

                if (Settings == null)
                { throw new ArgumentNullException("Settings"); }

                // A Settings dataset whose Setting table has no rows returns without touching the
                // document.
                if (Settings.Setting.Rows.Count == 0)
                { return; }
            }

            //save settings
            {
                // The dataset is written in XML mode IgnoreSchema, so its schema is not included.
                DataStorageFunctions.DocumentStorageTools.SaveDataSetToDocument(
                    RevitDocument,
                    Settings,
                    System.Data.XmlWriteMode.IgnoreSchema,
                    null,
                    true);
            }
        }
    }
}
