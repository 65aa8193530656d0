/*
 * Keeps a list of surface management settings in the active AutoCAD drawing, stored as one text
 * value in an Xrecord inside a dictionary under the drawing's named objects dictionary. Saving
 * turns the list into indented JSON, GZip-compresses its UTF-16 bytes and Base64-encodes the
 * result, and loading reverses those steps. Load and save both create the dictionary and the
 * Xrecord when they are missing, so a load can add objects to the drawing. Errors go to a shared
 * exception handler and are not rethrown.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Provides surface load and save management data to and from XRecord database storage
    /// </summary>
    class SurfaceManagementDataProvider
    {
        /// <summary>
        /// Loads data for the surface management analysis settings
        /// </summary>
        /// <returns>Loaded surface management settings</returns>
        internal List<SurfaceManagementSettings> LoadAnalysisData()
        {
            // get the current database and transaction

            var surfaceManagementSettings = new List<SurfaceManagementSettings>();

            // If anything below throws, such as bad Base64 or JSON that does not match, the error
            // is shown and the method returns the list assigned so far, which is the empty list if
            // deserialization did not finish.
            try
            {
                // If no document is active, MdiActiveDocument is null, so this line throws inside
                // the try and the empty list is returned.
                var db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                {
                    using (var tr = db.TransactionManager.StartTransaction())
                    {
                        DBDictionary nod =
                                (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId,
                                                                      OpenMode.ForRead);
                        DBDictionary autoGraderDict;

                        // open the autograder category dictionary
                        if (nod.Contains(Constants.AutoGraderNamedObjectsDictionary))
                        {
                            autoGraderDict =
                                (DBDictionary)tr.GetObject(nod.GetAt(Constants.AutoGraderNamedObjectsDictionary),
                                                            OpenMode.ForRead);
                        }
                        else
                        {
                            // Runs when the dictionary is missing, so even a read adds it.
                            // UpgradeOpen is needed because nod was opened for read, and
                            // AddNewlyCreatedDBObject hands the new object to the transaction so
                            // it is kept on commit.
                            autoGraderDict = new DBDictionary();
                            nod.UpgradeOpen();
                            nod.SetAt(Constants.AutoGraderNamedObjectsDictionary, autoGraderDict);
                            tr.AddNewlyCreatedDBObject(autoGraderDict, true);
                        }

                        Xrecord xrec;

                        if (autoGraderDict.Contains(Constants.AutoGraderSurfaceManagementSettingsName))
                        {
                            // load the extension settings
                            xrec = (Xrecord)tr.GetObject(autoGraderDict.GetAt(Constants.AutoGraderSurfaceManagementSettingsName), OpenMode.ForWrite);
                        }
                        else
                        {
                            // A new Xrecord has no data, so the load step below is skipped and the
                            // empty list is returned.
                            xrec = new Xrecord();

                            // An existing dictionary was opened for read above. Asking for it
                            // again for write in the same transaction upgrades it, because SetAt
                            // on a read-only dictionary would fail.
                            if (!autoGraderDict.IsWriteEnabled)
                            {
                                tr.GetObject(autoGraderDict.ObjectId, OpenMode.ForWrite);
                            }

                            autoGraderDict.SetAt(Constants.AutoGraderSurfaceManagementSettingsName, xrec);
                            tr.AddNewlyCreatedDBObject(xrec, true);
                        }

                        var xData = xrec.Data;

                        // Null for a newly created Xrecord, so nothing is deserialized.
                        if (xData != null) // if surface management setting data found, try to load into model
                        {
                            // get the data strings return to an array
                            var xdataStrings = xData.AsArray();

                            // Only the first TypedValue is read, which matches the single text
                            // entry that SaveAnalysisData writes.
                            using (TextReader reader = new StringReader(Decompress(xdataStrings[0].Value.ToString())))
                            {
                                surfaceManagementSettings = (List<SurfaceManagementSettings>)new JsonSerializer().Deserialize(reader, typeof(List<SurfaceManagementSettings>));
                            }
                        }

                        // The commit is needed even though this is a load, because objects created
                        // above would be rolled back when the transaction is disposed without it.
                        tr.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.CTComplete3D.ExceptionHandler.Show(ex, "Exception loading Surface Management settings", null);
            }

            return surfaceManagementSettings;
        }

        /// <summary>
        /// Saves the surface management analysis settings
        /// </summary>
        /// <param name="analysisSettings"></param>
        internal void SaveAnalysisData(List<SurfaceManagementSettings> analysisSettings)
        {
            // The database is fetched outside the try, so having no active document throws to the
            // caller here instead of reaching the handler.
            var db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            try
            {
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    DBDictionary nod =
                            (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId,
                                                                  OpenMode.ForRead);
                    DBDictionary autoGraderDict;

                    // open the autograder category dictionary
                    if (nod.Contains(Constants.AutoGraderNamedObjectsDictionary))
                    {
                        autoGraderDict =
                            (DBDictionary)tr.GetObject(nod.GetAt(Constants.AutoGraderNamedObjectsDictionary),
                                                        OpenMode.ForRead);
                    }
                    else
                    {
                        autoGraderDict = new DBDictionary();
                        nod.UpgradeOpen();
                        nod.SetAt(Constants.AutoGraderNamedObjectsDictionary, autoGraderDict);
                        tr.AddNewlyCreatedDBObject(autoGraderDict, true);
                    }

                    Xrecord xrec;

                    if (autoGraderDict.Contains(Constants.AutoGraderSurfaceManagementSettingsName))
                    {
                        // load the extension settings
                        xrec = (Xrecord)tr.GetObject(autoGraderDict.GetAt(Constants.AutoGraderSurfaceManagementSettingsName), OpenMode.ForWrite);
                    }
                    else
                    {
                        xrec = new Xrecord();

                        if (!autoGraderDict.IsWriteEnabled)
                        {
                            tr.GetObject(autoGraderDict.ObjectId, OpenMode.ForWrite);
                        }

                        autoGraderDict.SetAt(Constants.AutoGraderSurfaceManagementSettingsName, xrec);
                        tr.AddNewlyCreatedDBObject(xrec, true);
                    }

                    // save the model data so it can be used later for model analysis
                    string modelSettingsString = Compress(Newtonsoft.Json.JsonConvert.SerializeObject(analysisSettings, Newtonsoft.Json.Formatting.Indented));

                    // The whole compressed payload goes into one Text value, and assigning Data
                    // replaces whatever was stored before.
                    ResultBuffer rb = new ResultBuffer(new TypedValue((int)DxfCode.Text, modelSettingsString));
                    xrec.Data = rb;

                    // Nothing is written to the drawing unless the commit is reached, so an
                    // exception in serialization leaves the stored data unchanged.
                    tr.Commit();
                }
            }
            catch (Exception ex)
            {
                Commands.CTComplete3D.ExceptionHandler.Show(ex, "Exception loading Surface Management settings", null);
            }
        }

        /// <summary>
        /// Compresses a string with GZip and returns it as Base64
        /// </summary>
        public static string Compress(string text)
        {
            // Encoding.Unicode is UTF-16 little-endian with two bytes per character, so "{}"
            // becomes 4 bytes before compression. Decompress must use the same encoding.
            using (var input = new MemoryStream(Encoding.Unicode.GetBytes(text)))
            {
                using (var output = new MemoryStream())
                {
                    // The GZipStream is disposed before output.ToArray so that its final block and
                    // trailer are flushed into output. Reading output any earlier would give
                    // truncated data.
                    using (var gzip = new GZipStream(output, CompressionMode.Compress))
                    {
                        input.CopyTo(gzip);
                    }

                    // Base64 turns the binary gzip bytes into plain text that fits a DXF text
                    // value, with every 3 bytes becoming 4 characters.
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// Decompresses a Base64 GZip string
        /// </summary>
        public static string Decompress(string compressedText)
        {
            // FromBase64String throws a FormatException on malformed text, and LoadAnalysisData's
            // catch reports it.
            using (var input = new MemoryStream(Convert.FromBase64String(compressedText)))
            {
                using (var output = new MemoryStream())
                {
                    using (var gzip = new GZipStream(input, CompressionMode.Decompress))
                    {
                        gzip.CopyTo(output);
                    }

                    // Decodes as UTF-16 to match Compress. Any other encoding would garble the
                    // JSON and make deserialization fail.
                    return Encoding.Unicode.GetString(output.ToArray());
                }
            }
        }
    }
}
