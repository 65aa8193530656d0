/*
 * Builds AutoCAD and Civil 3D drawing entities from a source object's recorded properties: hatches
 * that fill one graphics cell, and block definitions whose references copy a block or a COGO point
 * marker. The builders create a block table record under a fresh GUID-based name and fill it. They
 * then place a reference to it at the model space origin and return that reference's ObjectId. All
 * work runs inside the caller's Transaction, and every new entity passes through AddNewObject.
 * Styling values come from DBObjectInfo with fallback defaults, and most styling failures are
 * swallowed so that an entity is still produced. External drawings are opened once per file path
 * and cached in a caller-owned dictionary.
 */
namespace TELBEZO.CIM.DataWizard
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Autodesk.AutoCAD.Colors;
  using Autodesk.AutoCAD.DatabaseServices;
  using Autodesk.AutoCAD.Geometry;
  using Autodesk.Civil.DatabaseServices.Styles;
  using TELBEZO.Wpf.Shared;

  internal partial class DataWizard : ProgressReporter
  {
    #region Methods

    /// <summary>
    /// Adds Hatch Object to Transaction.
    /// </summary>
    /// <param name="transaction"></param>
    /// <param name="newBlockTableRecord"></param>
    /// <param name="sourceObjectInfo"></param>
    /// <param name="settings"></param>
    private static void AddHatchToBlockTableRecord(Transaction transaction, DBObjectInfo sourceObjectInfo, BlockTableRecord newBlockTableRecord, DataWizardSettings settings)
    {
      // Each stored string is parsed by enum name, with a fallback when the property is missing:
      // CustomDefined pattern type, a "Solid" pattern, scale 1, angle 0 and Normal island
      // detection. An unrecognized name throws from Enum.Parse to the caller, because nothing here
      // catches it.
      var hatchPatternType = (HatchPatternType)Enum.Parse(typeof(HatchPatternType), sourceObjectInfo.GetPropertyData(_Prop_Hatch_Pattern_Type, PropertyDataType.Property).StringValue ?? HatchPatternType.CustomDefined.ToString());
      var hatchPatternName = sourceObjectInfo.GetPropertyData(_Prop_Hatch_Pattern_Name, PropertyDataType.Property).StringValue ?? "Solid";
      var patternScale = sourceObjectInfo.GetDoublePropertyValue(_Prop_Hatch_Pattern_Scale) ?? 1.0;
      var patternAngle = sourceObjectInfo.GetDoublePropertyValue(_Prop_Hatch_Angle, PropertyDataType.Property) ?? 0.0;
      var hatchStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), sourceObjectInfo.GetStringPropertyValue(_Prop_Hatch_Island_Detection, PropertyDataType.Property, HatchStyle.Normal.ToString()));
      // Only the text after the last '|' is kept, so an xref-dependent name such as "Site|Walls"
      // becomes "Walls", a layer name that can exist in the target drawing.
      var layerName = sourceObjectInfo.Layer.Name.Split('|').Last();
      AddHatchToBlockTableRecord(transaction, newBlockTableRecord, settings, layerName, hatchPatternName, hatchPatternType, hatchStyle, patternScale, patternAngle);
    }

    /// <summary>
    /// Adds Hatch Object to Transaction.
    /// </summary>
    /// <param name="transaction"></param>
    /// <param name="newBlockTableRecord"></param>
    /// <param name="settings"></param>
    /// <param name="layerName"></param>
    /// <param name="hatchPatternName"></param>
    /// <param name="hatchPatternType"></param>
    /// <param name="hatchStyle"></param>
    /// <param name="patternScale"></param>
    /// <param name="patternAngle"></param>
    private static void AddHatchToBlockTableRecord(
      Transaction transaction,
      BlockTableRecord newBlockTableRecord,
      DataWizardSettings settings,
      string layerName = "0",
      string hatchPatternName = "Solid",
      HatchPatternType hatchPatternType = HatchPatternType.CustomDefined,
      HatchStyle hatchStyle = HatchStyle.Normal,
      double patternScale = 1.0,
      double patternAngle = 1.0
      )
    {
      // The hatch fills one cell of the graphics column. With width 10 and row height 2, the
      // boundary corners are (0,0), (10,0), (10,2) and (0,2).
      var graphicsColumnWidth = settings.GraphicsColumnWidth;
      var graphicsRowHeight = settings.GetGraphicsRowHeight();
      using Autodesk.AutoCAD.DatabaseServices.Polyline boundaryPolyline = new Autodesk.AutoCAD.DatabaseServices.Polyline(4);
      boundaryPolyline.AddVertexAt(0, Point2d.Origin, 0.0, 0.0, 0.0);
      boundaryPolyline.AddVertexAt(1, new Point2d(graphicsColumnWidth, 0.0), 0.0, 0.0, 0.0);
      boundaryPolyline.AddVertexAt(2, new Point2d(graphicsColumnWidth, graphicsRowHeight), 0.0, 0.0, 0.0);
      boundaryPolyline.AddVertexAt(3, new Point2d(0.0, graphicsRowHeight), 0.0, 0.0, 0.0);
      boundaryPolyline.Closed = true;
      // The boundary must be appended before AppendLoop, because the loop is given by the
      // polyline's ObjectId, which it only gets once it is in the block record.
      AddNewObject(transaction, newBlockTableRecord, boundaryPolyline);
      using Hatch hatch = new Hatch();
      AddNewObject(transaction, newBlockTableRecord, hatch);
      // The stored scale is multiplied by the settings' hatch scale. A source scale of 2 with a
      // settings scale of 0.5 gives a pattern scale of 1.
      hatch.PatternScale = patternScale * settings.GetHatchScale();
      hatch.HatchStyle = hatchStyle;
      hatch.PatternAngle = patternAngle;
      try
      {
        // The requested type is tried first, then CustomDefined, PreDefined and UserDefined with
        // the same pattern name. If every attempt throws, the failures are swallowed and the hatch
        // carries on without a pattern set by this call.
        hatch.SetHatchPattern(hatchPatternType, hatchPatternName);
      }
      catch
      {
        try
        {
          hatch.SetHatchPattern(HatchPatternType.CustomDefined, hatchPatternName);
        }
        catch
        {
          try
          {
            hatch.SetHatchPattern(HatchPatternType.PreDefined, hatchPatternName);
          }
          catch
          {
            try
            {
              hatch.SetHatchPattern(HatchPatternType.UserDefined, hatchPatternName);
            }
            catch { }
          }
        }
      }
      // The hatch is made non-associative so that erasing the temporary boundary after evaluation
      // leaves the hatch geometry in place.
      hatch.Associative = false;
      var boundaryIds = new ObjectIdCollection(new ObjectId[] { boundaryPolyline.Id });
      hatch.AppendLoop(HatchLoopTypes.Outermost, boundaryIds);
      try
      {
        // If the layer does not exist in the target drawing, the exception is swallowed and the
        // hatch keeps the layer it already had.
        hatch.Layer = layerName;
      }
      catch { }
      // Scale, style and angle are set before the pattern, so evaluation uses them.
      hatch.EvaluateHatch(true);
      // The polyline only served as the loop source. It is erased once the hatch is evaluated, so
      // only the hatch stays in the block.
      boundaryPolyline.Erase();
    }

    /// <summary>
    /// Appending gives the entity an ObjectId in the block record, which must already be open for
    /// write. Registering it with the transaction then makes it commit or abort together with the
    /// rest of the work.
    /// </summary>
    private static void AddNewObject(Transaction transaction, BlockTableRecord blockTableRecord, Entity entity)
    {
      _ = blockTableRecord.AppendEntity(entity);
      transaction.AddNewlyCreatedDBObject(entity, true);
    }

    private static void ApplyLinetypeAndWeightProperties(DBObjectInfo sourceObjectInfo, Entity entity)
    {
      try
      {
        // The linetype and line weight share one try block. If the linetype assignment throws, for
        // example because that linetype is not loaded, the weight is skipped too. Weights are
        // stored as enum names such as "LineWeight020".
        entity.Linetype = sourceObjectInfo.GetStringPropertyValue(_Prop_Linetype_Name, PropertyDataType.Property, "Continuous");
        entity.LineWeight = (LineWeight)Enum.Parse(typeof(LineWeight), sourceObjectInfo.GetStringPropertyValue(_Prop_Linetype_Weight, PropertyDataType.Property, LineWeight.LineWeight020.ToString()));
      }
      catch { }
    }

    private static void ApplyLayerAndLinetypeScaleProperties(DBObjectInfo sourceObjectInfo, Entity entity, DataWizardSettings settings = null)
    {
      try
      {
        // The layer assignment comes first in one try block. If the layer is missing in the
        // target, the linetype scale, linetype and weight are all skipped and the entity keeps its
        // defaults.
        var layerName = sourceObjectInfo.Layer.Name.Split('|').Last();
        entity.Layer = layerName;
        // Linetype scale is the source scale (1 if missing) times the settings scale (1 when no
        // settings are passed). For example, 2 × 0.5 gives 1.
        entity.LinetypeScale = (sourceObjectInfo.GetDoublePropertyValue(_Prop_Linetype_Scale) ?? 1) * (settings?.GetLinetypeScale() ?? 1);
        ApplyLinetypeAndWeightProperties(sourceObjectInfo, entity);
      }
      catch { }
    }

    private static void ApplyColorProperty(DBObjectInfo sourceObjectInfo, Entity entity)
    {
      try
      {
        // The color is stored as "R-G-B" text, with "0-0-0" passed as the fallback. For example,
        // "255-128-0" becomes Color.FromRgb(255, 128, 0). Fewer than three parts, or a value
        // outside 0–255, throws, and the entity keeps its current color.
        var parts = sourceObjectInfo.GetStringPropertyValue(_Prop_Linetype_Color, PropertyDataType.Property, "0-0-0").Split('-').ToArray();
        var colorValue = Color.FromRgb(byte.Parse(parts[0]), byte.Parse(parts[1]), byte.Parse(parts[2]));
        entity.Color = colorValue;
      }
      catch { }
    }

    private static void WriteBlockReferenceOwnerTableData(Transaction transaction, long tableHandle, ObjectId blockReferenceId)
    {
      // The reference is opened for write even if it sits on a locked layer. Its block table
      // record id and the table handle are then passed on to WriteBlockTableRecordOwnerTableData.
      using var blockReferenceEntity = transaction.GetObject(blockReferenceId, OpenMode.ForWrite, false, true) as BlockReference;
      WriteBlockTableRecordOwnerTableData(transaction, blockReferenceEntity.BlockTableRecord, tableHandle);
    }

    private static string GetBlockName()
    {
      // A new GUID per call keeps every generated block name unique, so adding it to the block
      // table does not collide with an existing record.
      return "DataWizardBlock-" + Guid.NewGuid().ToString();
    }

    private static ObjectId CreateNewCogoPointBlockTableRecordWithColorAndLinetypeAndCreateReferene(
      Transaction transaction,
      Database database,
      DBObjectInfo sourceObjectInfo,
      Autodesk.Civil.DatabaseServices.CogoPoint cogoPoint,
      DataWizardSettings settings
    )
    {
      ObjectId retVal;
      // A point without a style has no marker to reproduce, so ObjectId.Null is returned and
      // nothing is created.
      if (cogoPoint.StyleId.Equals(ObjectId.Null))
      {
        retVal = ObjectId.Null;
      }
      else
      {
        using (var style = transaction.GetObject(cogoPoint.StyleId, OpenMode.ForRead) as PointStyle)
        {
          if (style.MarkerType == PointMarkerDisplayType.UseSymbolForMarker)
          {
            using BlockTable bt = transaction.GetObject(database.BlockTableId, OpenMode.ForWrite) as BlockTable;
            // The marker symbol is looked up by name in the target block table. It is then wrapped
            // through CreateNewBlockTableRecordWithColorAndLinetypeAndCreateReference with a scale
            // derived from the point style.
            var id = bt[style.MarkerSymbolName];
            var scale = GetCogoPointScale(style, id, database, settings);
            retVal = CreateNewBlockTableRecordWithColorAndLinetypeAndCreateReference(transaction, database, sourceObjectInfo, id, scale);
          }
          else
          {
            // Create an empty block table record.
            using BlockTableRecord blockTableRecord = new BlockTableRecord();
            blockTableRecord.Name = GetBlockName();
            using (BlockTable blockTable = database.BlockTableId.GetObject(OpenMode.ForWrite) as BlockTable)
            {
              _ = blockTable.Add(blockTableRecord);
              transaction.AddNewlyCreatedDBObject(blockTableRecord, true);
            }

            // Custom markers are rebuilt from unit-sized lines around the origin. A vertical
            // marker is a 0.5-long line upward, a plus is two 2-long axis lines, and an X is two
            // diagonals from ±0.7 to ±0.7. Any other CustomMarkerStyle adds no lines here.
            if (style.CustomMarkerStyle == CustomMarkerType.CustomMarkerVertical)
            {
              using Line line = new Line(Point3d.Origin, new Point3d(0, 0.5, 0));
              AddNewObject(transaction, blockTableRecord, line);
              ApplyLayerAndLinetypeScaleProperties(sourceObjectInfo, line, settings);
            }
            else if (style.CustomMarkerStyle == CustomMarkerType.CustomMarkerPlus)
            {
              using (Line line1 = new Line(new Point3d(0, -1, 0), new Point3d(0, 1, 0)))
              {
                AddNewObject(transaction, blockTableRecord, line1);
                ApplyLayerAndLinetypeScaleProperties(sourceObjectInfo, line1, settings);
              }
              using (Line line2 = new Line(new Point3d(-1, 0, 0), new Point3d(1, 0, 0)))
              {
                AddNewObject(transaction, blockTableRecord, line2);
                ApplyLayerAndLinetypeScaleProperties(sourceObjectInfo, line2, settings);
              }
            }
            else if (style.CustomMarkerStyle == CustomMarkerType.CustomMarkerX)
            {
              using Line line1 = new Line(new Point3d(-0.7, -0.7, 0), new Point3d(0.7, 0.7, 0));
              AddNewObject(transaction, blockTableRecord, line1);
              ApplyLayerAndLinetypeScaleProperties(sourceObjectInfo, line1, settings);
              using Line line2 = new Line(new Point3d(-0.7, 0.7, 0), new Point3d(0.7, -0.7, 0));
              AddNewObject(transaction, blockTableRecord, line2);
              ApplyLayerAndLinetypeScaleProperties(sourceObjectInfo, line2, settings);
            }

            // The superimposed shapes are a circle of radius 0.5 and a square of side 1, both
            // centred on the origin. The Both style draws the two of them.
            if (style.CustomMarkerSuperimposeStyle == CustomMarkerSuperimposeType.Circle
              || style.CustomMarkerSuperimposeStyle == CustomMarkerSuperimposeType.Both)
            {
              using Circle circle = new Circle(Point3d.Origin, Vector3d.ZAxis, 0.5);
              AddNewObject(transaction, blockTableRecord, circle);
              ApplyLayerAndLinetypeScaleProperties(sourceObjectInfo, circle, settings);
            }
            if (style.CustomMarkerSuperimposeStyle == CustomMarkerSuperimposeType.Square
              || style.CustomMarkerSuperimposeStyle == CustomMarkerSuperimposeType.Both)
            {
              using Line line1 = new Line(new Point3d(-0.5, -0.5, 0), new Point3d(0.5, -0.5, 0));
              AddNewObject(transaction, blockTableRecord, line1);
              ApplyLayerAndLinetypeScaleProperties(sourceObjectInfo, line1, settings);
              using Line line2 = new Line(new Point3d(0.5, -0.5, 0), new Point3d(0.5, 0.5, 0));
              AddNewObject(transaction, blockTableRecord, line2);
              ApplyLayerAndLinetypeScaleProperties(sourceObjectInfo, line2, settings);
              using Line line3 = new Line(new Point3d(0.5, 0.5, 0), new Point3d(-0.5, 0.5, 0));
              AddNewObject(transaction, blockTableRecord, line3);
              ApplyLayerAndLinetypeScaleProperties(sourceObjectInfo, line3, settings);
              using Line line4 = new Line(new Point3d(-0.5, 0.5, 0), new Point3d(-0.5, -0.5, 0));
              AddNewObject(transaction, blockTableRecord, line4);
              ApplyLayerAndLinetypeScaleProperties(sourceObjectInfo, line4, settings);
            }

            // The finished marker block is placed in model space at the origin. The returned id is
            // that of the reference, not of the block table record.
            using (BlockTableRecord btr = GetModelSpaceBlockTableRecord(transaction, database, OpenMode.ForWrite))
            using (BlockReference blockReference = new BlockReference(Point3d.Origin, blockTableRecord.Id))
            {
              AddNewObject(transaction, btr, blockReference);
              retVal = blockReference.Id;
            }
          }
        }
      }
      return retVal;
    }

    private static Scale3d GetCogoPointScale(PointStyle style, ObjectId blockTableRecordId, Database database, DataWizardSettings settings)
    {
      // heightScale normalizes the symbol block to unit height. A block 4 units tall gives 0.25,
      // and when the bounds are unavailable it stays 1.
      var heightScale = 1.0;
      using (BlockReference sourceBlockReference = new BlockReference(Point3d.Origin, blockTableRecordId))
      {
        if (sourceBlockReference.Bounds.HasValue)
        {
          var bounds = sourceBlockReference.Bounds.Value;
          var height = Math.Abs(bounds.MaxPoint.Y - bounds.MinPoint.Y);
          heightScale = 1.0 / height;
        }
      }

      var scale = new Scale3d(1.0);
      switch (style.SizeType)
      {
        case MarkerSizeType.Page:
        case MarkerSizeType.Plot:
          // Page and Plot sizes use MarkerSize × current annotation scale × heightScale. For
          // example, 2 × 0.5 × 0.25 gives a uniform scale of 0.25.
          scale *= style.MarkerSize * database.Cannoscale.Scale * heightScale;
          break;
        case MarkerSizeType.Drawing:
          // Drawing size converts the marker size from paper units to drawing units. Metres use
          // the metres-to-millimetres factor of 1000, and feet use the feet-to-inches factor of
          // 12.
          scale *= style.MarkerSize * GetDrawingToPaperUnitConversion() * heightScale;
          break;
        case MarkerSizeType.Fixed:
          // Fixed size takes the style's per-axis scale times the annotation scale and ignores
          // heightScale.
          scale = new Scale3d(style.MarkerFixedScale.X, style.MarkerFixedScale.Y, style.MarkerFixedScale.Z);
          scale *= database.Cannoscale.Scale;
          break;
        default:
          throw new InvalidOperationException();
      }

      // When a viewport is found, this factor swaps the database's annotation scale for the
      // viewport's. With 0.5 in the database and 0.25 in the viewport, the scale is multiplied by
      // 0.5, so the result behaves as if 0.25 had been used throughout.
      if (style.SizeType is MarkerSizeType.Page or MarkerSizeType.Plot or MarkerSizeType.Fixed)
      {
        using Transaction tr = database.TransactionManager.StartTransaction();
        var activeViewport = settings.SourceSettings.GetViewport(tr, database);
        if (activeViewport is not null)
        {
          scale *= activeViewport.AnnotationScale.Scale / database.Cannoscale.Scale;
        }
      }

      return scale;
    }

    private static double GetDrawingToPaperUnitConversion()
    {
      // Only Meters and Feet drawing units are handled; any other unit from CivilDocument throws
      // InvalidOperationException.
      var unit = CivilDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;
      switch (unit)
      {
        case Autodesk.Civil.Settings.DrawingUnitType.Meters:
          return UnitsConverter.GetConversionFactor(UnitsValue.Meters, UnitsValue.Millimeters);
        case Autodesk.Civil.Settings.DrawingUnitType.Feet:
          return UnitsConverter.GetConversionFactor(UnitsValue.Feet, UnitsValue.Inches);
        default:
          throw new InvalidOperationException();
      }
    }

    private static Autodesk.AutoCAD.DatabaseServices.ObjectContext GetAnnotationContext(Database database)
    {
      // Returns the first annotation scale whose Scale is exactly 1. First throws
      // InvalidOperationException if the drawing has no such scale.
      return database.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES").Cast<AnnotationScale>().First(oc => oc.Scale == 1);
    }

    private static ObjectId CreateNewBlockTableRecordWithColorAndLinetypeAndCreateReference(
      Transaction transaction,
      Database database,
      DBObjectInfo sourceObjectInfo,
      ObjectId blockTableRecordId,
      Scale3d? scale = null
    )
    {
      // A nested structure is built. A new uniquely named block holds a reference to the source
      // block, and model space then gets a reference to that new block.
      using var bt = transaction.GetObject(database.BlockTableId, OpenMode.ForWrite) as BlockTable;
      using var blockTableRecord = new BlockTableRecord();
      blockTableRecord.Name = GetBlockName();
      _ = bt.Add(blockTableRecord);
      transaction.AddNewlyCreatedDBObject(blockTableRecord, true);

      using var blockReference = new BlockReference(Point3d.Origin, blockTableRecordId);
      AddNewObject(transaction, blockTableRecord, blockReference);
      // No settings are passed here, so the linetype scale comes from the source property alone.
      ApplyLayerAndLinetypeScaleProperties(sourceObjectInfo, blockReference);
      using (var sourceBlockTableRecord = transaction.GetObject(blockTableRecordId, OpenMode.ForRead) as BlockTableRecord)
      {
        // A context is added only when the source block is annotative.
        if (sourceBlockTableRecord.Annotative == AnnotativeStates.True)
        {
          blockReference.AddContext(GetAnnotationContext(database));
        }
      }
      if (scale.HasValue)
      {
        // The scale is applied before the attributes are created, so SetAttributeFromBlock
        // positions each attribute using the already scaled BlockTransform.
        blockReference.ScaleFactors *= scale.Value;
      }

      if (sourceObjectInfo.Properties.Count > 0)
      {
        var attrDefClass = Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(AttributeDefinition));
        // attrDefs is a lazy query, so it is run again and its definitions reopened for each
        // attribute property the loop looks up.
        var attrObjectDefIds = ((blockTableRecordId.GetObject(OpenMode.ForRead) as BlockTableRecord).Cast<ObjectId>()).Where(id => id.ObjectClass == attrDefClass);
        var attrDefs = attrObjectDefIds.Select(id => id.GetObject(OpenMode.ForRead) as AttributeDefinition);

        foreach (var attrData in sourceObjectInfo.Properties.Where(p => p.Type == PropertyDataType.AttributeReference))
        {
          // Attribute properties are matched to definitions by comparing the definition Tag with
          // the property's display name. Properties with no matching tag are skipped. A value that
          // is not a string becomes null text.
          var attrDef = attrDefs.FirstOrDefault(d => d.Tag == attrData.PropertyDisplayName);
          if (attrDef is not null)
          {
            using var attrReference = new AttributeReference();
            attrReference.SetAttributeFromBlock(attrDef, blockReference.BlockTransform);
            attrReference.TextString = attrData.Value as string;
            attrReference.Tag = attrDef.Tag;
            _ = blockReference.AttributeCollection.AppendAttribute(attrReference);
            transaction.AddNewlyCreatedDBObject(attrReference, true);
          }
        }
      }

      // The wrapper block goes into model space at the origin, and the id of this outer reference
      // is returned.
      using (BlockTableRecord btr = GetModelSpaceBlockTableRecord(transaction, database, OpenMode.ForWrite))
      using (BlockReference blockReference2 = new BlockReference(Point3d.Origin, blockTableRecord.Id))
      {
        AddNewObject(transaction, btr, blockReference2);
        return blockReference2.Id;
      }
    }

    private static Database GetOrOpenExternalDatabase(Dictionary<string, Database> externalDatabases, DBObjectInfo sourceObjectInfo)
    {
      // Opened databases are cached by file path, so each external drawing is read at most once
      // per dictionary.
      if (externalDatabases.ContainsKey(sourceObjectInfo.DatabaseInfo.FilePath))
      {
        return externalDatabases[sourceObjectInfo.DatabaseInfo.FilePath];
      }

      try
      {
        // A side database with no default drawing and no document is read with full sharing. It is
        // cached only after a successful read.
        var externalDB = new Database(false, true);
        externalDB.ReadDwgFile(sourceObjectInfo.DatabaseInfo.FilePath, Autodesk.AutoCAD.DatabaseServices.FileOpenMode.OpenForReadAndAllShare, true, null);
        externalDatabases.Add(sourceObjectInfo.DatabaseInfo.FilePath, externalDB);
        return externalDB;
      }
      catch
      {
        // On any read failure, null is returned and nothing is cached, so a later call for the
        // same path tries to open the file again.
        return null;
      }
    }

    #endregion Methods
  }
}
