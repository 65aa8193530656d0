/*
 * Reads layer, linetype, lineweight, plot style and Civil object-layer data from the active
 * AutoCAD/Civil 3D drawing or from a drawing file loaded into a side database, and adds layers,
 * linetypes and plot style names to a drawing. Methods that take a drawing path compare it with
 * Common.Current_Drawing to choose between the active document and reading the file with
 * ReadDwgFile. Overloads that take a Transaction and Database work inside the caller's
 * transaction, so anything they add is kept only when that caller commits. When a linetype is
 * missing, it is loaded from the first matching file listed by
 * UpdateDrawingLayersForm.GetDrawingSettings. Lineweights and transparency are converted between
 * AutoCAD's enum and alpha forms and the text or percentage values used elsewhere.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.GraphicsInterface;
using AcadDocFont = Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>
    /// Holds only internal static helpers and no state of its own, so every call reads the active
    /// document or the file it is given at that moment.
    /// </summary>
    class DrawingDetails
    {
        #region DrawingSettings
        /// <summary>
        /// Returns one display name for each SettingsObjectLayerType value, in enum order, taken
        /// from the Civil drawing settings of either the active drawing or the given file.
        /// </summary>
        internal static List<string> GetObjectLayerTypes(string drawingPath)
        {
            List<string> lstObjLayerTypes = new List<string>();
            CivilDocument doc = CivilApplication.ActiveDocument;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            // Only an exact, case-sensitive match with Common.Current_Drawing selects the active
            // drawing; any other value is treated as a path to a drawing file.
            if (drawingPath.Equals(Common.Current_Drawing))
            {
                // The transaction is never committed, so disposing it ends it without changes;
                // nothing here writes to the drawing.
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    foreach (SettingsObjectLayerType type in Enum.GetValues(typeof(SettingsObjectLayerType)))
                    {
                        // The name comes from the setting's own ObjectType rather than from the
                        // loop variable.
                        SettingsObjectLayer sObjLayer = doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(type);
                        lstObjLayerTypes.Add(AddSpaceBeforeUpperCaseLetters(Enum.GetName(typeof(SettingsObjectLayerType), sObjLayer.ObjectType)));
                    }
                }
            }
            else
            {
                // The side database is built empty with no document attached, and the using block
                // disposes it once the names have been collected.
                using (Database externalDb = new Database(false, true))
                {
                    try
                    {
                        // FileShare.ReadWrite lets the file be read while another process has it
                        // open. If reading throws, the exception is caught and the steps below run
                        // against the database as it stands.
                        externalDb.ReadDwgFile(drawingPath, FileShare.ReadWrite, false, "");
                    }
                    catch (Exception)
                    {
                    }
                    List<string> Lst_layers = new List<string>();


                    using (Transaction tr = externalDb.TransactionManager.StartTransaction())
                    {
                        // Binding a CivilDocument to the side database makes the settings below
                        // come from that file, not from the active drawing.
                        doc = CivilDocument.GetCivilDocument(externalDb);
                        foreach (SettingsObjectLayerType type in Enum.GetValues(typeof(SettingsObjectLayerType)))
                        {
                            SettingsObjectLayer sObjLayer = doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(type);
                            lstObjLayerTypes.Add(AddSpaceBeforeUpperCaseLetters(Enum.GetName(typeof(SettingsObjectLayerType), sObjLayer.ObjectType)));
                        }
                    }
                }
            }

            return lstObjLayerTypes;
        }

        /// <summary>
        /// Inserts a space before every upper-case letter except the first character, so "AbcDefGh"
        /// becomes "Abc Def Gh". Each capital in a run gets its own space, so "ABc" becomes "A Bc".
        /// An empty string returns an empty string.
        /// </summary>
        internal static string AddSpaceBeforeUpperCaseLetters(string str)
        {
            return new string(str.SelectMany((c, i) => i > 0 && char.IsUpper(c) ? new[] { ' ', c } : new[] { c }).ToArray());
        }
        #endregion DrawingSettings

        #region DrawingLayer
        /// <summary>
        /// Lists layer names from the active drawing or from the given file, leaving out
        /// xref-dependent layers, whose names hold the "xref|layer" separator.
        /// </summary>
        internal static List<string> GetLayers(string drawingPath)
        {
            List<string> Lst_layers = new List<string>();

            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            if (drawingPath.Equals(Common.Current_Drawing))
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    LayerTable LayerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                    foreach (ObjectId LayerId in LayerTable)
                    {
                        //Open the layer table record
                        LayerTableRecord layerTableRecord = tr.GetObject(LayerId, OpenMode.ForRead) as LayerTableRecord;
                        // Any name containing "|" belongs to an attached xref and is skipped.
                        if (!layerTableRecord.Name.Contains("|")) //#Ax-115064
                        { Lst_layers.Add(layerTableRecord.Name); }
                    }
                }
            }
            else
            {
                using (Database externalDb = new Database(false, true))
                {
                    try
                    {
                        externalDb.ReadDwgFile(drawingPath, FileShare.ReadWrite, false, "");
                    }
                    catch (Exception)
                    {
                    }
                    using (Transaction tr = externalDb.TransactionManager.StartTransaction())
                    {
                        LayerTable LayerTable = tr.GetObject(externalDb.LayerTableId, OpenMode.ForRead) as LayerTable;
                        foreach (ObjectId LayerId in LayerTable)
                        {
                            //Open the layer table record
                            LayerTableRecord layerTableRecord = tr.GetObject(LayerId, OpenMode.ForRead) as LayerTableRecord;
                            if (!layerTableRecord.Name.Contains("|")) //#Ax-115064
                            { Lst_layers.Add(layerTableRecord.Name); }
                        }
                    }
                }
            }
            return Lst_layers;
        }

        //get layers from current drawing, without xref layers
        internal static List<string> GetLayerNames()
        {
            // Gives the same result as GetLayers(Common.Current_Drawing), but always reads the
            // active drawing.
            List<string> Lst_layers = new List<string>();

            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable LayerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                foreach (ObjectId LayerId in LayerTable)
                {
                    //Open the layer table record
                    LayerTableRecord layerTableRecord = tr.GetObject(LayerId, OpenMode.ForRead) as LayerTableRecord;
                    if (!layerTableRecord.Name.Contains("|"))
                    { Lst_layers.Add(layerTableRecord.Name); }
                }
            }
            return Lst_layers;
        }

        //get layers from current drawing
        internal static List<string> GetLayers()
        {
            // Unlike GetLayerNames, this keeps xref-dependent layers, so every record in the layer
            // table is listed.
            List<string> Lst_layers = new List<string>();

            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable LayerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                foreach (ObjectId LayerId in LayerTable)
                {
                    //Open the layer table record
                    LayerTableRecord layerTableRecord = tr.GetObject(LayerId, OpenMode.ForRead) as LayerTableRecord;
                    Lst_layers.Add(layerTableRecord.Name);
                }
            }
            return Lst_layers;
        }

        /// <summary>
        /// Returns the layer records themselves, opened for read, with xref-dependent layers left
        /// out.
        /// </summary>
        internal static List<LayerTableRecord> GetLayerRecords()
        {
            List<LayerTableRecord> Lst_layers = new List<LayerTableRecord>();

            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable LayerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

                foreach (ObjectId LayerId in LayerTable)
                {
                    //Open the layer table record
                    LayerTableRecord layerTableRecord = tr.GetObject(LayerId, OpenMode.ForRead) as LayerTableRecord;
                    if (!layerTableRecord.Name.Contains("|")) //#Ax-115064
                    { Lst_layers.Add(layerTableRecord); }
                }
                // Only reads were made, so aborting discards nothing. The records are handed back
                // after the transaction has ended.
                tr.Abort();
            }
            return Lst_layers;
        }

        /// <summary>
        /// Returns every layer record, xref-dependent ones included, unlike GetLayerRecords.
        /// </summary>
        internal static List<LayerTableRecord> GetLayerRecordsToExport()
        {
            List<LayerTableRecord> Lst_layers = new List<LayerTableRecord>();

            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable LayerTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

                foreach (ObjectId LayerId in LayerTable)
                {
                    //Open the layer table record
                    LayerTableRecord layerTableRecord = tr.GetObject(LayerId, OpenMode.ForRead) as LayerTableRecord;
                    Lst_layers.Add(layerTableRecord);
                }
                tr.Abort();
            }

            return Lst_layers;
        }
        #endregion DrawingLayer

        #region LineTypes
        /// <summary>
        /// Resolves a linetype id in the active drawing to its name. The id must refer to a
        /// LinetypeTableRecord, or the cast yields null and reading Name throws.
        /// </summary>
        internal static string GetLineTypeName(ObjectId LTypeId)
        {
            string szLinetypeName = null;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                szLinetypeName = ((tr.GetObject(LTypeId, OpenMode.ForRead) as LinetypeTableRecord).Name);
                tr.Abort();
            }
            return szLinetypeName;
        }

        /// <summary>
        /// Works inside the caller's transaction, so no transaction is started or ended here.
        /// </summary>
        internal static string GetLineTypeName(Transaction tr, Database TopdDwg, ObjectId LTypeId)
        {
            string szLinetypeName = ((tr.GetObject(LTypeId, OpenMode.ForRead) as LinetypeTableRecord).Name);
            return szLinetypeName;
        }


        /// <summary>
        /// Scans the active drawing's linetype table for a case-insensitive name match and returns
        /// ObjectId.Null when nothing matches.
        /// </summary>
        internal static ObjectId GetLineTypeObjectId(string szLinetypeName)
        {
            ObjectId LTypeId = ObjectId.Null;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LinetypeTable LinetypeTable = tr.GetObject(db.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

                foreach (ObjectId LTypeId1 in LinetypeTable)
                {
                    if ((tr.GetObject(LTypeId1, OpenMode.ForRead) as LinetypeTableRecord).Name.Equals(szLinetypeName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Returning from inside the using block disposes the uncommitted
                        // transaction, which ends it without changes.
                        return LTypeId1;
                    }
                }
            }
            return LTypeId;
        }

        /// <summary>
        /// Looks the linetype up in the caller's database. If the table lacks it, the method tries
        /// to load it from the drawing settings files and then searches again. ObjectId.Null means
        /// it is still missing.
        /// </summary>
        internal static ObjectId GetLineTypeObjectId(Transaction tr, Database db, string szLinetypeName)
        {
            ObjectId LTypeId = ObjectId.Null;

            LinetypeTable LinetypeTable = tr.GetObject(db.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

            bool found_ltype = LinetypeTable.Has(szLinetypeName);
            if (found_ltype)
            {
                foreach (ObjectId LTypeId1 in LinetypeTable)
                {
                    if ((tr.GetObject(LTypeId1, OpenMode.ForRead) as LinetypeTableRecord).Name.Equals(szLinetypeName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        found_ltype = true;
                        return LTypeId1;
                    }
                }
            }
            else
            { //Linetype in acad will not have .lin file attached, search drawingsettings for .lin
                // LoadLinetype commits a transaction started on the same transaction manager while
                // tr is still open, so it is nested in tr. The loaded record then shows up when
                // this table is enumerated again, but it stays in the drawing only if the caller
                // commits tr.
                if (!found_ltype && LoadLinetypeIfNotLoaded(db, szLinetypeName))
                {
                    foreach (ObjectId LTypeId1 in LinetypeTable)
                    {
                        if ((tr.GetObject(LTypeId1, OpenMode.ForRead) as LinetypeTableRecord).Name.Equals(szLinetypeName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            found_ltype = true;
                            return LTypeId1;
                        }
                    }
                }
            }
            return LTypeId;
        }

        // Load liytype into database
        private static bool LoadLinetypeIfNotLoaded(Database db, string szLinetypeName)
        {
            // Walks each existing file from the drawing settings list and reads every line. In the
            // .lin format a line beginning with "*" is a linetype header such as
            // "*NAME,description". The first header whose name matches decides the result, and
            // later files are not tried.
            bool foundLine = false;

            foreach (string drawingSettingsFilePath in UpdateDrawingLayersForm.GetDrawingSettings())
            {
                if (File.Exists(drawingSettingsFilePath))
                {
                    // Get the linetype from the Drawing Settings file
                    string linetype = string.Empty;
                    string linetypeName = string.Empty;
                    foreach (string line in File.ReadAllLines(drawingSettingsFilePath))
                    {
                        if (line.StartsWith("*"))
                        {
                            linetype = line;
                            // The header always starts with "*", so a comma can never sit at index
                            // 0. A header with no comma uses the whole line as the name.
                            if (line.IndexOf(",") > 0)
                            {
                                // For "*DASHED,Dashed line", this takes "*DASHED", and the next
                                // step trims it to "DASHED".
                                linetypeName = linetype.Substring(0, line.IndexOf(","));
                            }
                            else
                            {
                                linetypeName = linetype;
                            }
                            linetypeName = linetypeName.TrimStart('*');

                            // This comparison is case-sensitive, unlike the case-insensitive
                            // searches in GetLineTypeObjectId.
                            if (linetypeName == szLinetypeName)
                            {
                                foundLine = LoadLinetype(db, drawingSettingsFilePath, szLinetypeName);
                                // The result of the first matching header is returned even when
                                // loading fails, so no other file gets a chance.
                                return foundLine;
                            }
                        }
                    }
                }
            }
            return foundLine;
        }

        /// <summary>
        /// Loads one named linetype from the given file into db. Returns true only when the table
        /// lacked the name and LoadLineTypeFile ran without throwing. It returns false when the
        /// linetype is already present or when any exception is caught.
        /// </summary>
        private static bool LoadLinetype(Database db, string drawingSettingsFilePath, string szLinetypeName)
        {
            bool foundLine = false;
            try
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    LinetypeTable LinetypeTable = tr.GetObject(db.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;
                    if (!LinetypeTable.Has(szLinetypeName))
                    {
                        // LoadLineTypeFile pulls just the named definition from the file into the
                        // database's linetype table.
                        db.LoadLineTypeFile(szLinetypeName, drawingSettingsFilePath);
                        foundLine = true;
                    }
                    tr.Commit();
                }
            }
            catch (Exception) { }
            return foundLine;
        }

        /// <summary>
        /// Returns true when the active drawing's linetype table has an entry with this name, and
        /// false otherwise.
        /// </summary>
        internal static bool GetAvailableLinetypeNames(string linetypeName)
        {
            bool foundLType = true;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LinetypeTable LinetypeTable = tr.GetObject(db.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

                if (!(LinetypeTable.Has(linetypeName)))
                {
                    foundLType = false;
                }
                tr.Abort();
            }
            return foundLType;
        }

        /// <summary>
        /// Same check as the overload above, but made against a drawing file read into a side
        /// database that is disposed before returning.
        /// </summary>
        internal static bool GetAvailableLinetypeNames(string linetypeName, string dwgFilePath)
        {
            bool foundLType = true;
            // The database is created with no default content and no document, and the using block
            // below disposes it.
            Database db = new Database(false, true);
            List<LayerTableRecord> Lst_layers = new List<LayerTableRecord>();
            using (db)
            {
                try
                {
                    // If reading throws, the exception is caught and the check runs against the
                    // database as it stands.
                    db.ReadDwgFile(dwgFilePath, FileShare.ReadWrite, false, "");
                }
                catch (Exception)
                {
                }
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    LinetypeTable LinetypeTable = tr.GetObject(db.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

                    // The result starts as true and turns false only when the table lacks the
                    // name.
                    if (!LinetypeTable.Has(linetypeName))
                    {
                        foundLType = false;
                    }
                    tr.Abort();
                }
            }
            return foundLType;
        }

        //external dwg
        internal static List<string> GetLineTypeNames(string dwgFilePath)
        {
            // Lists linetype names from a drawing file, dropping xref-dependent ones. ByBlock and
            // ByLayer are kept here, unlike in the two overloads that follow.
            Database db = new Database(false, true);
            List<string> Lst_linetypes = new List<string>();
            using (db)
            {
                try
                {
                    // A caught read failure leaves the method to scan the side database as it
                    // stands.
                    db.ReadDwgFile(dwgFilePath, FileShare.ReadWrite, false, "");
                }
                catch (Exception)
                {
                }
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    LinetypeTable LinetypeTable = tr.GetObject(db.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;
                    foreach (ObjectId LTypeId in LinetypeTable)
                    {
                        LinetypeTableRecord LTableRecord = tr.GetObject(LTypeId, OpenMode.ForRead) as LinetypeTableRecord;
                        if (!LTableRecord.Name.Contains("|")) //#Ax-115064
                        { Lst_linetypes.Add(LTableRecord.Name); }
                    }
                    tr.Abort();
                }
            }
            return Lst_linetypes;
        }

        //current drawing
        internal static List<string> GetLineTypeNames()
        {
            // Lists the active drawing's linetypes that can be chosen for a layer. Xref-dependent
            // names and the exact names "ByBlock" and "ByLayer" are left out, while every other
            // entry is kept.
            List<string> Lst_linetypes = new List<string>();

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            // The transaction comes from the document's transaction manager rather than the
            // database's, and it is aborted because nothing is written.
            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                LinetypeTable LinetypeTable = tr.GetObject(db.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

                foreach (ObjectId LTypeId in LinetypeTable)
                {
                    LinetypeTableRecord LTableRecord = tr.GetObject(LTypeId, OpenMode.ForRead) as LinetypeTableRecord;
                    if (!LTableRecord.Name.Contains("|") && LTableRecord.Name != "ByBlock" && LTableRecord.Name != "ByLayer") //#Ax-115064
                    { Lst_linetypes.Add(LTableRecord.Name); }
                }
                tr.Abort();
            }
            return Lst_linetypes;
        }

        /// <summary>
        /// Applies the same filter as the overload above to any database the caller has open,
        /// inside the caller's transaction.
        /// </summary>
        internal static List<string> GetLineTypeNames(Transaction tr, Database db)
        {
            List<string> Lst_linetypes = new List<string>();

            foreach (ObjectId LTypeId in tr.GetObject(db.LinetypeTableId, OpenMode.ForRead) as LinetypeTable)
            {
                LinetypeTableRecord LTableRecord = tr.GetObject(LTypeId, OpenMode.ForRead) as LinetypeTableRecord;
                if (!LTableRecord.Name.Contains("|") && LTableRecord.Name != "ByBlock" && LTableRecord.Name != "ByLayer") //#Ax-115064
                { Lst_linetypes.Add(LTableRecord.Name); }
            }

            return Lst_linetypes;
        }
        #endregion LineTypes

        #region LineWeights
        /// <summary>
        /// Turns a lineweight label back into a LineWeight. The three exact, case-sensitive names
        /// "Default", "ByBlock" and "ByLayer" map straight to enum values. Any other text is read
        /// as inches if it contains "in", and as millimetres otherwise.
        /// </summary>
        internal static LineWeight GetLineWeight(string szLineWeight)
        {
            LineWeight LWeight;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            int lw_value = 0;
            // These labels match the ones GetLWeight produces, so the two methods round-trip.
            if (szLineWeight.Equals("Default")) { return LineWeight.ByLineWeightDefault; }
            if (szLineWeight.Equals("ByBlock")) { return LineWeight.ByBlock; }
            if (szLineWeight.Equals("ByLayer")) { return LineWeight.ByLayer; }
            if (szLineWeight.Contains("in"))
            {
                string lw = szLineWeight.Replace("in", "");
                double LW_double = 0;
                // An inch value is converted to hundredths of a millimetre, so "0.01in" becomes 25;
                // text that fails to parse leaves lw_value at 0 and the nearest weight to 0 is returned.
                if (Double.TryParse(lw, out LW_double)) { lw_value = (int)(LW_double * 25.4 * 100); }
            }
            else
            {
                string lw = szLineWeight.Replace("mm", "");
                double LW_double = 0;
                // Millimetre input is turned into hundredths of a millimetre by multiplying by
                // 100, so "0.25mm" becomes 25 before the nearest standard weight is picked.
                if (Double.TryParse(lw, out LW_double)) { lw_value = (int)(LW_double * 100); }
            }

            // GetNearestLineWeight takes hundredths of a millimetre and returns the closest
            // standard LineWeight. For example, "0.010in" gives 25.4, truncated to 25, which maps
            // to the 0.25 mm weight.
            LWeight = db.GetNearestLineWeight(lw_value);
            return LWeight;
        }

        /// <summary>
        /// Builds one label per LineWeight enum value, in enum order, by passing each value through
        /// GetLWeight.
        /// </summary>
        internal static List<string> GetLineWeightList()
        {
            List<string> lstLWeights = new List<string>();
            foreach (LineWeight lWeight in Enum.GetValues(typeof(LineWeight)))
            {
                lstLWeights.Add(GetLWeight(lWeight));
            }
            return lstLWeights;
        }

        /// <summary>
        /// Formats a LineWeight as a label. The special values become "Default", "ByBlock" or
        /// "ByLayer". Other values are hundredths of a millimetre shown in inches when LWUNITS is
        /// 1, and in millimetres otherwise. For example, 25 becomes "0.25mm", or 25/100/25.4 =
        /// 0.00984, shown as "0.010in".
        /// </summary>
        internal static string GetLWeight(LineWeight lWeight1)
        {
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            string szLWeight = Enum.GetName(typeof(LineWeight), lWeight1);

            if (szLWeight.Equals("ByLineWeightDefault")) { return "Default"; }
            if (szLWeight.Equals("ByBlock")) { return "ByBlock"; }
            if (szLWeight.Equals("ByLayer")) { return "ByLayer"; }

            int lweigh = (int)lWeight1;
            // LWUNITS is read from the application at call time, so the same weight can give
            // different labels if the user changes the setting between calls.
            if (Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("LWUNITS")) == 1)
            { return ((lweigh / 100.0) / 25.4).ToString("0.000") + "in"; }
            else
            { return (lweigh / 100.0).ToString("0.00") + "mm"; }
        }
        #endregion LineWeights

        #region Export Layer Methods
        #region AddLayer
        /// <summary>
        /// Adds a layer with default properties to the active drawing when the name is not yet
        /// taken. Returns the new layer's id, or ObjectId.Null when a layer with that name already
        /// existed, so callers cannot use the result to find an existing layer.
        /// </summary>
        internal static ObjectId AddLayer(string layerName)
        {
            ObjectId layerId = ObjectId.Null;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            CivilDocument doc = CivilApplication.ActiveDocument;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable lyrTable = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                if (!lyrTable.Has(layerName))
                {
                    using (LayerTableRecord lyr = new LayerTableRecord())
                    {
                        lyr.Name = layerName;
                        // The table is opened for write only when a record has to be added.
                        lyrTable.UpgradeOpen();
                        layerId = lyrTable.Add(lyr);
                        // Registering the new record with the transaction makes the commit below
                        // keep it in the database.
                        tr.AddNewlyCreatedDBObject(lyr, true);
                    }
                }
                tr.Commit();
            }
            return layerId;
        }
        #endregion AddLayer

        #region GetCurrentLayerName
        /// <summary>
        /// Reads the name of the current layer, the one held in the database's Clayer setting.
        /// </summary>
        internal static string GetCurrentLayerName()
        {
            string szCurrentLayerName = null;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                ObjectId currentLayerId = db.Clayer;
                szCurrentLayerName = (tr.GetObject(currentLayerId, OpenMode.ForRead) as LayerTableRecord).Name;
                tr.Abort();
            }
            return szCurrentLayerName;
        }

        /// <summary>
        /// Opens the current layer record and returns its ObjectId, which is the same id held in
        /// db.Clayer.
        /// </summary>
        internal static ObjectId GetCurrentLayerId()
        {
            ObjectId currentLayerId = ObjectId.Null;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                ObjectId id = db.Clayer;
                currentLayerId = (tr.GetObject(id, OpenMode.ForRead) as LayerTableRecord).ObjectId;
                tr.Abort();
            }
            return currentLayerId;
        }
        #endregion GetCurrentLayerName

        #region SetTransparency
        /// <summary>
        /// Turns a Transparency into a percentage from 0 (opaque) to 100. ByLayer and any non-alpha
        /// value give 0. An alpha value gives 100 minus round(alpha × 100 / 255), so alpha 255
        /// gives 0 and alpha 127 gives 100 − round(49.8) = 50.
        /// </summary>
        internal static int GetLayerTransparency(Transparency layerTransparency)
        {
            if (layerTransparency.IsByLayer)
            {
                return 0;
            }
            else if (layerTransparency.IsByAlpha)
            {
                double transparency = layerTransparency.Alpha * 100 / 255.0;
                return 100 - (int)Math.Round(transparency);
            }
            return 0;
        }
        #endregion SetTransparency

        #region SetPlotStyle
        /// <summary>
        /// Finds a named plot style in the drawing's plot style name dictionary by case-sensitive
        /// key. If it is absent, the method adds a placeholder entry under that name and returns
        /// the new entry's id.
        /// </summary>
        internal static ObjectId GetOrCreatePlotStyleName(Transaction tr, Database db, string psName)
        {
            ObjectId plotStyleNameId = ObjectId.Null;
            bool plotStlyeFound = false;
            DBDictionary pspsDict = tr.GetObject(db.PlotStyleNameDictionaryId, OpenMode.ForRead) as DBDictionary;
            foreach (DBDictionaryEntry plotStyleName in pspsDict)
            {
                if (plotStyleName.Key.Equals(psName))
                {
                    plotStyleNameId = plotStyleName.Value;
                    plotStlyeFound = true;
                    break;
                }
            }
            //add plotstyle name if it does not exist in the drawing
            if (!plotStlyeFound)
            {
                DictionaryWithDefaultDictionary psnDict = null;
                ObjectId psnDictId = pspsDict.ObjectId;
                // This transaction is nested inside the caller's open tr on the same manager. Its
                // commit makes the new entry visible to tr, but the entry stays in the drawing
                // only when the caller commits tr.
                using (Transaction tr1 = db.TransactionManager.StartTransaction())
                {
                    string psName1 = psName;

                    // The plot style name dictionary is a DictionaryWithDefaultDictionary, and it
                    // must be opened as one to call SetAt on it.
                    psnDict = (DictionaryWithDefaultDictionary)tr1.GetObject(psnDictId, OpenMode.ForRead);
                    if (!psnDict.Contains(psName1))
                    {
                        psnDict.UpgradeOpen();
                        // A named plot style is stored as a PlaceHolder object under its name in
                        // this dictionary.
                        PlaceHolder newPlaceholder = new PlaceHolder();
                        psnDict.SetAt(psName1, newPlaceholder);
                        tr1.AddNewlyCreatedDBObject(newPlaceholder, true);
                    }
                    // The dictionary opened in the outer transaction is enumerated again so the id
                    // of the entry just added can be read.
                    foreach (DBDictionaryEntry plotStyleName in pspsDict)
                    {
                        if (plotStyleName.Key.Equals(psName))
                        {
                            plotStyleNameId = plotStyleName.Value;
                            break;
                        }
                    }
                    tr1.Commit();
                }
            }
            return plotStyleNameId;
        }
        /// <summary>
        /// Read-only lookup of a plot style name in the active drawing, using the same
        /// case-sensitive key match. Returns ObjectId.Null when the name is absent.
        /// </summary>
        internal static ObjectId GetPlotStyleByName(string psName)
        {
            ObjectId plotStyleNameId = ObjectId.Null;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                DBDictionary pspsDict = tr.GetObject(db.PlotStyleNameDictionaryId, OpenMode.ForRead) as DBDictionary;

                foreach (DBDictionaryEntry plotStyleName in pspsDict)
                {
                    if (plotStyleName.Key.Equals(psName))
                    {
                        return plotStyleName.Value;
                    }
                }
            }
            return plotStyleNameId;
        }
        #endregion SetPlotStyle

        #region CalcTransaparencyByteVaue
        /// <summary>
        /// Does the reverse of GetLayerTransparency and expects a percentage from 0 to 100. Integer
        /// arithmetic truncates, so 50 gives 255 × 50 / 100 = 127, 0 gives 255 (opaque), and 100
        /// gives 0.
        /// </summary>
        internal static Transparency CalcTransaparencyByteVaue(int transVal)
        {
            byte alpha = (byte)(255 * (100 - transVal) / 100);
            Transparency layerTransparency = new Transparency(alpha);
            return layerTransparency;
        }
        #endregion CalcTransaparencyByteVaue

        #endregion Export Layers Methods

        #region Import Layer Methods
        #region GetColorDependentPlotStyleState
        /// <summary>
        /// Reads a drawing file into a side database and reports whether it uses color-dependent
        /// plot styles.
        /// </summary>
        internal static bool GetColorDependentPlotStyleState(string drawingPath)
        {
            bool PlotStyleState = true;
            Database db = new Database(false, true);
            using (db)
            {
                try
                {
                    db.ReadDwgFile(drawingPath, FileShare.ReadWrite, false, "");
                }
                catch (Exception)
                {
                    throw;
                }
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // PlotStyleMode is true when the drawing uses color-dependent plot styles. A
                    // read failure is passed on to the caller.
                    PlotStyleState = db.PlotStyleMode;
                    tr.Abort();
                }
            }
            return PlotStyleState;
        }

        /// <summary>
        /// Same check as the overload above, made against the active drawing without starting a
        /// transaction.
        /// </summary>
        internal static bool GetColorDependentPlotStyleState()
        {
            Database imp_db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            return imp_db.PlotStyleMode;
        }
        #endregion GetColorDependentPlotStyleState
        #endregion  Import Layer Methods
    }
}
