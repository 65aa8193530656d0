/*
 * Builds or updates a Civil 3D point description key set in the active drawing from DataTable
 * rows. CreateNewDescriptionKeySet makes sure the named set exists, then turns each row into a
 * CustomizedPointDescriptionKey, finding or creating point styles, label styles and layers on the
 * way. It writes those values onto keys matched by code. All key edits share one transaction
 * opened by CreateNewDescriptionKeySet, while style and layer creation and each deletion start
 * their own transactions. New rows are applied first, then changed rows, and only then are deleted
 * codes removed, so a code listed both as new and as deleted ends up removed.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    class DescriptionKeySetFunctions
    {
        /// <summary>
        /// Looks the name up in the active document's key-set collection and returns true only when
        /// a set with that name is already there.
        /// </summary>
        internal static bool DescriptionKeySetExists(string descriptionKeySetName)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            PointDescriptionKeySetCollection pointDescriptionKeySets = PointDescriptionKeySetCollection.GetPointDescriptionKeySets(doc.Database);
            if (pointDescriptionKeySets.Contains(descriptionKeySetName))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or adds the set by name, then opens it for write through ObjectId.GetObject, which
        /// works inside this transaction as the top one. The commit keeps a newly added set.
        /// </summary>
        private static PointDescriptionKeySet CreateDescriptionKeySet(string descriptionKeySetName)
        {
            PointDescriptionKeySet pointDescriptionKeySet = null;
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                pointDescriptionKeySet = CreateOrRetrieveDescriptionKeySet(descriptionKeySetName).GetObject(OpenMode.ForWrite) as PointDescriptionKeySet;
                tr.Commit();
            }
            return pointDescriptionKeySet;
        }

        /// <summary>
        /// Returns the id of the named set in the active drawing, adding an empty set when the name
        /// is absent, so a second call returns the same id.
        /// </summary>
        private static ObjectId CreateOrRetrieveDescriptionKeySet(string descriptionKeySetName)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            PointDescriptionKeySetCollection pointDescriptionKeySets = PointDescriptionKeySetCollection.GetPointDescriptionKeySets(doc.Database);
            if (pointDescriptionKeySets.Contains(descriptionKeySetName))
            {
                return pointDescriptionKeySets[descriptionKeySetName];
            }
            else
                return pointDescriptionKeySets.Add(descriptionKeySetName);
        }

        internal static void CreateNewDescriptionKeySet(string descriptionKeySetName, bool includePointStyles, DataTable newDescriptionKeys, DataTable changedDescriptionKeys = null, DataTable deletedDescriptionKeys = null, DataTable unchangedDescriptionKeys = null)
        {
            // Creating the set first and then fetching it by name gives a valid id below whether
            // the set was new or already present.
            CreateDescriptionKeySet(descriptionKeySetName);
            ObjectId pointDescriptionKeySetId = CreateOrRetrieveDescriptionKeySet(descriptionKeySetName);

            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                PointDescriptionKeySet keySet = tr.GetObject(pointDescriptionKeySetId, OpenMode.ForWrite) as PointDescriptionKeySet;
                // Rows are converted before any key is written, and the conversion can already
                // create styles and layers in the drawing.
                List<CustomizedPointDescriptionKey> pointDescriptionKeys = ConverDataTableRowsToPointDescriptionKeys(newDescriptionKeys, includePointStyles);
                foreach (CustomizedPointDescriptionKey key in pointDescriptionKeys)
                {
                    AddNewOrModifyDescriptionKey(tr, keySet, key);
                }
                // Changed rows go through the same add-or-modify path as new rows, so a changed
                // code that is missing from the set is added.
                if (changedDescriptionKeys != null)
                {
                    pointDescriptionKeys = ConverDataTableRowsToPointDescriptionKeys(changedDescriptionKeys, includePointStyles);
                    foreach (CustomizedPointDescriptionKey key in pointDescriptionKeys)
                    {

                        AddNewOrModifyDescriptionKey(tr, keySet, key);
                    }
                }
                if (deletedDescriptionKeys != null)
                {
                    // Only column 0 (the code) of each deleted row is used.
                    foreach (DataRow row in deletedDescriptionKeys.Rows)
                    {
                        DeleteDescriptionKey(keySet, row[0].ToString());
                    }
                }
                // This single commit keeps every addition, edit and removal made by this call. An
                // exception before this point leaves them uncommitted, because disposing the
                // transaction in the using block aborts it.
                tr.Commit();
            }
        }

        /// <summary>
        /// Maps each row to a key by fixed column position: 0 code, 1 point style, 2 marker block,
        /// 3 label style, 4 format, 5 layer, 6 scale parameter, 7 fixed scale, 8 to 11 the flags
        /// for fixed scale, drawing scale, XY and Z, 12 to 15 the marker rotation parameter, its
        /// flag, the fixed value and its flag, 16 to 19 the same four for label rotation, and 20
        /// the rotation direction. A table with fewer than 21 columns throws on the first missing
        /// index.
        /// </summary>
        private static List<CustomizedPointDescriptionKey> ConverDataTableRowsToPointDescriptionKeys(DataTable pointDescriptionKeyDataTable, bool inludePointStyles)
        {
            List<CustomizedPointDescriptionKey> pointDescriptionKeys = new List<CustomizedPointDescriptionKey>();

            List<LayerTableRecord> layers = DrawingDetails.GetAllLayers();

            // The style lists are read once for the whole table, so a style created for one row is
            // missing from them for later rows. Such rows reach CreateNewPointStyle, which returns
            // the existing style by name.
            List<PointStyle> pointStyles = DrawingDetails.GetAllPointStyles();
            List<LabelStyle> pointLabelStyles = DrawingDetails.GetAllPointLabelStyles();
            foreach (DataRow row in pointDescriptionKeyDataTable.Rows)
            {
                CustomizedPointDescriptionKey pointDescriptionKey = new CustomizedPointDescriptionKey
                {
                    Code = row[0].ToString(),
                    Format = row[4].ToString(),
                    StyleId =
                    GetPointStyleId(row[1].ToString(), pointStyles),

                };

                // Point style rules: the text "Null" in any case, or an empty cell, gives no
                // style. A name that the case-sensitive lookup cannot find gets a new style only
                // when inludePointStyles is set, and otherwise stays ObjectId.Null. A found style
                // only has its marker block synced, and only when inludePointStyles is set.
                if (row[1].ToString().Equals("Null", System.StringComparison.InvariantCultureIgnoreCase) || string.IsNullOrEmpty(row[1].ToString()))
                {
                    pointDescriptionKey.StyleId = ObjectId.Null;
                }
                else if (pointDescriptionKey.StyleId == ObjectId.Null & inludePointStyles)
                {

                    pointDescriptionKey.StyleId = CreateNewPointStyle(row[1].ToString(), row[2].ToString());
                }
                else if (inludePointStyles)
                {
                    PointStyle pointStyle = DrawingDetails.GetPointStyle(pointDescriptionKey.StyleId);
                    // This comparison is case-sensitive, so a style marked "TREE" with a row
                    // saying "Tree" still goes to the update, and the update accepts it because
                    // its block check ignores case.
                    if (pointStyle != null && !pointStyle.MarkerSymbolName.Equals(row[2].ToString()))
                    {

                        ModifyPointStyleBlockName(pointStyle.ObjectId, row[2].ToString());


                    }
                }

                pointDescriptionKey.LabelStyleId = GetPointLabelStyleId(row[3].ToString(), pointLabelStyles);

                // The label style follows the same null and create rules as the point style, but
                // an existing label style is never changed.
                if (row[3].ToString().Equals("Null", System.StringComparison.InvariantCultureIgnoreCase) || string.IsNullOrEmpty(row[3].ToString()))
                {
                    pointDescriptionKey.LabelStyleId = ObjectId.Null;
                }
                else if (pointDescriptionKey.LabelStyleId == ObjectId.Null & inludePointStyles)
                {
                    pointDescriptionKey.LabelStyleId = CreateNewPointLabelStyle(row[3].ToString());
                }

                // The layer lists are read again for each row rather than once before the loop. A
                // known name maps to its id, an empty cell maps to the current layer, and any
                // other name gets a newly created layer.
                List<string> layerNames = DrawingDetails.GetAllLayerNames();
                layers = DrawingDetails.GetAllLayers();
                if (layerNames.Contains(row[5].ToString()))
                {
                    pointDescriptionKey.LayerId = GetLayerId(row[5].ToString(), layers);

                }
                else if (string.IsNullOrEmpty(row[5].ToString()))
                {
                    pointDescriptionKey.LayerId = DrawingDetails.GetCurrentLayerId();
                }
                else
                {
                    pointDescriptionKey.LayerId = DrawingDetails.CreateNewLayer(row[5].ToString());
                }

                pointDescriptionKey.ScaleParameter = Utils.ReplaceString(row[6].ToString(), "Parameter");

                // A fixed scale that cannot be parsed falls back to 1. For example, "abc" or an
                // empty cell gives 1, while "2.5" gives 2.5. Parsing follows the current culture.
                double scaleFactor = 0;
                if (double.TryParse(row[7].ToString(), out scaleFactor))
                {
                    pointDescriptionKey.FixedScaleFactor = scaleFactor;
                }
                else
                {
                    pointDescriptionKey.FixedScaleFactor = 1;
                }

                pointDescriptionKey.ApplyFixedScaleFactor = Utils.GetCheckedStatus(row[8].ToString());
                pointDescriptionKey.ApplyDrawingScale = Utils.GetCheckedStatus(row[9].ToString());
                pointDescriptionKey.ApplyScaleXY = Utils.GetCheckedStatus(row[10].ToString());
                pointDescriptionKey.ApplyScaleZ = Utils.GetCheckedStatus(row[11].ToString());
                pointDescriptionKey.MarkerRotationParameter = Utils.ReplaceString(row[12].ToString(), "Parameter");
                pointDescriptionKey.ApplyMarkerRotationParameter = Utils.GetCheckedStatus(row[13].ToString());
                // A marker rotation that cannot be parsed is stored as 0.
                double mRotation = 0.0;
                if (double.TryParse(row[14].ToString(), out mRotation))
                {
                    pointDescriptionKey.FixedMarkerRotation = mRotation;
                }
                else
                {
                    pointDescriptionKey.FixedMarkerRotation = 0;
                }
                pointDescriptionKey.ApplyFixedMarkerRotation = Utils.GetCheckedStatus(row[15].ToString());
                pointDescriptionKey.LabelRotationParameter = Utils.ReplaceString(row[16].ToString(), "Parameter");
                pointDescriptionKey.ApplyLabelRotationParameter = Utils.GetCheckedStatus(row[17].ToString());
                // A label rotation that cannot be parsed is stored as 0, just like the marker
                // rotation.
                double lRotation = 0.0;
                if (double.TryParse(row[18].ToString(), out lRotation))
                {
                    pointDescriptionKey.FixedLabelRotation = lRotation;
                }
                else
                {
                    pointDescriptionKey.FixedLabelRotation = 0.0;
                }
                pointDescriptionKey.ApplyFixedLabelRotation = Utils.GetCheckedStatus(row[19].ToString());
                pointDescriptionKey.RotationDirection = Utils.RotationDirection(row[20].ToString());
                pointDescriptionKeys.Add(pointDescriptionKey);
            }
            return pointDescriptionKeys;
        }

        /// <summary>
        /// Points an existing point style's marker at a block and switches the style to symbol
        /// markers. The change is committed only when the name is not empty, is not "Null", and
        /// matches a block in the drawing with case ignored. Otherwise the transaction is aborted
        /// and the style stays as it was.
        /// </summary>
        private static void ModifyPointStyleBlockName(ObjectId objectId, string blockName)
        {
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                List<string> blockNames = DrawingDetails.GetAllBlockNames();
                if (!blockName.Equals("Null", System.StringComparison.InvariantCultureIgnoreCase) && !string.IsNullOrEmpty(blockName) && blockNames.Contains(blockName, StringComparer.InvariantCultureIgnoreCase))
                {

                    PointStyle pointStyle = tr.GetObject(objectId, OpenMode.ForWrite) as PointStyle;
                    if (pointStyle != null)
                    {
                        pointStyle.MarkerType = PointMarkerDisplayType.UseSymbolForMarker;
                        pointStyle.MarkerSymbolName = blockName;
                    }
                    tr.Commit();
                }
                else
                    tr.Abort();
            }
        }

        /// <summary>
        /// Returns the id of the named point label style, adding a new one when the name is
        /// missing. An existing style is returned unchanged.
        /// </summary>
        private static ObjectId CreateNewPointLabelStyle(string pointLabelStyleName)
        {
            ObjectId objectId = ObjectId.Null;
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                if (!CivilApplication.ActiveDocument.Styles.LabelStyles.PointLabelStyles.LabelStyles.Contains(pointLabelStyleName))
                {
                    objectId = CivilApplication.ActiveDocument.Styles.LabelStyles.PointLabelStyles.LabelStyles.Add(pointLabelStyleName);
                }
                else
                {
                    objectId = CivilApplication.ActiveDocument.Styles.LabelStyles.PointLabelStyles.LabelStyles[pointLabelStyleName];
                }
                tr.Commit();
            }
            return objectId;
        }

        /// <summary>
        /// Adds a point style only when the name is not yet in use. An existing style is returned
        /// as it is, even if its marker block differs from blockName.
        /// </summary>
        private static ObjectId CreateNewPointStyle(string pointStyleName, string blockName)
        {
            ObjectId objectId = ObjectId.Null;
            List<string> blockNames = DrawingDetails.GetAllBlockNames();
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                if (!CivilApplication.ActiveDocument.Styles.PointStyles.Contains(pointStyleName))
                {
                    objectId = CivilApplication.ActiveDocument.Styles.PointStyles.Add(pointStyleName);
                    PointStyle pointStyle = tr.GetObject(objectId, OpenMode.ForWrite) as PointStyle;
                    if (pointStyle != null)
                    {
                        // The plan marker and label, the model marker and label, and the profile
                        // and section components are all set to ByLayer linetype and colour index
                        // 256, which is ByLayer. A new style therefore takes its look from the
                        // point's layer.
                        DisplayStyle displayStyle = pointStyle.GetDisplayStylePlan(PointDisplayStyleType.Marker);
                        displayStyle.Linetype = "ByLayer";
                        displayStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
                        displayStyle = pointStyle.GetDisplayStylePlan(PointDisplayStyleType.Label);
                        displayStyle.Linetype = "ByLayer"; displayStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                        displayStyle = pointStyle.GetDisplayStyleModel(PointDisplayStyleType.Marker);
                        displayStyle.Linetype = "ByLayer";
                        displayStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
                        displayStyle = pointStyle.GetDisplayStyleModel(PointDisplayStyleType.Label);
                        displayStyle.Linetype = "ByLayer";
                        displayStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                        displayStyle = pointStyle.GetDisplayStyleProfile();
                        displayStyle.Linetype = "ByLayer";
                        displayStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                        displayStyle = pointStyle.GetDisplayStyleSection();
                        displayStyle.Linetype = "ByLayer";
                        displayStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                        // With no usable block (empty, "Null", or not in the drawing with case
                        // ignored), the marker falls back to a custom X. For example, a missing
                        // block "MH" gives an X marker.
                        if (string.IsNullOrEmpty(blockName) || blockName.Equals("Null", System.StringComparison.CurrentCultureIgnoreCase) || !blockNames.Contains(blockName, StringComparer.InvariantCultureIgnoreCase))
                        {
                            pointStyle.MarkerType = PointMarkerDisplayType.UseCustomMarker;
                            pointStyle.CustomMarkerStyle = CustomMarkerType.CustomMarkerX;
                        }
                        else
                        {
                            pointStyle.MarkerType = PointMarkerDisplayType.UseSymbolForMarker;
                            pointStyle.MarkerSymbolName = blockName;
                        }


                    }
                }
                else
                {
                    objectId = CivilApplication.ActiveDocument.Styles.PointStyles[pointStyleName];
                }
                tr.Commit();
            }
            return objectId;
        }

        /// <summary>
        /// Exact, case-sensitive name match against the preloaded list. No match gives
        /// ObjectId.Null, which the caller turns into either a new style or no style.
        /// </summary>
        private static ObjectId GetPointLabelStyleId(string labelStyleName, List<LabelStyle> pointLabelStyles)
        {
            if (pointLabelStyles.Any(l => l.Name.Equals(labelStyleName)))
            {
                return pointLabelStyles.FirstOrDefault(l => l.Name.Equals(labelStyleName)).ObjectId;
            }
            else
            {
                return ObjectId.Null;
            }
        }

        /// <summary>
        /// The same exact, case-sensitive lookup, applied to point styles.
        /// </summary>
        private static ObjectId GetPointStyleId(string pointStyleName, List<PointStyle> pointStyles)
        {
            if (pointStyles.Any(p => p.Name.Equals(pointStyleName)))
            {
                return pointStyles.FirstOrDefault(l => l.Name.Equals(pointStyleName)).ObjectId;
            }
            else
            {
                return ObjectId.Null;
            }
        }

        /// <summary>
        /// Unlike the style lookups, a missing layer falls back to the current layer's id rather
        /// than to ObjectId.Null.
        /// </summary>
        private static ObjectId GetLayerId(string layerName, List<LayerTableRecord> layers)
        {
            LayerTableRecord layerTableRecord = layers.FirstOrDefault(l => l.Name.Equals(layerName));
            if (layerTableRecord != null)
            {
                return layerTableRecord.ObjectId;
            }
            else
            {
                return DrawingDetails.GetCurrentLayerId();
            }
        }

        /// <summary>
        /// Finds or adds the key for the code in the set, opens it for write in the caller's
        /// transaction and overwrites its settings. An existing key with that code is updated, not
        /// duplicated.
        /// </summary>
        internal static void AddNewOrModifyDescriptionKey(Transaction tr, PointDescriptionKeySet pointDescriptioinKeySet, CustomizedPointDescriptionKey pointDescriptionKey)
        {
            ObjectId keyId = CreateDescriptionKey(pointDescriptioinKeySet, pointDescriptionKey.Code);
            if (tr.GetObject(keyId, OpenMode.ForWrite) is PointDescriptionKey newkey)
                CustomizeDescriptionKey(newkey, pointDescriptionKey);
        }

        /// <summary>
        /// ApplyStyleId, ApplyLabelStyleId, ApplyLayerId and ApplyScaleParameter are set true
        /// whatever the matching flags on key say, while the other Apply flags are copied from key.
        /// A row whose style is "Null" therefore writes ObjectId.Null with ApplyStyleId true.
        /// </summary>
        private static void CustomizeDescriptionKey(PointDescriptionKey newkey, CustomizedPointDescriptionKey key)
        {

            newkey.Code = key.Code;
            newkey.StyleId = key.StyleId;
            newkey.ApplyStyleId = true;
            newkey.LabelStyleId = key.LabelStyleId;
            newkey.ApplyLabelStyleId = true;
            // An empty format keeps the key's current format instead of blanking it.
            if (!string.IsNullOrEmpty(key.Format))
            {
                newkey.Format = key.Format;
            }
            newkey.LayerId = key.LayerId;
            newkey.ApplyLayerId = true;
            newkey.ScaleParameter = key.ScaleParameter;
            newkey.ApplyScaleParameter = true;
            newkey.FixedScaleFactor = key.FixedScaleFactor;
            newkey.ApplyFixedScaleFactor = key.ApplyFixedScaleFactor;
            newkey.ApplyDrawingScale = key.ApplyDrawingScale;
            newkey.ApplyScaleXY = key.ApplyScaleXY;
            newkey.ApplyScaleZ = key.ApplyScaleZ;
            newkey.MarkerRotationParameter = key.MarkerRotationParameter;
            newkey.ApplyMarkerRotationParameter = key.ApplyMarkerRotationParameter;
            newkey.FixedMarkerRotation = key.FixedMarkerRotation;
            newkey.ApplyFixedMarkerRotation = key.ApplyFixedMarkerRotation;
            newkey.LabelRotationParameter = key.LabelRotationParameter;
            newkey.ApplyLabelRotationParameter = key.ApplyLabelRotationParameter;
            newkey.FixedLabelRotation = key.FixedLabelRotation;
            newkey.ApplyFixedLabelRotation = key.ApplyFixedLabelRotation;
            newkey.RotationDirection = key.RotationDirection;
        }

        /// <summary>
        /// Returns the id for the code, using the indexer when Contains reports the code and Add
        /// when it does not. Each branch falls back to the other call if its own call throws, and
        /// an exception from that fallback propagates to the caller.
        /// </summary>
        private static ObjectId CreateDescriptionKey(PointDescriptionKeySet pointDescriptioinKeySet, string code)
        {
            if (pointDescriptioinKeySet.Contains(code))
            {
                try
                {
                    return pointDescriptioinKeySet[code];
                }
                catch
                {
                    return pointDescriptioinKeySet.Add(code);
                }
            }
            else
            {
                try
                {
                    return pointDescriptioinKeySet.Add(code);
                }
                catch
                {
                    return pointDescriptioinKeySet[code];
                }
            }
        }

        /// <summary>
        /// Gets the id through CreateDescriptionKey, which adds the code when it is absent, then
        /// removes the key only if the set holds that id. It runs in its own transaction, which is
        /// nested when called from CreateNewDescriptionKeySet.
        /// </summary>
        internal static void DeleteDescriptionKey(PointDescriptionKeySet pointDescriptioinKeySet, string code)
        {
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                ObjectId keyId = CreateDescriptionKey(pointDescriptioinKeySet, code);
                if (pointDescriptioinKeySet.Contains(keyId))
                {
                    pointDescriptioinKeySet.Remove(keyId);

                }
                tr.Commit();
            }
        }
    }
}
