/*
 * Builds sample graphics from the properties held in a DBObjectInfo: a line, a hatched rectangle,
 * or a point marker. The layer, linetype, lineweight, scale and colour are copied onto each new
 * entity. Every new entity goes through AddNewEntityToContainer, which appends it to a block table
 * record and registers it with the transaction, so callers need an open transaction and a
 * container opened for write. The style-copy helpers swallow exceptions, so a missing or
 * unparsable property leaves that setting at the entity's default. A point marker either reuses an
 * existing symbol block, scaled by CalculateScaleForPoint, or is drawn fresh into a uniquely named
 * block that a model-space reference points to.
 */
#pragma warning disable 1591
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Line = Autodesk.AutoCAD.DatabaseServices.Line;
using HatchStyle = Autodesk.AutoCAD.DatabaseServices.HatchStyle;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using Autodesk.Civil;

namespace TELBEZO.CIM.DataWizard
{
    internal partial class DataWizard : AddinHelper
    {
        #region object info

        /// <summary>
        /// Draws a horizontal line starting at the origin and running ColumnWidth_Double along X; a
        /// width of 20 gives (0,0,0) to (20,0,0). The entity is appended first and then styled by
        /// SetEIPropsFromDBObject, which ignores any failure.
        /// </summary>
        static void AddLineSample(Transaction Trans, DBObjectInfo SrcObjInfo, BlockTableRecord Container, DataWizardSettings Settings)
        {
            using (Line line = new Line())
            {
                line.StartPoint = Point3d.Origin;
                line.EndPoint = new Point3d(Settings.ColumnWidth_Double, 0, 0);
                AddNewEntityToContainer(Trans, Container, line);
                SetEIPropsFromDBObject(SrcObjInfo, line, Settings);
            }
        }

        /// <summary>
        /// Reads the hatch settings from the source object's properties and falls back to defaults
        /// for each missing one. A missing pattern type becomes CustomDefined, a missing name
        /// becomes "Solid", a missing scale becomes 1 and a missing angle becomes 0. Enum.Parse is
        /// outside any try block, so an unrecognised pattern type or style name throws to the
        /// caller.
        /// </summary>
        static void AddHatchSample(Transaction Trans, DBObjectInfo SrcObjInfo, BlockTableRecord Container, DataWizardSettings Settings)
        {
            string patternTypeName = SrcObjInfo.GetProperty(CustomPropertyNames.HatchPatternType, PropertyDataType.Property);
            if (patternTypeName == null) patternTypeName = HatchPatternType.CustomDefined.ToString();
            HatchPatternType patternType = (HatchPatternType)Enum.Parse(typeof(HatchPatternType), patternTypeName);

            string patternName = SrcObjInfo.GetProperty(CustomPropertyNames.HatchPatternName, PropertyDataType.Property) ?? "Solid";
            double patternScale = SrcObjInfo.GetNumericProperty(CustomPropertyNames.HatchPatternScale, PropertyDataType.Property, null) ?? 1;
            double patternAngle = SrcObjInfo.GetNumericProperty(CustomPropertyNames.HatchPatternAngle, PropertyDataType.Property, null).GetValueOrDefault();
            HatchStyle hatchStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), SrcObjInfo.GetProperty(CustomPropertyNames.HatchStyle, PropertyDataType.Property, HatchStyle.Normal.ToString()));
            // Keeps only the text after the last '|', so "XREF|Walls" becomes "Walls" and a name
            // without '|' is used whole.
            string layerName = SrcObjInfo.Layer.Name.Split('|').Last();

