using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.Wpf.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Keeps surface settings in an Xrecord under AllSurfaceSettings/SurfaceSettings as
    /// gzip-compressed, base64-encoded JSON.
    /// </summary>
    internal class SurfaceManagementDataProvider
    {
        internal List<SurfaceManagementSettings> LoadSurfaceSettings()
        {
            List<SurfaceManagementSettings> surfaceSettingsList = new();

            try
            {
                Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Database db = document.Database;

                // retrieve surface settings from the drawing
                using Transaction trans = db.TransactionManager.StartTransaction();

                // get the NOD and check if SurfaceSettings key already exists
                DBDictionary nod = (DBDictionary)trans.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);
                DBDictionary allSetiings;

                // Loading also creates the dictionary and an empty Xrecord when they are missing,
                // so even reading a drawing writes to it once the commit runs.
                if (nod.Contains("AllSurfaceSettings"))
                {
                    // key for XRecord exists, retrieve the XRecord
                    allSetiings = (DBDictionary)trans.GetObject(nod.GetAt("AllSurfaceSettings"), OpenMode.ForRead);
                }
                else
                {
                    // key for XRecord is first being created
                    allSetiings = new DBDictionary();

                    // add the XRecord to the NOD
                    nod.UpgradeOpen();
                    nod.SetAt("AllSurfaceSettings", allSetiings);
                    trans.AddNewlyCreatedDBObject(allSetiings, true);
                }

                Xrecord xRecord;

                // get the XRecord, key should exist by now
                if (allSetiings.Contains("SurfaceSettings"))
                {
                    // key for XRecord exists, retrieve the XRecord
                    xRecord = (Xrecord)trans.GetObject(allSetiings.GetAt("SurfaceSettings"), OpenMode.ForWrite);
                }
                else
                {
                    // key for XRecord is first being created
                    xRecord = new Xrecord();
                    // An existing dictionary was opened for read, and SetAt needs it open for
                    // write.
                    if (!allSetiings.IsWriteEnabled)
                    {
                        // the dictionary needs to be write-enabled, so upgrade the open
                        trans.GetObject(allSetiings.ObjectId, OpenMode.ForWrite);
                    }

                    allSetiings.SetAt("SurfaceSettings", xRecord);
                    trans.AddNewlyCreatedDBObject(xRecord, true);
                }

                // get packaged data
                ResultBuffer rb = xRecord.Data;
                // A newly created Xrecord has no data, so the list stays empty. Only the first
                // typed value is read, and it must be the compressed text written by
                // SaveSurfaceSettings.
                if (rb != null)
                {
                    TypedValue[] values = rb.AsArray();
                    // deserialize the returned
                    string value = values[0].Value.ToString();
                    JsonSerializer serializer = new();
                    using TextReader reader = new StringReader(Decompress(value));
                    {
                        // A null result from the JSON is returned as null rather than an empty
                        // list.
                        surfaceSettingsList = (List<SurfaceManagementSettings>)serializer.Deserialize(reader, typeof(List<SurfaceManagementSettings>));
                    }
                }

                trans.Commit();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "loading surface management settings from drawing");
            }

            return surfaceSettingsList;
        }

        internal void SaveSurfaceSettings(List<SurfaceManagementSettings> surfaceSettingsList)
        {
            Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = document.Database;

            try
            {
                using Transaction trans = db.TransactionManager.StartTransaction();

                // get the NOD and check if SurfaceSettings key already exists
                DBDictionary nod = (DBDictionary)trans.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);
                DBDictionary allSetiings;

                // The same create-if-missing steps as in loading; keep both in step so the key
                // names match.
                if (nod.Contains("AllSurfaceSettings"))
                {
                    // key for XRecord exists, retrieve the XRecord
                    allSetiings = (DBDictionary)trans.GetObject(nod.GetAt("AllSurfaceSettings"), OpenMode.ForRead);
                }
                else
                {
                    // key for XRecord is first being created
                    allSetiings = new DBDictionary();

                    // add the XRecord to the NOD
                    nod.UpgradeOpen();
                    nod.SetAt("AllSurfaceSettings", allSetiings);
                    trans.AddNewlyCreatedDBObject(allSetiings, true);
                }

                Xrecord xRecord;

                // get the XRecord, key should exist by now
                if (allSetiings.Contains("SurfaceSettings"))
                {
                    // key for XRecord exists, retrieve the XRecord
                    xRecord = (Xrecord)trans.GetObject(allSetiings.GetAt("SurfaceSettings"), OpenMode.ForWrite);
                }
                else
                {
                    // key for XRecord is first being created
                    xRecord = new Xrecord();
                    if (!allSetiings.IsWriteEnabled)
                    {
                        // the dictionary needs to be write-enabled, so upgrade the open
                        trans.GetObject(allSetiings.ObjectId, OpenMode.ForWrite);
                    }

                    // wait to set the data property until it's been serialized
                    allSetiings.SetAt("SurfaceSettings", xRecord);
                    trans.AddNewlyCreatedDBObject(xRecord, true);
                }

                // serialize the data and package it into xrecord
                string valueToPackage = Compress(JsonConvert.SerializeObject(surfaceSettingsList, Newtonsoft.Json.Formatting.Indented));

                // build result buffer
                ResultBuffer rb = new ResultBuffer(
                    new TypedValue((int)DxfCode.Text, valueToPackage));

                // Replaces all earlier data in the Xrecord with this single text value.
                xRecord.Data = rb;

                trans.Commit();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "saving surface management settings to drawing");
            }
        }

        /// <summary>
        /// Encodes as UTF-16 before gzip. Decompress must use the same encoding or the text comes
        /// back garbled.
        /// </summary>
        public static string Compress(string s)
        {
            byte[] input = System.Text.Encoding.Unicode.GetBytes(s);
            using MemoryStream ms = new MemoryStream(input);
            using MemoryStream ms2 = new();
            using (GZipStream zip = new GZipStream(ms2, CompressionMode.Compress))
            {
                ms.CopyTo(zip);
            }

            return Convert.ToBase64String(ms2.ToArray());
        }

        public static string Decompress(string s)
        {
            byte[] input = Convert.FromBase64String(s);
            using MemoryStream ms = new MemoryStream(input);
            using MemoryStream ms2 = new();
            // Disposing the gzip stream before reading ms2 flushes the compressed data; reading it
            // inside the block could give truncated output.
            using (GZipStream zip = new GZipStream(ms, CompressionMode.Decompress))
            {
                zip.CopyTo(ms2);
            }

            return System.Text.Encoding.Unicode.GetString(ms2.ToArray());
        }
    }
}
