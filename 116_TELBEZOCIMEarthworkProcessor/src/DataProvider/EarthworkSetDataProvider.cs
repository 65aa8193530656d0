/*
 * Reads and writes a list of earthwork sets kept in the active drawing's named objects dictionary,
 * under a sub-dictionary keyed "VCS_TELBEZO_GEC_DICT" that holds an Xrecord keyed
 * "VCS_TELBEZO_GEC_ES_KEY". Saving serializes the list to JSON, compresses it and splits the bytes
 * into 255-byte binary entries. Loading joins those entries back in order, decompresses them and
 * deserializes the list. Both directions build their compressor through CreateCompressor, so data
 * written by SaveEarthworkSets can be read back by GetAllEarthworkSets.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;

using TELBEZO.Util.CompressionTools;

using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider
{
    internal class EarthworkSetDataProvider : IEarthworkSetDataProvider
    {
        /// <summary>
        /// Returns an empty collection when the drawing has no stored sub-dictionary. Errors are
        /// logged rather than thrown, and any sets wrapped before a failure stay in the result.
        /// </summary>
        public ObservableCollection<EarthworkSetWrapper> GetAllEarthworkSets()
        {
            ObservableCollection<EarthworkSetWrapper> earthworkSets = new ObservableCollection<EarthworkSetWrapper>();
            try
            {
                Database db = EarthworkProcessor.GetActiveDrawing().Database;
                // The transaction is only read from and is never committed, so disposing it leaves
                // the drawing unchanged.
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    DBDictionary dict = trans.GetObject<DBDictionary>(db.NamedObjectsDictionaryId, OpenMode.ForRead);
                    if (dict.Contains("VCS_TELBEZO_GEC_DICT"))
                    {
                        ObjectId id = trans.GetObject<DBDictionary>(dict.GetAt("VCS_TELBEZO_GEC_DICT"), OpenMode.ForRead).GetAt("VCS_TELBEZO_GEC_ES_KEY");
                        {
                            var listOfEs = GetAllSBCEXEarthWorkSets(new List<EarthworkSet>(), trans, id);
                            foreach (EarthworkSet earthworkSet in listOfEs) {
                                bool updateNet;
                                // Validation sets updateNet to say whether the set's net cut/fill
                                // must be recomputed before the set is wrapped.
                                EarthworkProcessor.ValidateEarthworkSet(earthworkSet, out updateNet, true, true, false);

                                if (updateNet) {
                                    earthworkSet.UpdateRegionCutFillNet();
                                }

                                Wrappers.EarthworkSetWrapper item = new Wrappers.EarthworkSetWrapper(earthworkSet.Clone(false));
                                // Records on the wrapper whether the net cut/fill was recomputed
                                // while loading.
                                item.ForceUpdateESCutFillNet = updateNet;
                                earthworkSets.Add(item);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.LogError(ex, "DP:GetAllEarthworkSets", null);
            }
            return earthworkSets;
        }

        /// <summary>
        /// Returns the passed-in list when the Xrecord has no data; otherwise that list is replaced
        /// by the deserialized one.
        /// </summary>
        private static List<EarthworkSet> GetAllSBCEXEarthWorkSets(List<EarthworkSet> earthworkSets, Transaction trans, ObjectId id)
        {
            Xrecord xrecord = trans.GetObject<Xrecord>(id, OpenMode.ForRead);
            if (xrecord.Data != null) {
                // Concatenates every entry's byte array in stored order, which reverses the
                // chunking done in WriteEarthworkSets.
                byte[] buffer = (from t in xrecord.Data.AsArray() select t.Value as byte[]).SelectMany(t => t).ToArray();
                earthworkSets = JsonConvert.DeserializeObject<List<EarthworkSet>>(CreateCompressor().UncompressStringFromBytes(buffer));
            }
            return earthworkSets;
        }

        /// <summary>
        /// Replaces whatever list was stored before, creating the sub-dictionary and Xrecord on the
        /// first save. Failures are logged and swallowed, so the caller gets no sign that Commit
        /// was never reached.
        /// </summary>
        public void SaveEarthworkSets(List<EarthworkSet> earthworkSets)
        {
            try
            {
                Database db = EarthworkProcessor.GetActiveDrawing().Database;
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    DBDictionary dict = trans.GetObject<DBDictionary>(db.NamedObjectsDictionaryId, OpenMode.ForRead);
                    DBDictionary sbcexDict = GetOrCreateSBCEXDictionary(trans, dict);
                    Xrecord id = GetOrCreateSBCEXEarthworkSet(trans, sbcexDict);
                    WriteEarthworkSets(earthworkSets, id);
                    // Without Commit, disposing the transaction would discard the new dictionary,
                    // the new Xrecord and the written data.
                    trans.Commit();
                }
            }
            catch (System.Exception ex)
            {
                Common.LogError(ex, "SaveEarthworkSets", null);
            }
        }

        /// <summary>
        /// Returns the existing sub-dictionary opened read-only, or creates a new one. The parent
        /// is upgraded to write only in the create branch.
        /// </summary>
        private static DBDictionary GetOrCreateSBCEXDictionary(Transaction trans, DBDictionary dict)
        {
            DBDictionary result;
            if (dict.Contains("VCS_TELBEZO_GEC_DICT"))
            {
                result = trans.GetObject<DBDictionary>(dict.GetAt("VCS_TELBEZO_GEC_DICT"), OpenMode.ForRead);
            }
            else
            {
                DBDictionary dbdictionary = new DBDictionary();
                dict.UpgradeOpen();
                dict.SetAt("VCS_TELBEZO_GEC_DICT", dbdictionary);
                // Registers the new dictionary with the transaction so it is committed or
                // discarded together with the other changes.
                trans.AddNewlyCreatedDBObject(dbdictionary, true);
                result = dbdictionary;
            }
            return result;
        }

        /// <summary>
        /// Both branches return an Xrecord that is open for write, so WriteEarthworkSets can
        /// replace its Data.
        /// </summary>
        private static Xrecord GetOrCreateSBCEXEarthworkSet(Transaction trans, DBDictionary sbcexDict)
        {
            Xrecord xrecord;
            if (sbcexDict.Contains("VCS_TELBEZO_GEC_ES_KEY"))
            {
                xrecord = trans.GetObject<Xrecord>(sbcexDict.GetAt("VCS_TELBEZO_GEC_ES_KEY"), OpenMode.ForWrite);
            }
            else
            {
                xrecord = new Xrecord();
                // The dictionary may come back read-only from GetOrCreateSBCEXDictionary, and
                // SetAt needs it open for write.
                if (!sbcexDict.IsWriteEnabled)
                {
                    trans.GetObject(sbcexDict.ObjectId, OpenMode.ForWrite);
                }
                sbcexDict.SetAt("VCS_TELBEZO_GEC_ES_KEY", xrecord);
                trans.AddNewlyCreatedDBObject(xrecord, true);
            }
            return xrecord;
        }

        /// <summary>
        /// Replaces all existing Data on the Xrecord rather than appending to it.
        /// </summary>
        private static void WriteEarthworkSets(List<EarthworkSet> earthworkSets, Xrecord xrecord)
        {
            CompressionFunctions compressorContext = CreateCompressor();
            string value = JsonConvert.SerializeObject(earthworkSets, Newtonsoft.Json.Formatting.None);
            byte[] array = compressorContext.CompressStringToBytes(value);
            List<TypedValue> list = new List<TypedValue>();
            // Splits the compressed bytes into chunks of at most 255. For example, 600 bytes give
            // chunks of 255, 255 and 90 bytes at offsets 0, 255 and 510.
            for (int i = 0; i < array.Length; i += 255)
            {
                // Min stops the last chunk from reading past the end of the array.
                int num = System.Math.Min(array.Length - i, 255);
                byte[] array2 = new byte[num];
                System.Buffer.BlockCopy(array, i, array2, 0, num);
                // Each chunk is stored with group code 310 as a byte[] value, which is the type
                // the reader casts every entry to.
                list.Add(new TypedValue(310, array2));
            }
            xrecord.Data = new ResultBuffer(list.ToArray());
        }

        private static CompressionFunctions CreateCompressor()
        {
            return new CompressionFunctions(Common.GetCompressionKey());
        }
    }
}