            AddHatchSample(Trans, Container, Settings, layerName, patternName, patternType, hatchStyle, patternScale, patternAngle);
        }

        /// <summary>
        /// Hatches a width-by-height rectangle at the origin, with the sizes taken from
        /// ColumnWidth_Double and SymbolHeight_Double. A temporary closed polyline serves as the
        /// hatch's outer loop and is erased once the hatch is evaluated.
        /// </summary>
        static void AddHatchSample(Transaction Trans, BlockTableRecord Container, DataWizardSettings Settings, string LayerName = "0", string PatternName = "Solid", HatchPatternType PatternType = HatchPatternType.CustomDefined, HatchStyle Style = HatchStyle.Normal, double Scale = 1, double Angle = 1)
        {
            double width = Settings.ColumnWidth_Double;
            double height = Settings.SymbolHeight_Double;

            using (Polyline boundary = new Polyline(4))
            {
                boundary.AddVertexAt(0, Point2d.Origin, 0, 0, 0);
                boundary.AddVertexAt(1, new Point2d(width, 0), 0, 0, 0);
                boundary.AddVertexAt(2, new Point2d(width, height), 0, 0, 0);
                boundary.AddVertexAt(3, new Point2d(0, height), 0, 0, 0);
                boundary.Closed = true;
                AddNewEntityToContainer(Trans, Container, boundary);

                using (Hatch hatch = new Hatch())
                {
                    AddNewEntityToContainer(Trans, Container, hatch);
                    // The per-object scale is multiplied by the global hatch scale, so a pattern
                    // scale of 2 with a HatchScale_Double of 0.5 gives 1.
                    hatch.PatternScale = Scale * Settings.HatchScale_Double;
                    hatch.HatchStyle = Style;
                    hatch.PatternAngle = Angle;

                    //try the requested pattern type first, then fall back to the others
                    HatchPatternType[] patternTypes = { PatternType, HatchPatternType.CustomDefined, HatchPatternType.PreDefined, HatchPatternType.UserDefined };
                    foreach (HatchPatternType type in patternTypes)
                    {
                        try
                        {
                            hatch.SetHatchPattern(type, PatternName);
                            break;
                        }
                        catch { }
                    }

                    // The hatch must be non-associative because its boundary polyline is erased
                    // further down; an associative hatch would lose its link to the erased
                    // boundary.
                    hatch.Associative = false;
                    ObjectIdCollection loopIds = new ObjectIdCollection(new ObjectId[] { boundary.Id });
                    hatch.AppendLoop(HatchLoopTypes.Outermost, loopIds);

                    // If the layer named by the source does not exist in this drawing, the
                    // assignment throws and the hatch stays on its current layer.
                    try
                    {
                        hatch.Layer = LayerName;
                    }
                    catch { }

                    // Scale, style and angle are set before the pattern, so evaluation uses them.
                    hatch.EvaluateHatch(true);

                    // Erasing happens after EvaluateHatch, so the hatch has already computed its
                    // own loop geometry and keeps its fill once the rectangle is gone.
                    boundary.Erase();
                }
            }
        }

        /// <summary>
        /// Returns ObjectId.Null when the point has no style. For a symbol marker it returns
        /// whatever AddAttributeDefinition returns for the scaled source block. For any other
        /// marker it returns the id of a new block reference in model space that shows the drawn
        /// marker.
        /// </summary>
        static ObjectId BuildCivilPointStyle(Transaction SrcTrans, Database SrcDb, DBObjectInfo SrcObjInfo, CogoPoint SrcPoint, DataWizardSettings Settings)
        {
            ObjectId pointStyleId = ObjectId.Null;

            if (!SrcPoint.StyleId.Equals(ObjectId.Null))
            {
                PointStyle srcPointStyle = SrcTrans.GetObject(SrcPoint.StyleId, OpenMode.ForRead) as PointStyle;
                if (srcPointStyle.MarkerType == PointMarkerDisplayType.UseSymbol)
                {
                    BlockTable srcBTable = SrcTrans.GetObject(SrcDb.BlockTableId, OpenMode.ForWrite) as BlockTable;
                    // The block table indexer looks up the style's symbol block by name and throws
                    // if no block of that name exists.
                    ObjectId srcAttBlkId = srcBTable[srcPointStyle.MarkerSymbolName];
                    Scale3d srcScale = CalculateScaleForPoint(srcPointStyle, srcAttBlkId, SrcDb, Settings);
                    pointStyleId = AddAttributeDefinition(SrcTrans, SrcDb, SrcObjInfo, srcAttBlkId, srcScale);
                }
                else
                {
                    //create new block and add markers
                    using (BlockTableRecord customMarkerBlock = new BlockTableRecord())
                    {
                        // ObjectId.GetObject opens the block table through the database's top
                        // transaction, which is SrcTrans here, so the new record is committed with
                        // the rest of the work.
                        BlockTable btable = SrcDb.BlockTableId.GetObject(OpenMode.ForWrite) as BlockTable;
                        // A GUID-based name keeps repeated calls from colliding with existing
                        // block names.
                        customMarkerBlock.Name = GetUniqueBlockName();
                        btable.Add(customMarkerBlock);
                        SrcTrans.AddNewlyCreatedDBObject(customMarkerBlock, true);

                        //add lines as requested
                        if (srcPointStyle.CustomMarkerStyle == CustomMarkerType.CustomMarkerVLine)
                        {
                            using (Line line = new Line(Point3d.Origin, new Point3d(0, 0.5, 0)))
                            {
                                AddNewEntityToContainer(SrcTrans, customMarkerBlock, line);
                                SetEIPropsFromDBObject(SrcObjInfo, line, Settings);
                            }
                        }
                        else if (srcPointStyle.CustomMarkerStyle == CustomMarkerType.CustomMarkerPlus)
                        {
                            using (Line line = new Line(new Point3d(0, -1, 0), new Point3d(0, 1, 0)))
                            {
                                AddNewEntityToContainer(SrcTrans, customMarkerBlock, line);
                                SetEIPropsFromDBObject(SrcObjInfo, line, Settings);
                            }

                            using (Line line = new Line(new Point3d(-1, 0, 0), new Point3d(1, 0, 0)))
                            {
                                AddNewEntityToContainer(SrcTrans, customMarkerBlock, line);
                                SetEIPropsFromDBObject(SrcObjInfo, line, Settings);
                            }
                        }
                        else if (srcPointStyle.CustomMarkerStyle == CustomMarkerType.CustomMarkerX)
                        {
                            using (Line line = new Line(new Point3d(-0.7, -0.7, 0), new Point3d(0.7, 0.7, 0)))
                            {
                                AddNewEntityToContainer(SrcTrans, customMarkerBlock, line);
                                SetEIPropsFromDBObject(SrcObjInfo, line, Settings);
                            }

                            using (Line line = new Line(new Point3d(-0.7, 0.7, 0), new Point3d(0.7, -0.7, 0)))
                            {
                                AddNewEntityToContainer(SrcTrans, customMarkerBlock, line);
                                SetEIPropsFromDBObject(SrcObjInfo, line, Settings);                                    
                            }
                        }
                        //add circle superimpose around AT LINES as requested
                        if (srcPointStyle.CustomMarkerSuperimposeStyle == CustomMarkerSuperimposeType.Circle ||
                            srcPointStyle.CustomMarkerSuperimposeStyle == CustomMarkerSuperimposeType.BothSquareAndCircle)
                        {
                            using (Circle circle = new Circle(Point3d.Origin, Vector3d.ZAxis, 0.5))
                            {
                                AddNewEntityToContainer(SrcTrans, customMarkerBlock, circle);
                                SetEIPropsFromDBObject(SrcObjInfo, circle, Settings);                                    
                            }
                        }
                        //add square superimpose around AT LINES as requested
                        if (srcPointStyle.CustomMarkerSuperimposeStyle == CustomMarkerSuperimposeType.Square ||
                            srcPointStyle.CustomMarkerSuperimposeStyle == CustomMarkerSuperimposeType.BothSquareAndCircle)
                        {
                            // The square is drawn as four separate lines, bottom, right, top,
                            // left, each styled like the marker lines.
                            using (Line line = new Line(new Point3d(-0.5, -0.5, 0), new Point3d(0.5, -0.5, 0)))
                            {
                                AddNewEntityToContainer(SrcTrans, customMarkerBlock, line);
                                SetEIPropsFromDBObject(SrcObjInfo, line, Settings);                                    
                            }

                            using (Line line = new Line(new Point3d(0.5, -0.5, 0), new Point3d(0.5, 0.5, 0)))
                            {
                                AddNewEntityToContainer(SrcTrans, customMarkerBlock, line);
                                SetEIPropsFromDBObject(SrcObjInfo, line, Settings);                                    
                            }

                            using (Line line = new Line(new Point3d(0.5, 0.5, 0), new Point3d(-0.5, 0.5, 0)))
                            {
                                AddNewEntityToContainer(SrcTrans, customMarkerBlock, line);
                                SetEIPropsFromDBObject(SrcObjInfo, line, Settings);                                    
                            }

                            using (Line line = new Line(new Point3d(-0.5, 0.5, 0), new Point3d(-0.5, -0.5, 0)))
                            {
                                AddNewEntityToContainer(SrcTrans, customMarkerBlock, line);
                                SetEIPropsFromDBObject(SrcObjInfo, line, Settings);                                    
                            }
                        }
                        // The block reference is inserted at the origin of model space, and its id
                        // is what the caller receives rather than the block definition's id.
                        using (BlockTableRecord mSpace = GetModelSpace(SrcTrans, SrcDb, OpenMode.ForWrite))
                        {
                            using (BlockReference blockRef = new BlockReference(Point3d.Origin, customMarkerBlock.Id))
                            {
                                AddNewEntityToContainer(SrcTrans, mSpace, blockRef);
                                pointStyleId = blockRef.Id;
                            }
                        }
                    }
                }
            }

            return pointStyleId;
        }

        /// <summary>
        /// Appending must come before AddNewlyCreatedDBObject, because the transaction registers an
        /// object that is already database-resident. Every entity in this file is added through
        /// this pair of calls.
        /// </summary>
        static void AddNewEntityToContainer(Transaction Trans, BlockTableRecord Container, Entity Entity)
        {
            Container.AppendEntity(Entity);
            Trans.AddNewlyCreatedDBObject(Entity, true);
        }

        /// <summary>
        /// A single try block covers the layer, linetype scale and linetype/lineweight steps, so a
        /// failing layer assignment, such as a name not present in the target drawing, also skips
        /// the later settings.
        /// </summary>
        static void SetEIPropsFromDBObject(DBObjectInfo SrcObjInfo, Entity Entity, DataWizardSettings settings = null)
        {
            try
            {   
                string[] layerNameComponents = SrcObjInfo.Layer.Name.Split('|');
                Entity.Layer = layerNameComponents[layerNameComponents.Length - 1];
                // The linetype scale is the source property times the settings factor, each
                // defaulting to 1. A source value of 2 with a LinetypeScale_Double of 0.5 gives 1,
                // and missing values give 1.
                Entity.LinetypeScale = (SrcObjInfo.GetNumericProperty(CustomPropertyNames.LinetypeScale, PropertyDataType.Property, null) ?? 1) * (settings?.LinetypeScale_Double ?? 1);
                SetEILwtAndLtFromDBObject(SrcObjInfo, Entity);
            }
            catch { }
        }

        /// <summary>
        /// Linetype falls back to "BYLAYER" and lineweight to LineWeight020 when the properties are
        /// absent. Its own try block means a bad linetype name here does not undo the layer and
        /// scale set by the caller.
        /// </summary>
        static void SetEILwtAndLtFromDBObject(DBObjectInfo SrcObjInfo, Entity Entity)
        {
            try
            {
                Entity.Linetype = SrcObjInfo.GetProperty(CustomPropertyNames.Linetype, PropertyDataType.Property, "BYLAYER");
                Entity.LineWeight = (LineWeight)Enum.Parse(typeof(LineWeight), SrcObjInfo.GetProperty(CustomPropertyNames.LineWeight, PropertyDataType.Property, LineWeight.LineWeight020.ToString()));
            }
            catch { }
        }

        /// <summary>
        /// Expects the colour as "R-G-B" decimal bytes, for example "255-128-0". When the property
        /// is missing, the default "False" fails Byte.Parse, and a string with fewer than three
        /// parts fails the index. Both errors are caught, leaving the entity's colour unchanged.
        /// </summary>
        static void SetEIColorFromDbObject(DBObjectInfo sourceDbObjectInfo, Entity entity)
        {
            try
            {
                string[] colorValuesString = sourceDbObjectInfo.GetProperty(CustomPropertyNames.Color, PropertyDataType.Property, false.ToString()).Split('-');

                Byte red = Byte.Parse(colorValuesString[0]);
                Byte green = Byte.Parse(colorValuesString[1]);
                Byte blue = Byte.Parse(colorValuesString[2]);

                entity.Color = Color.FromRgb(red, green, blue);
            }
            catch { }
        }
        #endregion

        #region point style creation

        /// <summary>
        /// Opens the reference for write, including an erased one because openErased is true. It
        /// then passes the reference's block definition id to SetLinkedHandle with Value, so the
        /// change applies to the block definition rather than the reference itself.
        /// </summary>
        static void UpdateBlockReferenceDefinition(Transaction Trans, long Value, ObjectId BlockRefId)
        {
            using (BlockReference blockRef = Trans.GetObject(BlockRefId, OpenMode.ForWrite, false, true) as BlockReference)
            {
                SetLinkedHandle(Trans, blockRef.BlockTableRecord, Value);
            }
        }

        static string GetUniqueBlockName()
        {
            return "PointMarker_" + Guid.NewGuid().ToString();
        }
        #endregion

        /// <summary>
        /// Normalises the symbol block to unit height through 1/visualHeight, then scales it by the
        /// style's marker size. For example, a block 4 units tall with MarkerSize 0.1 and an
        /// annotation scale factor of 1 gives 0.1 × 1 × 0.25 = 0.025. If the block has no bounds,
        /// the height factor stays 1.
        /// </summary>
        static Scale3d CalculateScaleForPoint(PointStyle SrcPointStyle, ObjectId SrcBlockId, Database SrcDb, DataWizardSettings settings)
        {
            double visualHeightComponentOfScale = 1.0;
            using (BlockReference blkRef = new BlockReference(Point3d.Origin, SrcBlockId))
            {
                if (blkRef.Bounds.HasValue)
                {
                    Extents3d visualExt3D = blkRef.Bounds.Value;
                    Double visualHeight = Math.Abs(visualExt3D.MaxPoint.Y - visualExt3D.MinPoint.Y);
                    visualHeightComponentOfScale = 1/visualHeight;
                }
            }

            Scale3d finalScale = new Scale3d(1.0);
            var scaleType = SrcPointStyle.SizeType;
            if (scaleType == MarkerSizeType.UseSizeRelativeToScreen || 
                scaleType == MarkerSizeType.UseSizeInAbsoluteUnits)
            {
                // Screen-relative and absolute sizes are both multiplied by the current annotation
                // scale here.
                finalScale *= SrcPointStyle.MarkerSize * SrcDb.Cannoscale.Scale * visualHeightComponentOfScale;
            }
            else if(scaleType == MarkerSizeType.UseDrawingScale)
            {
                // Drawing-scale markers use the unit conversion from DrawingHeightUnits instead,
                // which is 1000 for meters and 12 for feet.
                finalScale *= SrcPointStyle.MarkerSize * DrawingHeightUnits() * visualHeightComponentOfScale;
            }
            else if (scaleType == MarkerSizeType.UseFixedScale)
            {
                // A fixed scale takes the style's per-axis factors as they are and then applies
                // the current annotation scale.
                finalScale = new Scale3d(SrcPointStyle.MarkerFixedScale.X,
                                            SrcPointStyle.MarkerFixedScale.Y,
                                            SrcPointStyle.MarkerFixedScale.Z);
                finalScale *= SrcDb.Cannoscale.Scale;
            }
            else throw new InvalidOperationException();

            // When the source settings supply a viewport, the current annotation scale is swapped
            // for the viewport's. Multiplying by the viewport scale and dividing by the current
            // one does this, so a current scale of 0.01 and a viewport scale of 0.02 double the
            // result. The transaction is never committed and is used only for reading.
            if (scaleType == MarkerSizeType.UseSizeRelativeToScreen ||
                scaleType == MarkerSizeType.UseSizeInAbsoluteUnits ||
                scaleType == MarkerSizeType.UseFixedScale)
            {
                using (Transaction trans = SrcDb.TransactionManager.StartTransaction())
                {
                    var vp = settings.SourceSettings.GetViewport(trans, SrcDb);
                    if (vp != null) finalScale *= vp.AnnotationScale.Scale / SrcDb.Cannoscale.Scale;
                }
            }

            return finalScale;
        }

        /// <summary>
        /// Reads the drawing units of the active Civil document and returns the factor from the
        /// main unit to its smaller unit, meters to millimeters or feet to inches. Any other unit
        /// throws.
        /// </summary>
        static Double DrawingHeightUnits()
        {
            DrawingUnitType unit = ActiveCivilDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;
            switch (unit)
            {
                case DrawingUnitType.Meters: return UnitsConverter.GetConversionFactor(UnitsValue.Meters, UnitsValue.Millimeters);
                case DrawingUnitType.Feet: return UnitsConverter.GetConversionFactor(UnitsValue.Feet, UnitsValue.Inches);
                default: throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Finds the annotation scale in the drawing's scale collection whose ScaleFactor exactly
        /// equals the current annotation scale's Scale. First throws if no entry matches.
        /// </summary>
        static ObjectContext GetCurrentDbScaleObjectContext(Database Db)
        {
            return Db.
                ObjectContextManager.
                GetContextCollection("ACDB_ANNOTATIONSCALES").
                Cast<AnnotationScale>().
                First(a => a.ScaleFactor == Db.Cannoscale.Scale);
        }
    }
}
#pragma warning restore 1591
