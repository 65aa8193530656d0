/*
 * Reads layer, linetype, lineweight, plot style and transparency details from either the active
 * drawing's database or a DWG file loaded into a separate in-memory database, and converts between
 * the display strings shown to users and AutoCAD's own values. Methods that take a drawing path
 * compare it with Common.CurrentDrawing to choose between the active database and reading the
 * file. Most methods open and end their own transaction, while the overloads taking a Transaction
 * and Database rely on the caller's open transaction. Write operations create layers, load missing
 * linetypes from LIN files and add plot style name placeholders. The class holds no state of its
 * own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

using AcadColors = Autodesk.AutoCAD.Colors;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.Civil.Settings;

namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>
    /// Gets details of the drawing design from either the current drawing or selected drawing
    /// </summary>
    internal partial class DrawingDetails
    {
        #region Object Categories

        /// <summary>
        /// Builds one display name for each SettingsObjectLayerType value from the Civil object
        /// layer settings, taken either from the active Civil document or from the drawing at the
        /// given path.
        /// </summary>
        internal static List<string> GetObjectsList(string selectedDrawing)
        {
            List<string> ObjectLayerCategoryContents = new List<string>();

            CivilDocument civilDoc = CivilApplication.ActiveDocument;

            Autodesk.AutoCAD.DatabaseServices.Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            // Only a path equal to Common.CurrentDrawing uses the active document; any other value
            // is treated as a DWG path to be read from disk.
            if (selectedDrawing.Equals(Common.CurrentDrawing))
            {
                // The settings are read through the CivilDocument rather than the transaction,
                // which is disposed without a commit, so nothing is written.
                using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = thisDB.TransactionManager.StartTransaction())
                {
                    // Enum.GetValues yields every enum member in turn, so the list has one entry
                    // per SettingsObjectLayerType value; the name comes from the setting's
                    // ObjectType, not from the loop variable.
                    foreach (SettingsObjectLayerType item in Enum.GetValues(typeof(SettingsObjectLayerType)))
                    {
                        SettingsObjectLayer settingLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(item);
                        ObjectLayerCategoryContents.Add(ToName(Enum.GetName(typeof(SettingsObjectLayerType), settingLayer.ObjectType)));
                    }
                }
            }
            else
            {
                // Because the new database is assigned in the using header, only this side
                // database is disposed; the active drawing's database held earlier is left alone.
                // The arguments build no default drawing content and attach no document.
                using (thisDB = new Autodesk.AutoCAD.DatabaseServices.Database(false, true))
                {
                    try
                    {
                        // FileShare.ReadWrite lets the file be read while another process has it
                        // open; code-page conversion is off and the password is empty. Any
                        // exception is caught with no action, and execution continues into the
                        // transaction.
                        thisDB.ReadDwgFile(selectedDrawing, FileShare.ReadWrite, false, "");
                    }
                    catch (Exception)
                    {
                    }

                    using (Transaction trans = thisDB.TransactionManager.StartTransaction())
                    {
                        // GetCivilDocument binds the Civil settings to the side database, so the
                        // same loop as the active-drawing branch reads this file's object layer
                        // settings.
                        civilDoc = CivilDocument.GetCivilDocument(thisDB);
                        foreach (SettingsObjectLayerType item in Enum.GetValues(typeof(SettingsObjectLayerType)))
                        {
                            SettingsObjectLayer settingLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(item);
                            ObjectLayerCategoryContents.Add(ToName(Enum.GetName(typeof(SettingsObjectLayerType), settingLayer.ObjectType)));
                        }
                    }
                }
            }

            return ObjectLayerCategoryContents;
        }

        /// <summary>
        /// Inserts a space before every uppercase letter except the first character, so
        /// "ProfileView" becomes "Profile View" and "ABC" becomes "A B C"; lowercase text passes
        /// through unchanged.
        /// </summary>
        internal static string ToName(string Input)
        {
            return new string(Input.SelectMany((c, i) => i > 0 && char.IsUpper(c) ? new[] { ' ', c } : new[] { c }).ToArray());
        }
        #endregion

        #region All Layer Details

        /// <summary>
        /// Returns a list of all layer names contained within a given drawing
        /// </summary>
        /// <param name="selectedDrawing"></param>
        internal static List<string> GetAllLayerNames(string selectedDrawing)
        {
            List<string> allLayers = new List<string>();

            Autodesk.AutoCAD.DatabaseServices.Database thisDB =
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            // Equality with Common.CurrentDrawing selects the active database; any other value is
            // opened as a file, as in GetObjectsList.
            if (selectedDrawing.Equals(Common.CurrentDrawing))
            {
                using (Transaction trans = thisDB.TransactionManager.StartTransaction())
                {
                    LayerTable layerTbl = trans.GetObject(thisDB.LayerTableId, OpenMode.ForRead) as LayerTable;

                    foreach (ObjectId layerId in layerTbl)
                    {
                        var layer =
                            trans.GetObject(layerId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
                        // Names containing "|" are xref-dependent layers named in the form
                        // "xref|layer", so only layers defined in the drawing itself are listed.
                        if (!layer.Name.Contains("|"))
                            allLayers.Add(layer.Name);
                    }
                }
            }
            else
            {
                // Only the side database created here is disposed at the end of the using block.
                using (thisDB = new Autodesk.AutoCAD.DatabaseServices.Database(false, true))
                {
                    try
                    {
                        // A failed read is caught with no action, and the layer table of the side
                        // database is then read as it stands.
                        thisDB.ReadDwgFile(selectedDrawing, FileShare.ReadWrite, false, "");
                    }
                    catch (Exception)
                    {
                    }

                    using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = thisDB.TransactionManager.StartTransaction())
                    {
                        LayerTable layerTbl =
                            trans.GetObject(thisDB.LayerTableId, OpenMode.ForRead) as LayerTable;

                        foreach (ObjectId layerId in layerTbl)
                        {
                            var layer =
                                trans.GetObject(layerId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
                            if (!layer.Name.Contains("|"))
                                allLayers.Add(layer.Name);
                        }

                    }
                }
            }
            return allLayers;



        }

        /// <summary>
        /// Same filter as the current-drawing branch of GetAllLayerNames(string), but always
        /// against the active drawing and with no path argument.
        /// </summary>
        internal static List<string> GetAllLayerNamesNoXrefs()
        {
            List<string> allLayers = new List<string>();

            Autodesk.AutoCAD.DatabaseServices.Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = thisDB.TransactionManager.StartTransaction())
            {
                LayerTable layerTbl =
                    trans.GetObject(thisDB.LayerTableId, OpenMode.ForRead) as LayerTable;

                foreach (ObjectId layerId in layerTbl)
                {
                    var layer =
                        trans.GetObject(layerId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
                    if (!layer.Name.Contains("|"))
                        allLayers.Add(layer.Name);
                }
            }

            return allLayers;
        }

        /// <summary>
        /// Unlike the filtered variants, this keeps xref-dependent layers, so names such as
        /// "xref|layer" appear alongside local ones.
        /// </summary>
        internal static List<string> GetAllLayerNames()
        {
            List<string> allLayers = new List<string>();

            Autodesk.AutoCAD.DatabaseServices.Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = thisDB.TransactionManager.StartTransaction())
            {
                LayerTable layerTbl =
                    trans.GetObject(thisDB.LayerTableId, OpenMode.ForRead) as LayerTable;

                foreach (ObjectId layerId in layerTbl)
                {
                    var layer =
                        trans.GetObject(layerId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;

                    allLayers.Add(layer.Name);
                }
            }

            return allLayers;
        }

        /// <summary>
        /// Returns the LayerTableRecord objects rather than their names, skipping xref-dependent
        /// layers; the records were opened for read in a transaction that is aborted before the
        /// list is returned.
        /// </summary>
        internal static List<Autodesk.AutoCAD.DatabaseServices.LayerTableRecord> GetAllLayersNoXrefs()
        {
            List<Autodesk.AutoCAD.DatabaseServices.LayerTableRecord> allLayers = new List<Autodesk.AutoCAD.DatabaseServices.LayerTableRecord>();

            Autodesk.AutoCAD.DatabaseServices.Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = thisDB.TransactionManager.StartTransaction())
            {
                LayerTable layerTbl =
                    trans.GetObject(thisDB.LayerTableId, OpenMode.ForRead) as LayerTable;

                foreach (ObjectId layerId in layerTbl)
                {
                    var layer =
                        trans.GetObject(layerId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
                    if (!layer.Name.Contains("|"))
                        allLayers.Add(layer);
                }

                trans.Abort(); //Abort the transaction - we are just looking at these records.
            }

            return allLayers;
        }

        /// <summary>
        /// Returns every layer record of the active drawing, including xref-dependent ones.
        /// </summary>
        internal static List<Autodesk.AutoCAD.DatabaseServices.LayerTableRecord> GetAllLayers()
        {
            List<Autodesk.AutoCAD.DatabaseServices.LayerTableRecord> allLayers = new List<Autodesk.AutoCAD.DatabaseServices.LayerTableRecord>();

            Autodesk.AutoCAD.DatabaseServices.Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = thisDB.TransactionManager.StartTransaction())
            {
                LayerTable layerTbl =
                    trans.GetObject(thisDB.LayerTableId, OpenMode.ForRead) as LayerTable;

                foreach (ObjectId layerId in layerTbl)
                {
                    var layer =
                        trans.GetObject(layerId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;

                    allLayers.Add(layer);
                }

                trans.Abort(); //Abort the transaction - we are just looking at these records.
            }

            return allLayers;
        }

        #endregion

        #region Line Types Helper Methods


        /// <summary>
        /// Resolves a linetype id to its name in its own transaction on the active database, so the
        /// id must belong to that database.
        /// </summary>
        internal static string GetLineType(ObjectId lineTypeObjectId)
        {
            Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            string lineTypeName = null;

            using (Transaction trans = thisDB.TransactionManager.StartTransaction())
            {
                LinetypeTableRecord lineTypeRecord = trans.GetObject(lineTypeObjectId, OpenMode.ForRead) as LinetypeTableRecord;

                lineTypeName = lineTypeRecord.Name;

                trans.Abort(); //Abort the transaction - we are just looking at these records.
            }


            return lineTypeName;
        }

        /// <summary>
        /// Uses the caller's transaction, leaving its commit or abort to the caller.
        /// </summary>
        internal static string GetLineType(Transaction tr, Database db, ObjectId lineTypeObjectId)
        {
            LinetypeTableRecord lineTypeRecord = tr.GetObject(lineTypeObjectId, OpenMode.ForRead) as LinetypeTableRecord;

            return lineTypeRecord.Name;
        }

        /// <summary>
        /// Case-insensitive scan for the first record whose name matches; returning from inside the
        /// using block still disposes the transaction. Gives ObjectId.Null when nothing matches,
        /// and never loads a linetype.
        /// </summary>
        internal static Autodesk.AutoCAD.DatabaseServices.ObjectId GetLineTypeObjectId(string lineTypeName)
        {
            ObjectId lineType = ObjectId.Null;

            Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction trans = thisDB.TransactionManager.StartTransaction())
            {
                LinetypeTable linetypes = trans.GetObject(thisDB.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

                foreach (ObjectId id in linetypes)
                {
                    if ((trans.GetObject(id, OpenMode.ForRead) as LinetypeTableRecord).Name.Equals(lineTypeName, StringComparison.InvariantCultureIgnoreCase))
                        return id;
                }
            }

            return lineType;
        }


        /// <summary>
        /// Looks up a linetype in the given database and, if absent, tries loading it from the LIN
        /// files listed by UpdateDrawingLayersForm.GetLinFiles before looking again; ObjectId.Null
        /// means neither step found it.
        /// </summary>
        internal static Autodesk.AutoCAD.DatabaseServices.ObjectId GetLineTypeObjectId(Transaction tr, Database db, string lineTypeName)
        {
            ObjectId lineType = ObjectId.Null;

            LinetypeTable linetypes = tr.GetObject(db.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

            // Has is the gate between returning an existing record and attempting a load from a
            // LIN file.
            bool bLineTypeFound = linetypes.Has(lineTypeName);//Line type found true or false

            // Check to see if the referenced linetype is already loaded
            if (bLineTypeFound)
            {
                // When Has reports the name, the matching id is found by a case-insensitive scan
                // of the table.
                foreach (ObjectId id in linetypes)
                {
                    if ((tr.GetObject(id, OpenMode.ForRead) as LinetypeTableRecord).Name.Equals(lineTypeName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        bLineTypeFound = true;
                        return id;
                    }
                }

            }

            //check again if the line-type has been found
            if (!bLineTypeFound)
            {
                // If the linetype isn't already loaded, try to find and load it
                // from the LIN files
                if (FindAndLoadLinetype(db, lineTypeName))
                {
                    // After a successful load the rescan uses the table object opened earlier
                    // through tr.
                    foreach (ObjectId id in linetypes)
                    {
                        if ((tr.GetObject(id, OpenMode.ForRead) as LinetypeTableRecord).Name.Equals(lineTypeName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            bLineTypeFound = true;

                            return id;
                        }
                    }

                }
            }
            // Reached when the name is neither in the table nor loadable from any listed LIN file.
            return lineType;
        }

        /// <summary>
        /// Check if the linetype can be found and if it needs to be loaded
        /// </summary>
        /// <param name="db"></param>
        /// <param name="linetypeName"></param>
        /// <returns></returns>
        private static bool FindAndLoadLinetype(Database db, string linetypeName)
        {
            // Scans each listed LIN file for a definition header matching the name and hands the
            // first matching file to LoadLinetype; false means no file had the name or the load
            // did not happen.
            bool result = false;

            // Get the list of potential LIN filenames and search
            // for the right linetype definition.  Once it is found
            // in the LIN file, pass it to another method that will
            // perform the load.
            List<string> LINFiles = UpdateDrawingLayersForm.GetLinFiles();

            // Files are tried in list order and the first file holding the definition decides;
            // paths that do not exist are skipped.
            foreach (string LINFilename in LINFiles)
            {
                if (File.Exists(LINFilename))
                {
                    string line = string.Empty;
                    string lineName = string.Empty;

                    foreach (string ln in File.ReadAllLines(LINFilename))
                    {
                        // Search for linetype names, that
                        // start with a '*' character

                        if (ln.StartsWith("*"))
                        {
                            // Header lines look like "*NAME,description"; for "*DASHED,Dashed __
                            // __" the text before the comma is "*DASHED", and a header without a
                            // comma is used whole.
                            line = ln;

                            // Check to see if there's a description in the definition

                            if (ln.IndexOf(",") > 0)
                            {
                                // If so, only get what's before the comma
                                lineName = line.Substring(0, ln.IndexOf(","));
                            }
                            else
                            {
                                lineName = line;
                            }

                            // TrimStart removes every leading '*', leaving "DASHED" in the example
                            // above.
                            lineName = lineName.TrimStart(new char[] { '*' });

                            // If this is the right linetype name, stop
                            // searching and load it from this file

                            if (lineName == linetypeName)
                            {
                                // This comparison is case-sensitive, unlike the case-insensitive
                                // table scans in GetLineTypeObjectId, so the requested name must
                                // match the LIN file's spelling exactly.
                                result = LoadLinetype(db, LINFilename, linetypeName);

                                // Return whether it was loaded
                                return result;
                            }
                        }
                    }


                }
            }

            return result;
        }

        /// <summary>
        /// Load linetype from file to database
        /// </summary>
        /// <param name="db"></param>
        /// <param name="fileName"></param>
        /// <param name="linetypeName"></param>
        /// <returns></returns>
        private static bool LoadLinetype(Database db, string fileName, string linetypeName)
        {
            // Loads one linetype from a LIN file into the database inside its own transaction,
            // which nests inside any transaction the caller already has open on that database.
            bool result = false;

            try
            {
                // Start a transaction

                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    LinetypeTable linetypes = trans.GetObject(db.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

                    // The file is only loaded when the table lacks the name, so result is true
                    // only when a load call was made and did not throw.
                    if (linetypes.Has(linetypeName) == false)
                    {
                        db.LoadLineTypeFile(linetypeName, fileName);

                        result = true;
                    }

                    // Commit the transaction

                    trans.Commit();
                }
            }
            catch (System.Exception)
            {
                // Return "false" to indicate the linetype wasn't loaded.
            }

            // False covers both a linetype that was already present and any exception raised while
            // loading.
            return result;
        }



        /// <summary>
        /// Checks the active drawing's linetype table for the name; result starts true and only a
        /// miss from Has turns it false.
        /// </summary>
        internal static bool LineTypeExistsCheck(string lineType)
        {
            bool result = true;


            Autodesk.AutoCAD.DatabaseServices.Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = thisDB.TransactionManager.StartTransaction())
            {
                LinetypeTable linetypes = trans.GetObject(thisDB.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

                if (!linetypes.Has(lineType))
                {
                    result = false;
                }

                trans.Abort(); //Abort the transaction - we are just looking at these records.
            }

            return result;
        }


        /// <summary>
        /// Same check against a DWG file read into a side database, which is disposed when the
        /// using block ends.
        /// </summary>
        internal static bool LineTypeExistsCheck(string lineType, string drawingPath)
        {
            bool result = true;

            Autodesk.AutoCAD.DatabaseServices.Database thisDB = new Autodesk.AutoCAD.DatabaseServices.Database(false, true);

            using (thisDB)
            {
                try
                {
                    // A read failure is caught with no action, and the check then runs against the
                    // side database as it stands.
                    thisDB.ReadDwgFile(drawingPath, FileShare.ReadWrite, false, "");
                }
                catch (Exception)
                {
                }

                using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = thisDB.TransactionManager.StartTransaction())
                {
                    // Use database
                    Autodesk.AutoCAD.DatabaseServices.LinetypeTable linetypes = trans.GetObject(thisDB.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

                    if (!linetypes.Has(lineType))
                    {
                        result = false;
                    }

                    trans.Abort(); //Abort the transaction - we are just looking at these records.
                }

            }

            return result;
        }


        /// <summary>
        /// Returns a list of all the line type names contained within the drawing
        /// </summary>
        /// <returns>A list of all the line type names contained within the drawing</returns>
        internal static List<string> GetLineTypes()
        {
            // Lists linetype names of the active drawing, leaving out xref-dependent names and the
            // ByBlock and ByLayer entries, so only assignable linetypes remain.
            List<string> lineTypes = new List<string>();

            Document acActiveDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var thisDB = acActiveDoc.Database;

            // The transaction comes from the document's transaction manager rather than the
            // database's; it is aborted because nothing is changed.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = acActiveDoc.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.LinetypeTable linetypes = trans.GetObject(thisDB.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

                foreach (ObjectId layerId in linetypes)
                {
                    var linetype = trans.GetObject(layerId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LinetypeTableRecord;
                    if (!linetype.Name.Contains("|") && linetype.Name != "ByBlock" && linetype.Name != "ByLayer")
                        lineTypes.Add(linetype.Name);

                }

                trans.Abort(); //Abort the transaction - we are just looking at these records.
            }





            return lineTypes;
        }


        /// <summary>
        /// Lists linetype names from a DWG file; only xref-dependent names are filtered out, so
        /// ByBlock and ByLayer stay in this list, unlike in the other two overloads.
        /// </summary>
        internal static List<string> GetLineTypes(string drawingPath)
        {
            Autodesk.AutoCAD.DatabaseServices.Database thisDB = new Autodesk.AutoCAD.DatabaseServices.Database(false, true);

            List<string> lineTypes = new List<string>();

            using (thisDB)
            {
                try
                {
                    // A read failure is caught with no action, and the table is then read from the
                    // side database as it stands.
                    thisDB.ReadDwgFile(drawingPath, FileShare.ReadWrite, false, "");
                }
                catch (Exception)
                {
                }

                using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = thisDB.TransactionManager.StartTransaction())
                {
                    // Use database
                    Autodesk.AutoCAD.DatabaseServices.LinetypeTable linetypes = trans.GetObject(thisDB.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

                    foreach (ObjectId layerId in linetypes)
                    {
                        var linetype = trans.GetObject(layerId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LinetypeTableRecord;
                        if (!linetype.Name.Contains("|"))
                            lineTypes.Add(linetype.Name);

                    }


                    trans.Abort(); //Abort the transaction - we are just looking at these records.
                }

            }

            return lineTypes;
        }

        /// <summary>
        /// Same filter as the active-drawing overload, but reads the given database through the
        /// caller's transaction and neither commits nor aborts it.
        /// </summary>
        internal static List<string> GetLineTypes(Transaction tr, Database db)
        {
            List<string> lineTypes = new List<string>();
            // Use database
            Autodesk.AutoCAD.DatabaseServices.LinetypeTable linetypes = tr.GetObject(db.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

            foreach (ObjectId id in linetypes)
            {
                var linetype = tr.GetObject(id, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LinetypeTableRecord;
                if (!linetype.Name.Contains("|") && linetype.Name != "ByBlock" && linetype.Name != "ByLayer")
                    lineTypes.Add(linetype.Name);

            }

            return lineTypes;
        }

        #endregion

        #region LineWeights Helper Methods


        /// <summary>
        /// Turns a display string from GetLineWeight back into a LineWeight; the three keyword
        /// strings map directly to their enum members, and anything else is parsed as millimetres
        /// or inches and snapped to the nearest standard weight.
        /// </summary>
        internal static LineWeight GetLineWeightType(string lineWeight)
        {
            LineWeight lw;

            Autodesk.AutoCAD.DatabaseServices.Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            int lwValue = 0;

            if (lineWeight.Equals("Default"))
                return LineWeight.ByLineWeightDefault;
            else if (lineWeight.Equals("ByBlock"))
                return LineWeight.ByBlock;
            else if (lineWeight.Equals("ByLayer"))
                return LineWeight.ByLayer;

            // "0.25 mm" becomes "0.25", then 0.25 * 100 = 25 hundredths of a millimetre. Only "
            // mm" with a leading space is removed, so "0.25mm" fails to parse and leaves lwValue
            // at 0.
            if (lineWeight.Contains("mm"))
            {
                string test = lineWeight.Replace(" mm", "");

                double lwMM = 0;
                if (double.TryParse(test, out lwMM))
                {
                    lwValue = ((int)(lwMM * 100));
                }
            }
            else
            {
                // Inch strings lose their double-quote mark and are converted to hundredths of a
                // millimetre: "0.010\"" gives 0.010 * 25.4 * 100 = 25.4, truncated to 25.
                string test = lineWeight.Replace("\"", "");

                double lwInch = 0;
                if (double.TryParse(test, out lwInch))
                {
                    lwValue = ((int)(lwInch * 25.4 * 100));
                }
            }


            // GetNearestLineWeight snaps the integer to a standard LineWeight member, so 25
            // becomes the 0.25 mm weight; a string that failed to parse arrives here as 0.
            lw = thisDB.GetNearestLineWeight(lwValue);

            return lw;
        }

        /// <summary>
        /// One display string per LineWeight member, in the order Enum.GetValues returns them, each
        /// formatted by GetLineWeight with the current LWUNITS setting.
        /// </summary>
        internal static List<string> GetAllLineWeights()
        {
            List<string> lineWeightTypes = new List<string>();

            foreach (LineWeight lineWeight in Enum.GetValues(typeof(LineWeight)))
            {
                lineWeightTypes.Add(GetLineWeight(lineWeight));
            }
            return lineWeightTypes;
        }


        /// <summary>
        /// Formats a LineWeight for display; the enum's integer value is in hundredths of a
        /// millimetre, so LineWeight025 has the value 25.
        /// </summary>
        internal static string GetLineWeight(LineWeight lineWeight)
        {
            Autodesk.AutoCAD.DatabaseServices.Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            string lwName = Enum.GetName(typeof(LineWeight), lineWeight);

            // The keyword members map to fixed strings that GetLineWeightType maps back to the
            // same members.
            if (lwName.Equals("ByLineWeightDefault"))
                return "Default";
            else if (lwName.Equals("ByBlock"))
                return "ByBlock";
            else if (lwName.Equals("ByLayer"))
                return "ByLayer";

            var lwValue = (int)lineWeight;

            // LWUNITS 1 selects millimetres, giving "0.25 mm" for 25; any other value gives
            // inches, where 25 / 25.4 / 100 = 0.00984 prints as "0.010\"", which GetLineWeightType
            // turns back into 25.
            if (Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("LWUNITS")) == 1)
            {
                return ((double)lwValue / 100).ToString("0.00") + " mm";
            }
            else
            {
                return ((double)lwValue / 25.4 / 100).ToString("0.000") + "\"";
            }
        }

        #endregion

        #region Layers Helper Methods

        /// <summary>
        /// Adds a layer with default properties to the active drawing and returns its id; when a
        /// layer of that name already exists, nothing is added and ObjectId.Null is returned
        /// instead of the existing layer's id.
        /// </summary>
        internal static ObjectId CreateNewLayer(string layerName)
        {
            Autodesk.AutoCAD.DatabaseServices.Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            CivilDocument civDoc = CivilApplication.ActiveDocument;

            ObjectId layerObjId = ObjectId.Null;

            // Start a transaction
            using (Transaction trans = thisDB.TransactionManager.StartTransaction())
            {
                LayerTable layerTbl = trans.GetObject(thisDB.LayerTableId, OpenMode.ForRead) as LayerTable;

                // check to see if the referenced layer already exists
                if (!layerTbl.Has(layerName))
                {
                    using (LayerTableRecord layerTblRec = new LayerTableRecord() { Name = layerName })
                    {
                        // The table was opened for read, so it must be upgraded to write before
                        // Add; AddNewlyCreatedDBObject then registers the new record with the
                        // transaction so that the commit keeps it.
                        layerTbl.UpgradeOpen();
                        layerObjId = layerTbl.Add(layerTblRec);
                        trans.AddNewlyCreatedDBObject(layerTblRec, true);
                    }
                }
                // Commit the transaction
                trans.Commit();
            }
            return layerObjId;
        }

        /// <summary>
        /// Clayer holds the id of the drawing's current layer; its record is opened only to read
        /// the name.
        /// </summary>
        internal static string GetCurrentLayer()
        {
            string ObjLayerName = null;

            Autodesk.AutoCAD.DatabaseServices.Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = thisDB.TransactionManager.StartTransaction())
            {
                ObjectId layerId = thisDB.Clayer;
                LayerTableRecord layerRec = trans.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;

                ObjLayerName = layerRec.Name;

                trans.Abort(); //Abort the transaction - we are just looking at these records.
            }

            return ObjLayerName;

        }

        /// <summary>
        /// The returned id is the record's own ObjectId, which is the same id held in Clayer.
        /// </summary>
        internal static ObjectId GetCurrentLayerId()
        {
            ObjectId currLayerId = ObjectId.Null;

            Autodesk.AutoCAD.DatabaseServices.Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = thisDB.TransactionManager.StartTransaction())
            {
                ObjectId layerId = thisDB.Clayer;
                LayerTableRecord layerRec = trans.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;

                currLayerId = layerRec.ObjectId;

                trans.Abort(); //Abort the transaction - we are just looking at these records.
            }

            return currLayerId;

        }
        #endregion

        #region Transparency Helper Methods

        /// <summary>
        /// Converts a Transparency to a 0–100 percentage: alpha 255 gives 100 * 255 / 255 = 100, so
        /// 0%; alpha 127 gives 49.8, rounded to 50, so 50%. ByLayer and any other non-alpha method
        /// give 0.
        /// </summary>
        internal static int GetTransparency(Transparency transparency)
        {
            if (transparency.IsByLayer)
                return 0;
            else if (transparency.IsByAlpha)
            {
                var value = ((double)transparency.Alpha) * 100 / 255d;

                return 100 - (int)Math.Round(value);
            }
            return 0;
        }

        #endregion

        #region Plot Style Helper Methods


        /// <summary>
        /// Returns the ObjectId of the new plot style name
        /// </summary>
        /// <param name="tr">The transaction used</param>
        /// <param name="db">The database containing the plot style names</param>
        /// <param name="plotStyleName">The name of the plot style</param>
        /// <returns>The object Id of the  plot style name </returns>
        internal static Autodesk.AutoCAD.DatabaseServices.ObjectId GetPlotStyleObjectId(Transaction tr, Database db, string plotStyleName)
        {
            //reference: http://adndevblog.typepad.com/autocad/2013/04/placeholder-for-changing-plot-style.html

            ObjectId plotStyleObjectId = ObjectId.Null;
            var found = false;

            // Plot style names are matched by exact, case-sensitive key in the drawing's plot
            // style name dictionary.
            Autodesk.AutoCAD.DatabaseServices.DBDictionary psDict = tr.GetObject(db.PlotStyleNameDictionaryId, OpenMode.ForRead) as DBDictionary;
            foreach (DBDictionaryEntry item in psDict)
            {
                if (item.Key.Equals(plotStyleName))
                {
                    plotStyleObjectId = item.Value;
                    found = true;
                    break;
                }
            }

            // When the name is missing, a PlaceHolder entry is added under that name in a second
            // transaction started on the database's own transaction manager.
            if (!found)
            {
                DictionaryWithDefaultDictionary dict = null;
                ObjectId id = db.PlotStyleNameDictionaryId;
                using (Transaction tran = db.TransactionManager.StartTransaction())
                {
                    string newName = plotStyleName;
                    // The dictionary is reopened in the inner transaction and cast to
                    // DictionaryWithDefaultDictionary, the type whose SetAt accepts the new
                    // placeholder.
                    dict = (DictionaryWithDefaultDictionary)tran.GetObject(id, OpenMode.ForRead);
                    if (!dict.Contains(newName))
                    {
                        dict.UpgradeOpen();
                        PlaceHolder newPlaceHolder = new PlaceHolder();
                        dict.SetAt(newName, newPlaceHolder);
                        tran.AddNewlyCreatedDBObject(newPlaceHolder, true);
                    }

                    // The rescan runs over the dictionary object opened earlier through tr,
                    // looking for the key just added.
                    foreach (DBDictionaryEntry item in psDict)
                    {
                        if (item.Key.Equals(plotStyleName))
                        {
                            plotStyleObjectId = item.Value;
                            break;
                        }
                    }

                    tran.Commit();
                }

            }

            return plotStyleObjectId;
        }

        /// <summary>
        /// Looks up a plot style name in the active drawing without creating it; ObjectId.Null
        /// means the name is not in the dictionary.
        /// </summary>
        internal static Autodesk.AutoCAD.DatabaseServices.ObjectId GetPlotStyleObjectId(string plotStyleName)
        {
            ObjectId plotStyleObjectId = ObjectId.Null;


            Autodesk.AutoCAD.DatabaseServices.Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;


            using (Transaction trans = thisDB.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.DBDictionary psDict = trans.GetObject(thisDB.PlotStyleNameDictionaryId, OpenMode.ForRead) as DBDictionary;
                foreach (DBDictionaryEntry item in psDict)
                {
                    if (item.Key.Equals(plotStyleName))
                    {
                        return item.Value;
                    }
                }
            }
            return plotStyleObjectId;
        }


        #endregion


        #region Helper Methods

        /// <summary>
        /// Inverse of GetTransparency for percentages from 0 to 100: 50 gives 255 * 50 / 100 = 127
        /// with integer division, 0 gives 255 (opaque), and 100 gives 0. GetTransparency(127)
        /// returns 50 again.
        /// </summary>
        internal static Transparency GetLayerTransparency(int layerTransparency)
        {
            byte transparency = (byte)(255 * (100 - layerTransparency) / 100);

            return new Transparency(transparency);
        }

        //Checks that the drawing being churned over is in a plot style mode or a color mode
        internal static bool GetPStyleMode(string drawingSelected)
        {
            // The initial true is never returned, because a failed read rethrows and a successful
            // read overwrites it.
            bool result = true;

            // Same read pattern as above: an empty database without a document, but read failures
            // are passed on to the caller.
            Autodesk.AutoCAD.DatabaseServices.Database thisDB = new Autodesk.AutoCAD.DatabaseServices.Database(false, true);

            using (thisDB)
            {
                try
                {
                    thisDB.ReadDwgFile(drawingSelected, FileShare.ReadWrite, false, "");
                }
                catch (Exception)
                {
                    throw;
                }

                using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = thisDB.TransactionManager.StartTransaction())
                {
                    // The mode is read from the side database once ReadDwgFile has succeeded.
                    result = thisDB.PlotStyleMode;

                    trans.Abort(); //Abort the transaction - we are just looking at these records.
                }

            }

            return result;
        }

        //Checks that the drawing being churned over is in a plot style mode or a color mode
        internal static bool GetPStyleMode()
        {
            // Reads the flag straight from the active database, with no transaction.
            Autodesk.AutoCAD.DatabaseServices.Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;


            return thisDB.PlotStyleMode;
        }
        #endregion
    }
}
