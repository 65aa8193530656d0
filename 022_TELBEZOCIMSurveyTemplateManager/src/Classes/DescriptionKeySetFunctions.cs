/*
 * Builds or refreshes a Civil 3D point description key set in the active drawing from DataTable
 * rows. ApplyDescriptionKeys gets or creates the named set and converts each row of the main
 * table, then of the optional adjustment table, into a CustomizedPointDescriptionKey through
 * GetPointDescriptionKeyList. It then writes each one into the key found or added for its code,
 * and finally removes every code listed in the no-map table. While converting rows, point and
 * label styles are resolved by name and created when missing only if isItDescriptionKey is true,
 * whereas a missing layer is always created. Every method reads MdiActiveDocument afresh, so all
 * calls in one run must act on the same active document.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;

using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    /// <summary>
    /// Has only static members and keeps no state between calls; each call looks up the drawing
    /// database again.
    /// </summary>
    class DescriptionKeySetFunctions
    {
        #region Constructors
        #endregion

        #region Fields
        #endregion

        #region Properties
        #endregion

        #region Methods
        /// <summary>
        /// Only checks for a set with this exact name in the active drawing and never creates one,
        /// unlike GetOrCreateDescriptionKeySetFunc.
        /// </summary>
        static internal bool HasDescriptionKeySet(String name)
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            PointDescriptionKeySetCollection pntDescKeySetCol = PointDescriptionKeySetCollection.GetPointDescriptionKeySets(acDoc.Database);

            if (pntDescKeySetCol.Contains(name))
                return true;

            return false;
        }
        /// <summary>
        /// Ensures the named set exists by going through GetOrCreateDescriptionKeySetFunc, opening
        /// it for write inside a short transaction that is then committed.
        /// </summary>
        static PointDescriptionKeySet GetDescriptionKey(string name)
        {
            PointDescriptionKeySet pntDescKey = null;

            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // ObjectId.GetObject opens through the top transaction, which here is tr, so the
                // open object is tied to this transaction.
                pntDescKey = GetOrCreateDescriptionKeySetFunc(name).GetObject(OpenMode.ForWrite) as PointDescriptionKeySet;
                tr.Commit();
            }

            return pntDescKey;
        }
        /// <summary>
        /// Returns the id of the set with this name, adding an empty set when none exists; a second
        /// call with the same name finds the set through Contains and returns the same id.
        /// </summary>
        static ObjectId GetOrCreateDescriptionKeySetFunc(String name)
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            PointDescriptionKeySetCollection pntDescKeySetCol = PointDescriptionKeySetCollection.GetPointDescriptionKeySets(acDoc.Database);

            if (pntDescKeySetCol.Contains(name))
            {
                return pntDescKeySetCol[name];
            }
            else
                return pntDescKeySetCol.Add(name);
        }
        /// <summary>
        /// Order matters: main rows are written first, then adjustment rows, so an adjustment row
        /// whose code repeats a main row overwrites that key's settings. No-map codes are removed
        /// last, so they end up absent even if they also appear in either other table.
        /// </summary>
        static internal void ApplyDescriptionKeys(string name, bool isItDescriptionKey, DataTable dtElements, DataTable adjustmentElements = null, DataTable nomapElements = null, DataTable codeItems = null)
        {
            GetDescriptionKey(name);
            // The id is fetched again so the set can be opened for write inside the transaction
            // below.
            ObjectId pntDescriptionKeySetToUpdateId = GetOrCreateDescriptionKeySetFunc(name);

            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                PointDescriptionKeySet pntDescriptionKeySet =
                    tr.GetObject(pntDescriptionKeySetToUpdateId, OpenMode.ForWrite) as PointDescriptionKeySet;

                // Style and layer creation during conversion starts its own transactions while tr
                // is open, so they are nested in tr and their changes are kept only when tr
                // commits.
                List<CustomizedPointDescriptionKey> lstCusPointDescriptionKey = GetPointDescriptionKeyList(dtElements, isItDescriptionKey);

                //Change made to ensure that each code appears only once in the description key set.                
                foreach (CustomizedPointDescriptionKey CD in lstCusPointDescriptionKey)
                {
                    // UpdateDescriptionKey reuses the key already holding this code, so if two
                    // rows share a code the later row's settings win.
                    UpdateDescriptionKey(tr, pntDescriptionKeySet, CD);
                }

                //Change made to ensure that each code appears only once in the description key set.
                if (adjustmentElements != null)
                {
                    lstCusPointDescriptionKey = GetPointDescriptionKeyList(adjustmentElements, isItDescriptionKey);
                    foreach (CustomizedPointDescriptionKey CD in lstCusPointDescriptionKey)
                    {
                        UpdateDescriptionKey(tr, pntDescriptionKeySet, CD);
                    }
                }                

                //Change made to ensure that each Code in the NoMap element set is not available in the set at all.
                if (nomapElements != null)
                {
                    // Column 0 holds the code; each removal runs in its own transaction nested in
                    // tr.
                    foreach (DataRow dr in nomapElements.Rows)
                    {
                        //Now we try to ensure that all the codes NoMap Elements are not to be included in Description Key Set.                                                                        
                        RemoveDescriptionKey(pntDescriptionKeySet, dr[0].ToString());
                    }
                }

                // If anything above throws, tr is disposed without this commit and every change
                // made in this method, nested ones included, is rolled back.
                tr.Commit();
            }
        }
        /// <summary>
        /// Expects at least 21 columns per row, otherwise the indexers throw. Columns are: 0 code,
        /// 1 point style name, 2 marker symbol, 3 label style name, 4 format, 5 layer, 6 scale
        /// parameter, 7 scale factor, 8 to 11 scale flags, 12 to 15 marker rotation parameter,
        /// flag, fixed value and flag, 16 to 19 the same for label rotation, 20 rotation direction.
        /// </summary>
        private static List<CustomizedPointDescriptionKey> GetPointDescriptionKeyList(DataTable dtMaps, bool isItDescriptionKey)
        {
            List<CustomizedPointDescriptionKey> lstPointDescriptionKey = new List<CustomizedPointDescriptionKey>();
            List<Autodesk.AutoCAD.DatabaseServices.LayerTableRecord> layerList = DrawingDetails.GetLayers();
            // Style lists are read once before the loop, so a style created for one row is missing
            // from them for later rows. Those later rows fall back to CreateNewPointStyle or
            // CreateNewLabelStyle, which finds the style by name and returns its id.
            List<PointStyle> pointStyleList = DrawingDetails.GetPointStyles();
            List<LabelStyle> labelStyleList = DrawingDetails.GetPointLabelStyles();

            foreach (DataRow dr in dtMaps.Rows)
            {
                CustomizedPointDescriptionKey cpd = new CustomizedPointDescriptionKey
                {
                    Code = dr[0].ToString(),
                    Format = dr[4].ToString()
                };

                // Only an alias: point and cpd are the same object.
                CustomizedPointDescriptionKey point = cpd;

                #region MARKER
                // Exact, case-sensitive name match; Null when no style has this name.
                point.BasepointMarkerStyleId = GetPointStyleId(dr[1].ToString(), pointStyleList);

                //If the marker is required to have none[defidned as "<None>"],then we try to type cast <None> tag to NULL ObjectId.
                if (dr[1].ToString().Equals(Constants.NONE_STYLE, StringComparison.InvariantCultureIgnoreCase) || String.IsNullOrEmpty(dr[1].ToString()))
                {
                    point.BasepointMarkerStyleId = ObjectId.Null;
                }
                else if (point.BasepointMarkerStyleId == ObjectId.Null && isItDescriptionKey)
                {
                    // Only reached when column 1 names a style that does not exist; with
                    // isItDescriptionKey false the id stays Null, because the branch below then
                    // does nothing.
                    point.BasepointMarkerStyleId = CreateNewPointStyle(dr[1].ToString(), dr[2].ToString());
                }
                else
                {
                    if (isItDescriptionKey)
                    {
                        // For an existing style, the marker symbol is replaced only when it
                        // differs from column 2 by a case-sensitive comparison, and
                        // UpdateStyleMarkerName may still decline the new name.
                        PointStyle pStyle = DrawingDetails.GetPointStyle(point.BasepointMarkerStyleId);
                        if (pStyle != null && !pStyle.MarkerSymbolName.Equals(dr[2].ToString()))
                        {
                            UpdateStyleMarkerName(pStyle.ObjectId, dr[2].ToString());
                        }
                    }
                }
                #endregion

                #region TEXT
                // Same case-sensitive lookup as for point styles; only a label style is created
                // here, with no marker step.
                point.BaseLableStyleId = GetLabelTextStyleId(dr[3].ToString(), labelStyleList);

                //Similar Reason as descibed above applies here.
                if (dr[3].ToString().Equals(Constants.NONE_STYLE, StringComparison.InvariantCultureIgnoreCase) || String.IsNullOrEmpty(dr[3].ToString()))
                {
                    point.BaseLableStyleId = ObjectId.Null;
                }
                else if (point.BaseLableStyleId == ObjectId.Null && isItDescriptionKey)
                {
                    point.BaseLableStyleId = CreateNewLabelStyle(dr[3].ToString());
                }
                #endregion

                #region Overrides
                //Now we need to set weather the CustomizedPointDescriptionKey will override the Layer or not?
                List<string> overrideLayerList = DrawingDetails.GetLayerNames();
                // Layers are re-read for each row because an earlier row may have created one
                // through DrawingDetails.CreateLayer.
                layerList = DrawingDetails.GetLayers();
                // Three cases: an existing layer name uses that layer, a blank cell uses the
                // current layer, and any other name creates a new layer.
                if (overrideLayerList.Contains(dr[5].ToString()))
                {
                    point.LayerId = GetLayerTableRecordObjectId(dr[5].ToString(), layerList);
                }
                else if (string.IsNullOrEmpty(dr[5].ToString()))
                {
                    point.LayerId = DrawingDetails.GetCurrentLayerId();
                }
                else
                {
                    point.LayerId = DrawingDetails.CreateLayer(dr[5].ToString());
                }

                point.OverrideBasePointScaleFactorParameter = Utils.ParseParameterIndex(dr[6].ToString(), "false");
                double bsScaleFactor = 0.0;
                // Falls back to 1.0 when the cell is blank or not a number in the current culture;
                // for example "2.5" gives 2.5 but "abc" gives 1.0.
                if (double.TryParse(dr[7].ToString(), out bsScaleFactor))
                    point.BaseScaleFactor = bsScaleFactor;
                else
                    point.BaseScaleFactor = 1.0;

                point.IsFixedScaleFactorOverridden = Utils.IsExpectedValue(dr[8].ToString());
                point.IsDrawingScaleFactorOverridden = Utils.IsExpectedValue(dr[9].ToString());
                point.IsScaleXYOverridden = Utils.IsExpectedValue(dr[10].ToString());
                point.IsScaleZOverridden = Utils.IsExpectedValue(dr[11].ToString());

                point.OverrideBasepointMarkerRotationParameter = Utils.ParseParameterIndex(dr[12].ToString(), "false");
                point.IsBasepointMarkerRotationOverridden = Utils.IsExpectedValue(dr[13].ToString());
                double rFix = 0.0;
                // Unparsable rotation defaults to 0.0; the value is stored as read, with no unit
                // conversion here.
                if (double.TryParse(dr[14].ToString(), out rFix))
                    point.FixedBasepointMarkerRotation = rFix;
                else
                    point.FixedBasepointMarkerRotation = 0.0;
                point.IsFixedBasepointMarkerRotationOverridden = Utils.IsExpectedValue(dr[15].ToString());

                point.OverrideLabelRotationParameter = Utils.ParseParameterIndex(dr[16].ToString(), "false");
                point.IsLabelRotationOverridden = Utils.IsExpectedValue(dr[17].ToString());
                double lRotationFixed = 0.0;
                // Same fallback for label rotation: an unparsable or blank cell gives 0.0.
                if (double.TryParse(dr[18].ToString(), out lRotationFixed))
                    point.FixedLabelRotation = lRotationFixed;
                else
                    point.FixedLabelRotation = 0.0;

                point.IsFixedLableRotationOverridden = Utils.IsExpectedValue(dr[19].ToString());
                point.RotationDirection = Utils.ParseRotationDirection(dr[20].ToString());
                #endregion


                lstPointDescriptionKey.Add(point);
            }
            return lstPointDescriptionKey;
        }
        /// <summary>
        /// Changes the style only when markerName is neither NONE_STYLE nor empty and matches,
        /// ignoring case, a name from GetFilteredBlockNames; otherwise the transaction is aborted
        /// and the style is left as it was.
        /// </summary>
        private static void UpdateStyleMarkerName(ObjectId styleObjectId, String markerName)
        {
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                List<String> civil3DMarkerNameAvailable = DrawingDetails.GetFilteredBlockNames();
                if ((!(markerName.Equals(Constants.NONE_STYLE, StringComparison.InvariantCultureIgnoreCase))) && (!(String.IsNullOrEmpty(markerName))) && (civil3DMarkerNameAvailable.Contains(markerName, StringComparer.InvariantCultureIgnoreCase)))
                {
                    PointStyle pStyle = tr.GetObject(styleObjectId, OpenMode.ForWrite) as PointStyle;

                    if (pStyle != null)
                    {
                        // The marker type is switched to symbol so the new symbol name actually
                        // takes effect.
                        pStyle.MarkerType = PointMarkerDisplayType.UseSymbolForMarker;
                        pStyle.MarkerSymbolName = markerName;
                    }
                    tr.Commit();
                }
                else
                    tr.Abort();
            }
        }
        /// <summary>
        /// Get-or-create by name; a newly added label style keeps Civil 3D's default settings,
        /// since nothing else is set on it.
        /// </summary>
        static private ObjectId CreateNewLabelStyle(String textName)
        {
            ObjectId VarLabelTextStyleId = ObjectId.Null;
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                if (!CivilApplication.ActiveDocument.Styles.LabelStyles.PointLabelStyles.LabelStyles.Contains(textName))
                {
                    VarLabelTextStyleId = CivilApplication.ActiveDocument.Styles.LabelStyles.PointLabelStyles.LabelStyles.Add(textName);
                }
                else
                {
                    VarLabelTextStyleId = CivilApplication.ActiveDocument.Styles.LabelStyles.PointLabelStyles.LabelStyles[textName];
                }
                tr.Commit();
            }
            return VarLabelTextStyleId;
        }
        /// <summary>
        /// An existing style with this name is returned unchanged, its marker included. A new style
        /// gets a continuous linetype and ByLayer color (index 256) on the plan and model marker
        /// and label, and on the profile and section displays. Its marker becomes the named symbol
        /// when valid, otherwise a custom X.
        /// </summary>
        static private ObjectId CreateNewPointStyle(String styleName, String markerName)
        {
            ObjectId VarPointStyleId = ObjectId.Null;
            List<String> civil3DMarkerNameAvailable = DrawingDetails.GetFilteredBlockNames();
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                if (!CivilApplication.ActiveDocument.Styles.PointStyles.Contains(styleName))
                {
                    VarPointStyleId = CivilApplication.ActiveDocument.Styles.PointStyles.Add(styleName);
                    PointStyle pStyle = tr.GetObject(VarPointStyleId, OpenMode.ForWrite) as PointStyle;
                    if (pStyle != null)
                    {
                        DisplayStyle dispStyle;

                        dispStyle = pStyle.GetDisplayStylePlan(PointDisplayStyleType.Marker);
                        dispStyle.Linetype = "Continuous";
                        dispStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                        dispStyle = pStyle.GetDisplayStylePlan(PointDisplayStyleType.Label);
                        dispStyle.Linetype = "Continuous";
                        dispStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                        dispStyle = pStyle.GetDisplayStyleModel(PointDisplayStyleType.Marker);
                        dispStyle.Linetype = "Continuous";
                        dispStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                        dispStyle = pStyle.GetDisplayStyleModel(PointDisplayStyleType.Label);
                        dispStyle.Linetype = "Continuous";
                        dispStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                        dispStyle = pStyle.GetDisplayStyleProfile();
                        dispStyle.Linetype = "Continuous";
                        dispStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                        dispStyle = pStyle.GetDisplayStyleSection();
                        dispStyle.Linetype = "Continuous";
                        dispStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);

                        // The NONE_STYLE test here uses current-culture comparison, while
                        // UpdateStyleMarkerName uses the invariant culture.
                        if ((!(String.IsNullOrEmpty(markerName))) && (!(markerName.Equals(Constants.NONE_STYLE, StringComparison.CurrentCultureIgnoreCase))) && (civil3DMarkerNameAvailable.Contains(markerName, StringComparer.InvariantCultureIgnoreCase)))
                        {
                            pStyle.MarkerType = PointMarkerDisplayType.UseSymbolForMarker;
                            pStyle.MarkerSymbolName = markerName;
                        }
                        else
                        {
                            // Fallback for a blank cell, NONE_STYLE or a name not among the
                            // filtered block names: a custom X marker.
                            pStyle.MarkerType = PointMarkerDisplayType.UseCustomMarker;
                            pStyle.CustomMarkerStyle = CustomMarkerType.CustomMarkerX;
                        }
                    }
                }
                else
                    VarPointStyleId = CivilApplication.ActiveDocument.Styles.PointStyles[styleName];
                tr.Commit();
            }
            return VarPointStyleId;
        }
        /// <summary>
        /// Returns the first label style whose name matches exactly and case-sensitively, or Null,
        /// which the caller reads as "not found".
        /// </summary>
        static private ObjectId GetLabelTextStyleId(String TextStyleNameToCheck, List<LabelStyle> LblStyleList)
        {
            if (LblStyleList.Any(l => l.Name.Equals(TextStyleNameToCheck)))
            {
                return LblStyleList.FirstOrDefault(l => l.Name.Equals(TextStyleNameToCheck)).ObjectId;
            }
            else return ObjectId.Null;
        }
        /// <summary>
        /// Returns the first point style whose name matches exactly and case-sensitively, or Null
        /// when none matches.
        /// </summary>
        static private ObjectId GetPointStyleId(String pointStyleName, List<PointStyle> FinalPointStyleList)
        {
            if (FinalPointStyleList.Any(p => p.Name.Equals(pointStyleName)))
            {
                return FinalPointStyleList.FirstOrDefault(p => p.Name.Equals(pointStyleName)).ObjectId;
            }
            else return ObjectId.Null;
        }
        /// <summary>
        /// Unlike the style lookups, a name that is not found yields the current layer rather than
        /// Null.
        /// </summary>
        static private ObjectId GetLayerTableRecordObjectId(String layerName, List<Autodesk.AutoCAD.DatabaseServices.LayerTableRecord> finalLayerList)
        {
            Autodesk.AutoCAD.DatabaseServices.LayerTableRecord ltr = finalLayerList.FirstOrDefault(l => l.Name.Equals(layerName));
            if (ltr != null)
            {
                return ltr.ObjectId;
            }
            else
                return DrawingDetails.GetCurrentLayerId();
        }
        /// <summary>
        /// The caller's transaction must be open and must cover pntDescKeySet; the key for the code
        /// is found or added, then opened for write in tr.
        /// </summary>
        static internal void UpdateDescriptionKey(Transaction tr, PointDescriptionKeySet pntDescKeySet, CustomizedPointDescriptionKey customizedPntDesKey)
        {
            ObjectId pntDesKeyId = GetPointDescriptionKeyIdForCode(pntDescKeySet, customizedPntDesKey.Code);
            PointDescriptionKey pntDesKey = tr.GetObject(pntDesKeyId, OpenMode.ForWrite) as PointDescriptionKey;

            // The key is rewritten on every call, so settings from an earlier run, such as a style
            // id that has since changed, are always replaced.
            if (pntDesKey != null)
            {
                //SetDescrptionKey has to be updated everytime in case there is any new Style is added!
                SetDescrptionKey(pntDesKey, customizedPntDesKey);
            }
        }
        /// <summary>
        /// Style, label style, layer and scale parameter always have their apply flags set to true,
        /// so a Null id coming from a NONE_STYLE or blank cell is written out as well. The other
        /// apply flags follow the row's values.
        /// </summary>
        static private void SetDescrptionKey(PointDescriptionKey pntDesKey, CustomizedPointDescriptionKey customizedPntDesKey)
        {
            pntDesKey.Code = customizedPntDesKey.Code;
            pntDesKey.StyleId = customizedPntDesKey.BasepointMarkerStyleId;
            pntDesKey.ApplyStyleId = true;

            pntDesKey.LabelStyleId = customizedPntDesKey.BaseLableStyleId;
            pntDesKey.ApplyLabelStyleId = true;

            // A blank format keeps whatever format the key already has instead of clearing it.
            if (!String.IsNullOrEmpty(customizedPntDesKey.Format))
            {
                pntDesKey.Format = customizedPntDesKey.Format;
            }

            pntDesKey.LayerId = customizedPntDesKey.LayerId;
            pntDesKey.ApplyLayerId = true;

            pntDesKey.ScaleParameter = customizedPntDesKey.OverrideBasePointScaleFactorParameter;
            pntDesKey.ApplyScaleParameter = true;

            pntDesKey.FixedScaleFactor = customizedPntDesKey.BaseScaleFactor;
            pntDesKey.ApplyFixedScaleFactor = customizedPntDesKey.IsFixedScaleFactorOverridden;

            pntDesKey.ApplyDrawingScale = customizedPntDesKey.IsDrawingScaleFactorOverridden;

            pntDesKey.ApplyScaleXY = customizedPntDesKey.IsScaleXYOverridden;
            pntDesKey.ApplyScaleZ = customizedPntDesKey.IsScaleZOverridden;

            pntDesKey.MarkerRotationParameter = customizedPntDesKey.OverrideBasepointMarkerRotationParameter;
            pntDesKey.ApplyMarkerRotationParameter = customizedPntDesKey.IsBasepointMarkerRotationOverridden;
            pntDesKey.FixedMarkerRotation = customizedPntDesKey.FixedBasepointMarkerRotation;
            pntDesKey.ApplyFixedMarkerRotation = customizedPntDesKey.IsFixedBasepointMarkerRotationOverridden;

            pntDesKey.LabelRotationParameter = customizedPntDesKey.OverrideLabelRotationParameter;
            pntDesKey.ApplyLabelRotationParameter = customizedPntDesKey.IsLabelRotationOverridden;
            pntDesKey.FixedLabelRotation = customizedPntDesKey.FixedLabelRotation;
            pntDesKey.ApplyFixedLabelRotation = customizedPntDesKey.IsFixedLableRotationOverridden;

            pntDesKey.RotationDirection = customizedPntDesKey.RotationDirection;
        }
        /// <summary>
        /// Always returns an id for the code, adding a key when none exists. If indexing fails
        /// despite Contains, Add is tried; if Add fails, indexing is tried, so a failure in the
        /// second attempt is what the caller sees.
        /// </summary>
        static private ObjectId GetPointDescriptionKeyIdForCode(PointDescriptionKeySet pntDescKeySet, String codeName)
        {
            if (pntDescKeySet.Contains(codeName))
            {
                try
                {
                    return pntDescKeySet[codeName];
                }
                catch
                {
                    return pntDescKeySet.Add(codeName);
                }
            }
            else
            {
                try
                {
                    return pntDescKeySet.Add(codeName);
                }
                catch
                {
                    return pntDescKeySet[codeName];
                }
            }
        }
        /// <summary>
        /// Runs in its own transaction, which is nested when called from ApplyDescriptionKeys. A
        /// code that is missing is first added by GetPointDescriptionKeyIdForCode and then removed,
        /// so either way the code is absent afterwards.
        /// </summary>
        static internal void RemoveDescriptionKey(PointDescriptionKeySet pntDescKeySet,String DescriptionKeyName)
        {
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                ObjectId pntDesKeyId = GetPointDescriptionKeyIdForCode(pntDescKeySet, DescriptionKeyName);

                if (pntDescKeySet.Contains(pntDesKeyId))
                {
                    pntDescKeySet.Remove(pntDesKeyId);
                }
                tr.Commit();
            }
        }

        #endregion
    }
}
