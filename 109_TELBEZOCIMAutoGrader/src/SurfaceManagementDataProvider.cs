/*
 * Stores and retrieves the list of surface management settings inside the active drawing, as
 * compressed JSON in an Xrecord under a named dictionary. LoadSettings and SaveSettings both walk
 * the same dictionary path and create any missing entry, so either can run first on a new drawing.
 * Saving turns the list into indented JSON, passes it through Compress and writes it as one text
 * value. Loading reads that value back through Decompress and deserializes it. Failures in either
 * method go to the add-in's exception handler instead of being thrown.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Properties;
using TELBEZO.Util.DebugTools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Database = Autodesk.AutoCAD.DatabaseServices.Database;

namespace TELBEZO.CIM.AutoGrader
{
    internal class SurfaceManagementDataProvider
    {
        /// <summary>
        /// Returns an empty list when nothing has been saved yet or when any step fails. The list
        /// is created before the try and is replaced only after deserialization succeeds.
        /// </summary>
        internal List<SurfaceManagementSettings> LoadSettings()
        {
            List<SurfaceManagementSettings> settingsList = new List<SurfaceManagementSettings>();

            try
            {
                Database database = Application.DocumentManager.MdiActiveDocument.Database;

                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    DBDictionary namedObjects = (DBDictionary)transaction.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForRead);
                    DBDictionary surfaceDictionary;
                    // entry pointのXデータ
                    if (namedObjects.Contains(Resources.SurfaceMgnCategory))
                    {
                        surfaceDictionary = (DBDictionary)transaction.GetObject(namedObjects.GetAt(Resources.SurfaceMgnCategory), OpenMode.ForRead);
                    }
                    else
                    {
                        surfaceDictionary = new DBDictionary();
                        // The named objects dictionary was opened for read, so it must be upgraded
                        // before SetAt. The new dictionary is then registered with the transaction
                        // so that it is committed along with it.
                        namedObjects.UpgradeOpen();
                        namedObjects.SetAt(Resources.SurfaceMgnCategory, surfaceDictionary);
                        transaction.AddNewlyCreatedDBObject(surfaceDictionary, true);
                    }

                    Xrecord xrecord;

                    if (surfaceDictionary.Contains(Resources.SurfaceMgnId))
                    {
                        xrecord = (Xrecord)transaction.GetObject(surfaceDictionary.GetAt(Resources.SurfaceMgnId), OpenMode.ForWrite);

                    }
                    else
                    {
                        xrecord = new Xrecord();
                        if (!surfaceDictionary.IsWriteEnabled)
                        {
                            // Reopens the dictionary for write within this transaction so that the
                            // SetAt below is allowed.
                            transaction.GetObject(surfaceDictionary.ObjectId, OpenMode.ForWrite);
                        }
                        surfaceDictionary.SetAt(Resources.SurfaceMgnId, xrecord);
                        transaction.AddNewlyCreatedDBObject(xrecord, true);
                    }

                    // A freshly created Xrecord has no data, so Data is null and the empty list is
                    // kept. Only the first value in the buffer is read, matching SaveSettings,
                    // which writes a single text value.
                    ResultBuffer resultBuffer = xrecord.Data;
                    if (resultBuffer != null)
                    {
                        using (TextReader reader = new StringReader(Decompress(resultBuffer.AsArray()[0].Value.ToString())))
                        {
                            settingsList = (List<SurfaceManagementSettings>)new JsonSerializer().Deserialize(reader, typeof(List<SurfaceManagementSettings>));
                        }
                    }
                    // The commit is needed even though this method only reads, because the
                    // dictionary or Xrecord may have just been created. The drawing therefore
                    // gains these empty entries after the first load.
                    transaction.Commit();
                }
            }
            catch (Exception exception)
            {
                Commands.GetAddIn().ExceptionHandler.Show(exception, "SurfaceMangementDataProvider.LoadSettings (1)", null);
            }

            return settingsList;
        }

        internal void SaveSettings(List<SurfaceManagementSettings> settingsList)
        {
            Database database = Application.DocumentManager.MdiActiveDocument.Database;
            try
            {
                // 書き込むオブジェクト用のトランザクション
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    DBDictionary namedObjects = (DBDictionary)transaction.GetObject(database.NamedObjectsDictionaryId, OpenMode.ForRead);
                    DBDictionary surfaceDictionary;

                    // entry pointのXデータ
                    if (namedObjects.Contains(Resources.SurfaceMgnCategory))
                    {
                        surfaceDictionary = (DBDictionary)transaction.GetObject(namedObjects.GetAt(Resources.SurfaceMgnCategory), OpenMode.ForRead);
                    }
                    else
                    {
                        surfaceDictionary = new DBDictionary();
                        namedObjects.UpgradeOpen();
                        namedObjects.SetAt(Resources.SurfaceMgnCategory, surfaceDictionary);
                        transaction.AddNewlyCreatedDBObject(surfaceDictionary, true);
                    }

                    Xrecord xrecord;

                    if (surfaceDictionary.Contains(Resources.SurfaceMgnId))
                    {
                        xrecord = (Xrecord)transaction.GetObject(surfaceDictionary.GetAt(Resources.SurfaceMgnId), OpenMode.ForWrite);

                    }
                    else
                    {
                        xrecord = new Xrecord();
                        if (!surfaceDictionary.IsWriteEnabled)
                        {
                            transaction.GetObject(surfaceDictionary.ObjectId, OpenMode.ForWrite);
                        }
                        surfaceDictionary.SetAt(Resources.SurfaceMgnId, xrecord);
                        transaction.AddNewlyCreatedDBObject(xrecord, true);
                    }

                    string json = JsonConvert.SerializeObject(settingsList, Formatting.Indented);

                    // Compressing and Base64-encoding yields a single string that fits in one
                    // DxfCode.Text value.
                    json = Compress(json);
                    ResultBuffer resultBuffer = new ResultBuffer(new TypedValue((int)DxfCode.Text, json));

                    // The new buffer replaces whatever the Xrecord held before; nothing is merged
                    // with earlier data.
                    xrecord.Data = resultBuffer;
                    transaction.Commit();
                }
            }
            catch (Exception exception)
            {
                // The exception is shown, not rethrown, so the caller cannot tell whether the save
                // succeeded.
                Commands.GetAddIn().ExceptionHandler.Show(exception, "SurfaceMangementDataProvider.SaveSettings (1)", null);
            }
        }

        /// <summary>
        /// Encodes input as UTF-16, two bytes per common character, so a 1,000-character JSON
        /// string becomes 2,000 bytes before GZip. The compressed bytes are then Base64-encoded,
        /// which takes four characters per three bytes. Decompress must use the same encoding to
        /// read the text back.
        /// </summary>
        public static string Compress(string input)
        {
            using (MemoryStream original = new MemoryStream(Encoding.Unicode.GetBytes(input)))
            {
                using (MemoryStream compressed = new MemoryStream())
                {
                    using (GZipStream gzipStream = new GZipStream(compressed, CompressionMode.Compress))
                    {
                        original.CopyTo(gzipStream);
                    }
                    // ToArray runs only after the GZipStream is disposed, because disposal flushes
                    // the final compressed block and the GZip footer; reading earlier would give
                    // incomplete data.
                    return Convert.ToBase64String(compressed.ToArray());
                }
            }
        }
        /// <summary>
        /// Reverses Compress: Base64 to bytes, GZip decompression, then UTF-16 decoding. Input that
        /// is not valid Base64 throws FormatException, which LoadSettings catches and reports.
        /// </summary>
        public static string Decompress(string input)
        {
            using (MemoryStream compressedStream = new MemoryStream(Convert.FromBase64String(input)))
            {
                using (MemoryStream decompressedStream = new MemoryStream())
                {
                    using (GZipStream gzipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
                    {
                        gzipStream.CopyTo(decompressedStream);
                    }
                    return Encoding.Unicode.GetString(decompressedStream.ToArray());
                }
            }
        }
    }
}
