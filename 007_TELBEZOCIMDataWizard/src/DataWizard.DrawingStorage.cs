/*
 * Stores Data Wizard data in a drawing in two ways: as Xrecords in the extension dictionaries of
 * individual objects, and through a DbSummaryInfoManager keyed store. The per-object methods go
 * through WriteXRecord and ReadXRecord, which work inside a transaction the caller supplies, so a
 * write lasts only once that caller commits. Settings are stored in an Xrecord as one compressed
 * XML string and turned back into objects by DataWizardSettings.DeserializeCompressedString, while
 * the owning table is stored as a 64-bit handle value. The summary-info methods create a new
 * manager on each call and pass an XmlSerializer for DataWizardSettings when storing or reading
 * the settings bag.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.AutoCAD.Storage.Classes;
using TELBEZO.AutoCAD.Storage.Models;
using TELBEZO.Util.CompressionTools;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using XmlSerializer = System.Xml.Serialization.XmlSerializer;




namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Description: 
    ///     Class to count/additional data for selected CAD objects and export to Excel
    /// </summary>
    // ReSharper disable once CheckNamespace
    internal partial class DataWizard : ProgressReporter
    {
        #region Core Functionality Methods

        /// <summary>
        /// Records which table owns the object by saving the table's handle value as a single Int64
        /// entry in the object's Xrecord under the owner-table key.
        /// </summary>
        internal static void WriteBlockTableRecordOwnerTableData(Transaction openTransaction, ObjectId objectId, long tableHandle)
        {
            var resultBuffer = new ResultBuffer(new TypedValue((int)DxfCode.Int64, tableHandle));
            WriteXRecord(openTransaction, objectId, DataWizardTableBlockOwnerTableKey, resultBuffer);
        }

        internal static long ReadBlockTableRecordOwnerTableData(Transaction transaction, ObjectId objectId)
        {

            // A null buffer covers all of these cases: the object has no extension dictionary, the
            // key is absent, or the lookup threw.
            var resultBuffer = ReadXRecord(transaction, objectId, DataWizardTableBlockOwnerTableKey);
            if (resultBuffer == null)
            {
                return ObjectId.Null.Handle.Value; //this is the default when the object is not in a block or a table (including model space and paper space. may not be correct behavior in some cases)
            }

            // The cast expects the first entry to hold a boxed long, as written by
            // WriteBlockTableRecordOwnerTableData.
            return (long)resultBuffer.AsArray()[0].Value;
        }

        internal static void WriteDataWizardTableSettings(Transaction openTransaction, ObjectId objectId, DataWizardSettings settings)
        {
            // The whole settings object becomes one text entry, so reading it back needs only the
            // first value of the buffer.
            var resultBuffer = new ResultBuffer(new TypedValue((int)DxfCode.Text, settings.SerializeAsCompressedString()));
            WriteXRecord(openTransaction, objectId, DataWizardTableSettingsDataKey, resultBuffer);
        }

        /// <summary>
        /// Returns null when the object has no settings Xrecord and also when the stored string
        /// cannot be decompressed or deserialized. The ownerDatabase argument is not used here.
        /// </summary>
        internal static DataWizardSettings ReadDataWizardSettings(ObjectId currentObjectId, Database ownerDatabase, Transaction ownerDatabaseTransaction)
        {
            var resultBuffer = ReadXRecord(ownerDatabaseTransaction, currentObjectId, DataWizardTableSettingsDataKey);            
            if (resultBuffer == null)
            {
                return null;
            }
            var settings = DataWizardSettings.DeserializeCompressedString(resultBuffer.AsArray()[0].Value.ToString());
            return settings;
            
        }

        /// <summary>
        /// Opens the object for write and, if needed, creates its extension dictionary. It then
        /// stores a new Xrecord under the key, and SetAt replaces any entry already stored under
        /// that key.
        /// </summary>
        private static void WriteXRecord(Transaction openTransaction, ObjectId id, string key, ResultBuffer resultBuffer)
        {

            using (var obj = openTransaction.GetObject(id, OpenMode.ForWrite))
            {

                if (obj != null)
                {
                    if (obj.ExtensionDictionary == ObjectId.Null)
                    {
                        obj.CreateExtensionDictionary();
                    }

                    using (var extensionDictionary = (DBDictionary)openTransaction.GetObject(obj.ExtensionDictionary, OpenMode.ForWrite))
                    {
                        using (var xrecord = new Xrecord())
                        {
                            xrecord.Data = resultBuffer;
                            extensionDictionary.SetAt(key, xrecord);
                            // Registers the new Xrecord with the transaction so that it is
                            // committed or rolled back along with the caller's other changes.
                            openTransaction.AddNewlyCreatedDBObject(xrecord, true);
                            return;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Convenience overload that runs the lookup in its own short transaction. It commits even
        /// though it only reads.
        /// </summary>
        private static ResultBuffer ReadXRecord(Database database, ObjectId id, string key)
        {
            ResultBuffer resultBuffer = null;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                resultBuffer = ReadXRecord(transaction, id, key);
                transaction.Commit();

            }

            return resultBuffer;
        }

        private static ResultBuffer ReadXRecord(Transaction openTransaction, ObjectId id, string key)
        {
            ResultBuffer resultBuffer = null;

            // Passing false for openErased means an erased object is not opened.
            using (var obj = openTransaction.GetObject(id, OpenMode.ForRead, false))
            {
                if (obj != null)
                {
                    // Any exception raised while opening the dictionary or the Xrecord is
                    // swallowed. The method then returns null instead of throwing.
                    try
                    {
                        if (obj.ExtensionDictionary != ObjectId.Null)
                        {
                            using (var extensionDictionary = (DBDictionary)openTransaction.GetObject(obj.ExtensionDictionary, OpenMode.ForRead))
                            {
                                var xRecordId = extensionDictionary.GetAt(key);

                                if (xRecordId != ObjectId.Null)
                                {
                                    using (var xRecord = (Xrecord)openTransaction.GetObject(xRecordId, OpenMode.ForRead, false))
                                    {
                                        resultBuffer = xRecord.Data;
                                    }
                                }

                            }
                        }
                    }
                    catch
                    {
                    }
                }

            }
            return resultBuffer;
        }

        /// <summary>
        /// Writes the settings to the drawing's summary-info store under the bag key, using XML
        /// serialization. The work runs inside a transaction on the given database that is
        /// committed after the manager is disposed.
        /// </summary>
        internal static void StoreSettingsInDrawing(Database database, DataWizardSettings settings)
        {
            using (var t = database.TransactionManager.StartTransaction())
            {
                using (var manager = new DbSummaryInfoManager(Common.GetAutoCADStorageUtilsAuthorizationKey()))
                {
                    manager.Write(DWAutoCadStorageBag.Key, settings, new XmlSerializer(typeof(DataWizardSettings)));
                }
                t.Commit();
            }
        }

        internal static DataWizardSettings ReadSettingsFromDrawing(DataWizardSettings defaultSettings)
        {
            DataWizardSettings settings = defaultSettings;

            using (var manager = new DbSummaryInfoManager(Common.GetAutoCADStorageUtilsAuthorizationKey()))
            {
                // Falls back to defaultSettings whenever the stored value is missing or is not a
                // DataWizardSettings instance.
                if (!(manager.Read(DWAutoCadStorageBag.Key, new XmlSerializer(typeof(DataWizardSettings))) is DataWizardSettings readSettings)) return settings;
                return readSettings;
            }
        }

        /// <summary>
        /// Unlike ReadSettingsFromDrawing, this passes no serializer and returns null rather than a
        /// default when nothing usable is stored under the key.
        /// </summary>
        internal static DataWizardSettings LoadSavedUserSettings(string key)
        {
            using (var manager = new DbSummaryInfoManager(Common.GetAutoCADStorageUtilsAuthorizationKey()))
            {
                if (manager.Read(key, null) is DataWizardSettings settings)
                {
                    return settings;
                }
            }
            return null;
        }

        internal static void DeleteDbSummaryInfo(string key)
        {
            // The document lock and transaction wrap the delete. Any failure is ignored, so a
            // missing key or an unavailable document leaves the drawing unchanged.
            try
            {
                using (Document.LockDocument())
                {
                    using (var t = Document.TransactionManager.StartTransaction())
                    {
                        using (var manager = new DbSummaryInfoManager(Common.GetAutoCADStorageUtilsAuthorizationKey()))
                        {
                            manager.Delete(key);
                        }
                        t.Commit();
                    }
                }
            }
            catch
            {
                //ignored
            }
        }
        #endregion
    }
}
