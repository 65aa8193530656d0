/*
 * Wraps the AutoCAD and Civil 3D entities of a drawing as EntityOnLayer records, gathered by
 * layer, by linetype or by plot style, and rewrites an entity's linetype or plot style. Each
 * static Get method opens one transaction, selects every entity (filtered by layer name only in
 * GetAllEntities) and builds one wrapper per entity. The constructor keeps only the ObjectId and
 * the strings that GetName derives. The Swap methods later reopen the entity by that Id for write,
 * under a document lock, and commit.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.C3D.LayerStyles.Extensions;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;

namespace TELBEZO.C3D.LayerStyles
{
    /// <summary>
    /// Represents an entity residing on a layer
    /// </summary>
    public partial class EntityOnLayer : LayerResidentObject
    {
        private string _layerName;
        private string _plotStyleName;

        /// <summary>
        /// Gets the layer's name holding the object
        /// </summary>
        public string LayerName { get => _layerName; private set => _layerName = value; }
        /// <summary>
        /// Only GetAllEntitiesWithPlotStyle sets this; wrappers built any other way leave it null.
        /// </summary>
        public string PlotStyleName { get => _plotStyleName; private set => _plotStyleName = value; }

        /// <summary>
        /// Feeds the base ToString and Equals, so a line on layer "Walls" prints as "Part : Line"
        /// or "Part : Line [description]".
        /// </summary>
        protected override string ReferenceName { get => "Part"; }

        /// <summary>
        /// Initializes the entity's details.
        /// </summary>
        /// <param name="entity"></param>
        public EntityOnLayer(Autodesk.AutoCAD.DatabaseServices.Entity entity, string layerName, string typeName = null)
        {
            // Only the Id is kept, so the wrapper holds no open object and each Swap call must
            // reopen the entity in its own transaction.
            Id = entity.Id;
            LayerName = layerName;

            // Item1 is the description (may be null) and Item2 is the type name.
            var retVal = GetName(entity);

            Name = retVal.Item1;
            // An explicit typeName replaces the derived one; the Get methods here never pass one.
            TypeName = typeName ?? retVal.Item2;
        }

        public EntityOnLayer() : base() { }

        public static List<EntityOnLayer> GetAllEntities(Document acadDoc, CivilDocument civilDoc, string layer)
        {
            var results = new List<EntityOnLayer>();
            using (Transaction acTrans = acadDoc.Database.TransactionManager.StartTransaction())
            {
                var acEd = acadDoc.Editor;
                // The layer name is matched by DXF group code 8, and selection filters read the
                // string as a wildcard pattern, so it is escaped first; "P.1" becomes "P`.1" and
                // then matches only that literal name.
                TypedValue[] acTypValAr = new TypedValue[] { new TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.LayerName, EscapeWildcards(layer)) };
                SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
                // Value is null when the filter matches nothing, and the method then returns an
                // empty list.
                var acSSPrompt = acEd.SelectAll(acSelFtr);
                if (acSSPrompt.Value != null)
                {
                    foreach (ObjectId item in acSSPrompt.Value.GetObjectIds())
                    {
                        Autodesk.AutoCAD.DatabaseServices.Entity entity = acTrans.GetObject(item, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;

                        // The layer argument is recorded as given rather than read back from the
                        // entity.
                        EntityOnLayer fix = new EntityOnLayer(entity, layer);
                        results.Add(fix);
                    }

                }

            }
            // Nothing is committed; the transaction only reads, so disposing it leaves the drawing
            // unchanged.
            return results;
        }

        /// <summary>
        /// Puts a backtick before each wildcard-special character, backtick included, so "A*B"
        /// becomes "A`*B"; null returns null, and the doubled capacity covers a string made
        /// entirely of special characters.
        /// </summary>
        private static string EscapeWildcards(string value)
        {
            if (value == null)
                return null;
            var sb = new System.Text.StringBuilder(value.Length * 2);
            foreach (char c in value)
            {
                if ("#@.*?~[]-,`".IndexOf(c) >= 0)
                    sb.Append('`');
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Scans every entity in the drawing and keeps those whose linetype name equals lineType by
        /// exact, case-sensitive comparison, so entities set to "ByLayer" match only the name
        /// "ByLayer".
        /// </summary>
        public static List<EntityOnLayer> GetAllEntitiesWithLineType(Document acadDoc, string lineType)
        {
            var results = new List<EntityOnLayer>();
            using (Transaction acTrans = acadDoc.Database.TransactionManager.StartTransaction())
            {
                var selectAllResult = acadDoc.Editor.SelectAll();
                if (selectAllResult.Value != null)
                {
                    var objectIds = selectAllResult.Value.GetObjectIds();
                    if (objectIds != null && objectIds.Length > 0)
                    {
                        foreach (var id in objectIds)
                        {
                            var entity = acTrans.GetObject(id, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;
                            try
                            {
                                if (entity.Linetype.Equals(lineType))
                                {
                                    // With no layer filter in use, the layer comes from each
                                    // entity itself.
                                    EntityOnLayer fix = new EntityOnLayer(entity, entity.Layer);
                                    results.Add(fix);
                                }
                            }
                            catch { /* Meant to allow pass */ }


                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// currentLineType only gates the early return: blank names or identical names do nothing,
        /// and the entity's present linetype is not compared with it.
        /// </summary>
        public override void SwapLineType(Document acadDocument, string currentLineType, string replacementLineType)
        {
            if (string.IsNullOrWhiteSpace(currentLineType) || string.IsNullOrWhiteSpace(replacementLineType) || currentLineType.Equals(replacementLineType))
            {
                return;
            }

            using (Transaction acTrans = acadDocument.Database.TransactionManager.StartTransaction())
            {
                // The document is locked before the write, so the change can be made when the call
                // comes from outside a command context.
                using (DocumentLock acLckDoc = acadDocument.LockDocument())
                {
                    var feature = acTrans.GetObject(this.Id, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Entity;
                    feature.Linetype = replacementLineType;

                    // The commit happens inside the lock, so the change is saved before the lock
                    // is released.
                    acTrans.Commit();
                    return;
                }
            }
        }

        /// <summary>
        /// Keeps entities whose plot style name exactly equals plot, and also records each one's
        /// color index for display.
        /// </summary>
        public static List<EntityOnLayer> GetAllEntitiesWithPlotStyle(Document acadDoc, string plot)
        {
            var results = new List<EntityOnLayer>();
            using (Transaction acTrans = acadDoc.Database.TransactionManager.StartTransaction())
            {
                var selectAllResult = acadDoc.Editor.SelectAll();
                if (selectAllResult.Value != null)
                {
                    var objectIds = selectAllResult.Value.GetObjectIds();
                    if (objectIds != null && objectIds.Length > 0)
                    {
                        foreach (var id in objectIds)
                        {
                            var entity = acTrans.GetObject(id, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;

                            if (entity.PlotStyleName.Equals(plot))
                            {
                                EntityOnLayer fix = new EntityOnLayer(entity, entity.Layer)
                                {
                                    PlotStyleName = plot,
                                    ColorIndex = entity.ColorIndex
                                };
                                results.Add(fix);
                            }
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Same early-return rules as SwapLineType.
        /// </summary>
        public override void SwapPlotStyle(Document acadDocument, string currentPlotStyle, string replacementPlotStyle, bool isNamedBasedPlotStyle = true)
        {
            if (string.IsNullOrWhiteSpace(currentPlotStyle) || string.IsNullOrWhiteSpace(replacementPlotStyle) || currentPlotStyle.Equals(replacementPlotStyle))
            {
                return;
            }

            using (Transaction acTrans = acadDocument.Database.TransactionManager.StartTransaction())
            {
                using (DocumentLock acLckDoc = acadDocument.LockDocument())
                {
                    var feature = acTrans.GetObject(this.Id, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Entity;
                    // Named plot style drawings take the name directly. Otherwise the replacement
                    // is ByPlotColorPrefix followed by a number, and that number becomes the color
                    // index; the prefix followed by "7" sets index 7. If parsing fails, nothing
                    // changes, but the empty transaction is still committed.
                    if (isNamedBasedPlotStyle)
                    {
                        feature.PlotStyleName = replacementPlotStyle;
                    }
                    else
                    {
                        if (int.TryParse(replacementPlotStyle.Replace(ByPlotColorPrefix, ""), out int colorIndex))
                        {
                            feature.ColorIndex = colorIndex;
                        }
                    }


                    acTrans.Commit();
                    return;
                }
            }
        }


        /// <summary>
        /// Returns the linetype's name, but for "Standard" reports the layer's linetype instead, so
        /// a layer drawn in DASHED yields "ByLayer: DASHED". ObjectId.GetObject uses the current
        /// top transaction, so this must run while one is open, as it does from the Get methods.
        /// </summary>
        private string LinetypeId(ObjectId id, ObjectId layerId)
        {
            var ms_acade_italic = "";
            using (var ltr = id.GetObject(OpenMode.ForRead) as LinetypeTableRecord)
            {
                if (ltr.Name == "Standard")
                {
                    using (var lyTblRec = layerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                    {
                        var lyLt = lyTblRec.LinetypeObjectId.GetObject(OpenMode.ForRead) as LinetypeTableRecord;
                        using (lyLt)
                            ms_acade_italic = $"ByLayer: {lyLt.Name}";
                    }
                }
                else
                    ms_acade_italic = ltr.Name;

                return ms_acade_italic;
            }
        }

        private Tuple<string, string> GetName(DBObject entity)
        {
            var acadTypeName = string.Empty;
            // Civil objects supply their own DisplayName; any other type has its type name turned
            // into spaced words by the base class.
            if (entity is Autodesk.Civil.DatabaseServices.Entity cEnt)
            {
                acadTypeName = cEnt.DisplayName;
            }
            else
            {
                acadTypeName = GetDefaultACADTypeName(entity);
            }

            string entityDescriptionName = null;

            // Case order matters: RadialDimension must come before the general Dimension case, or
            // the general case would take it first.
            switch (entity)
            {
                case CogoPoint point:
                    entityDescriptionName = point.RawDescription;
                    break;
                case LabelBase label:
                    if (!label.FeatureId.IsNull)
                    {
                        // A label takes the description of the feature it annotates, through one
                        // recursive call, while keeping its own type name; a label with no feature
                        // keeps a null description.
                        entityDescriptionName = GetName(label.FeatureId.GetObject(OpenMode.ForRead)).Item1;
                    }
                    break;
                case FeatureLine fl:
                    if (string.IsNullOrWhiteSpace(fl.Name))
                    {
                        // Get what linetype it had
                        entityDescriptionName = LinetypeId(fl.LinetypeId, fl.LayerId);
                    }
                    else
                    {
                        entityDescriptionName = fl.Name;
                    }

                    break;
                case ProfileView profile:
                    entityDescriptionName = profile.AlignmentName;
                    break;
                case Autodesk.AutoCAD.DatabaseServices.Polyline _:
                case Polyline2d _:
                case Polyline3d _:
                    // All three polyline kinds derive from Curve, so one cast serves them all.
                    var curEnt = entity as Curve;
                    entityDescriptionName = LinetypeId(curEnt.LinetypeId, curEnt.LayerId);
                    break;
                case MLeader leader:
                    entityDescriptionName = leader.Contents();
                    break;
                case Autodesk.AutoCAD.DatabaseServices.BlockReference block:
                    entityDescriptionName = block.Name;
                    // Block references replace the derived type name with a fixed label.
                    acadTypeName = "Block reference";
                    break;
                case MText mt:
                    entityDescriptionName = mt.Text;
                    break;
                case DBText text:
                    entityDescriptionName = text.TextString;
                    break;
                case RadialDimension rad:
                    // Measurements are shown to two decimals, so 3.14159 becomes "3.14".
                    entityDescriptionName = rad.Measurement.ToString("0.00");
                    break;
                case Autodesk.AutoCAD.DatabaseServices.Dimension dim:
                    entityDescriptionName = dim.Measurement.ToString("0.00");
                    break;
                case Hatch hatch:
                    entityDescriptionName = hatch.PatternName;
                    break;
                default:
                    // A proxy object's Contents is read through late binding on its COM object,
                    // and the object is reported as a leader line.
                    if (entity.Id.ObjectClass.DxfName == "PROXY")
                    {
                        dynamic proxy = entity.AcadObject;
                        entityDescriptionName = proxy.Contents;
                        acadTypeName = "Leader Line";
                    }
                    else
                    {
                        try
                        {
                            // Other objects are tried as Civil entities for their Name. A
                            // non-Civil object throws InvalidCastException, and both swallowed
                            // exceptions leave the description null.
                            entityDescriptionName = ((Autodesk.Civil.DatabaseServices.Entity)entity).Name;
                        }
                        catch(Autodesk.Civil.CivilException e)
                        {
                        }
                        catch(InvalidCastException ce)
                        {
                        }
                    }
                    break;
            }


            // A null Item1 makes the base ToString omit the bracketed name.
            return new Tuple<string, string>(entityDescriptionName, acadTypeName);
        }
    }
}
