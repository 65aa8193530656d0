/*
 * Places matchline blocks and matchview clip boundaries on sheet layouts and sets up the
 * paper-space viewports they belong to. AddMatchlineToDrawing inserts a block, fills its
 * attributes with a station label or with sheet set fields from CreateFieldAndAddToAttribute, then
 * rotates and possibly flips it and registers it with SheetGenerator. SetupNextBlockForFrame
 * reuses an existing viewport, picked by its position from the top of the layout, or creates one.
 * It sizes the viewport from a block's extents, stored geometry or a stacked grid, and sets an
 * annotation scale found or created by GetAnnotationScaleForLayout. AddMatchview copies a polyline
 * into the layout, using the transform from TransformCalculationMatchline, and makes the copy the
 * viewport's clip boundary. Most work runs in the caller's transaction, while
 * ImportBlockDefinition copies a block from the template drawing into the main database.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using TELBEZO.C3D.Shared2021;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class Layouts : AddinHelper
    {
        /// <summary>
        /// Inserts one matchline block at matchlinePosition on the layout and fills its attributes
        /// from the block definition. It turns the block so it follows the matchline's rotation and
        /// registers it against the source polyline and the viewport. The layout record must be
        /// open for write for AppendEntity to succeed.
        /// </summary>
        private void AddMatchlineToDrawing(
            Autodesk.AutoCAD.DatabaseServices.Transaction transaction, 
            Autodesk.AutoCAD.DatabaseServices.Database mainDatabase,
            AutoCADBlockDefinition sheetBlockDefinition, 
            SheetGeneratorPolyline matchlinePolyline, 
            Autodesk.AutoCAD.DatabaseServices.BlockTableRecord layoutObject, 
            Autodesk.AutoCAD.DatabaseServices.Viewport viewport,
            string matchlineStationLabel,
            AdjacentSheetInfo adjacentSheetInfo,
            string sheetName,
            Autodesk.AutoCAD.Geometry.Point3d matchlinePosition,
            double rotation)
        {
            // The reference is appended and added to the transaction before its attributes, so it
            // has an ObjectId and a BlockTransform for the attributes to use.
            using (BlockReference blockReference = new BlockReference(matchlinePosition, sheetBlockDefinition.ID))
            {
                layoutObject.AppendEntity(blockReference);
                transaction.AddNewlyCreatedDBObject(blockReference, true);

                // Each attribute definition of the block gets one attribute reference, whether or
                // not a value is set for it below.
                foreach (ObjectId id in SheetGenerator.GetAttributeDefinitionIds(transaction, sheetBlockDefinition.ID))
                {
                    using (AttributeDefinition attributeDefinition = transaction.GetObject(id, OpenMode.ForRead) as AttributeDefinition)
                    {
                        using (AttributeReference attributeReference = new AttributeReference())
                        {
                            // Copies the definition's text, style and position into the reference,
                            // placed with the block's current transform; the rotation further down
                            // then moves the attributes with the block.
                            attributeReference.SetAttributeFromBlock(attributeDefinition, blockReference.BlockTransform);
                            blockReference.AttributeCollection.AppendAttribute(attributeReference);

                            // The prompt text, not the tag, decides what goes into the attribute.
                            // Prompts that match none of the three constants keep the definition's
                            // default text.
                            if (attributeDefinition.Prompt.Equals(HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineBlockStationAttribute))
                            {
                                attributeReference.TextString = matchlineStationLabel;
                            }
                            else if (adjacentSheetInfo != null && attributeDefinition.Prompt.Equals(HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineBlockAdjacentSheetNameAttribute))
                            {
                                // Name and number attributes get a sheet set field rather than
                                // fixed text, and only when adjacent sheet info is present;
                                // without it they keep their defaults.
                                CreateFieldAndAddToAttribute(transaction, mainDatabase, attributeReference, sheetName, "Name", adjacentSheetInfo);
                            }
                            else if (adjacentSheetInfo != null && attributeDefinition.Prompt.Equals(HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineBlockAdjacentSheetNumberAttribute))
                            {
                                CreateFieldAndAddToAttribute(transaction, mainDatabase, attributeReference, sheetName, "Number", adjacentSheetInfo);
                            }

                            // Each attribute reference is added to the transaction only after its
                            // text or field is set.
                            transaction.AddNewlyCreatedDBObject(attributeReference, true);
                        }
                    }
                }

                // Flipping only applies when the rotation lies strictly between π/2 and 3π/2, the
                // range in which the block would read upside down. For example, a rotation of 3.49
                // rad (about 200°) is in range, and after the flip it becomes about 0.35 rad
                // (20°). Exactly π/2 or 3π/2 is not flipped.
                if (!String.Equals(HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineBlockFlipStateAttribute, "FALSE") && (rotation > Math.PI / 2) && (rotation < Math.PI * 1.5))
                {
                    // If the dynamic block has a flipped state, set it to the flipped state.
                    DynamicBlockReferenceProperty dynamicBlockReferenceProperty =
                        SheetGenerator.GetDynamicBlockProperties(blockReference).FirstOrDefault(dynamicProperty => dynamicProperty.PropertyName.Equals("Visibility"));

                    // If the block has no Visibility parameter, nothing is changed and the
                    // rotation stays as it is.
                    if (dynamicBlockReferenceProperty != null)
                    {
                        // Switches to the first allowed visibility state that differs from the
                        // current one. With two states this toggles between them; if the only
                        // allowed value is the current one, the value stays the same.
                        foreach (object value in (object[])dynamicBlockReferenceProperty.GetAllowedValues())
                        {
                            if (dynamicBlockReferenceProperty.Value.Equals(value))
                                continue;

                            dynamicBlockReferenceProperty.Value = value;

                            break;
                        }

                        // Taking π off the rotation turns the flipped block a half turn back, so
                        // it reads upright and still lies along the line.
                        rotation -= Math.PI;
                    }
                }

                // rotate the Matchline block
                Autodesk.AutoCAD.Geometry.Matrix3d rotationMatrix = Autodesk.AutoCAD.Geometry.Matrix3d.Rotation(-rotation, Autodesk.AutoCAD.Geometry.Vector3d.ZAxis, matchlinePosition);
                // The rotation matrix uses -rotation, so a positive rotation turns the block
                // clockwise about its insertion point; attribute references in its collection are
                // transformed with it.
                blockReference.TransformBy(rotationMatrix);
                blockReference.Layer = HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineBlockLayer;

                // Plan viewshape polylines give a plan matchline block type. Every other polyline
                // type is registered as a profile view matchline block.
                SheetGeneratorEntityType matchlineSheetGeneratorEntityType = matchlinePolyline.GetEntityType() == SheetGeneratorEntityType.PlanViewshape ? SheetGeneratorEntityType.PlanViewshapeMatchlineBlock : SheetGeneratorEntityType.ProfileViewMatchlineBlock;

                SheetGenerator.RegisterEntity(transaction, matchlineSheetGeneratorEntityType, blockReference.ObjectId, matchlinePolyline.GetSourceId(), matchlinePolyline.GetIndex(), viewport.ObjectId);
            }
        }

        /// <summary>
        /// Attaches a sheet set field to the attribute, so the adjacent sheet's name or number is
        /// shown and can be updated. The prefix picks which one, "Name" or "Number". If
        /// adjacentSheetInfo is null or sheetName is blank, nothing is done and the attribute keeps
        /// its text.
        /// </summary>
        private void CreateFieldAndAddToAttribute(
            Autodesk.AutoCAD.DatabaseServices.Transaction transaction, 
            Autodesk.AutoCAD.DatabaseServices.Database database, 
            Autodesk.AutoCAD.DatabaseServices.AttributeReference attributeReference, 
            string sheetName,
            string prefix,
            AdjacentSheetInfo adjacentSheetInfo)
        {
            if ((adjacentSheetInfo != null) && (!String.IsNullOrWhiteSpace(sheetName)))
            {
                // The field code joins the sheet set file constant, the sheet name, the adjacent
                // sheet's ID, the prefix and its value with colons inside the %< ... >% field
                // delimiters.
                using (Autodesk.AutoCAD.DatabaseServices.Field field = new Autodesk.AutoCAD.DatabaseServices.Field("%<\\_ObjId " + HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.SheetSetFile + ":_Sheet:" + sheetName + ":" + adjacentSheetInfo.ID + ":" + prefix + ":" + adjacentSheetInfo.Value + "%>%"))
                {
                    field.EvaluationOption = Autodesk.AutoCAD.DatabaseServices.FieldEvaluationOptions.Automatic;
                    // The field is evaluated right away against the target database, so the
                    // attribute shows a value before any later regeneration.
                    field.Evaluate((int)Autodesk.AutoCAD.DatabaseServices.FieldEvaluationOptions.Automatic, database);

                    attributeReference.SetField(field);

                    // The field is added to the transaction after SetField has attached it to the
                    // attribute.
                    transaction.AddNewlyCreatedDBObject(field, true);
                }
            }
        }

        /// <summary>
        /// Returns the ids of block references, not viewports. A reference is kept when it sits in
        /// the given layout's block table record and its insertion point falls inside the main
        /// viewport's stored bounds, edges included. It returns an empty list when nothing matches.
        /// </summary>
        private static List<ObjectId> FindAttachedViewports(Autodesk.AutoCAD.DatabaseServices.Database database, BlockTableRecord layout, Autodesk.AutoCAD.DatabaseServices.Viewport mainViewport, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, List<SheetGeneratorBlockReference> blockReferences)
        {
            List<ObjectId> result = new List<ObjectId>();

            ViewportGeometry matchViewportGeometry = SheetGenerator.GetViewportGeometry(mainViewport.ObjectId, database, transaction);

            foreach (SheetGeneratorBlockReference BlockReference in blockReferences)
            {
                using (var match = transaction.GetObject(BlockReference.ID, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockReference)
                {
                    // BlockId is the id of the space that owns the reference, so this keeps only
                    // references placed on this layout.
                    if (match.BlockId.Equals(layout.ObjectId))
                    {
                        if (match.Position.X >= matchViewportGeometry.MinX &&
                            match.Position.Y >= matchViewportGeometry.MinY &&
                            match.Position.X <= matchViewportGeometry.MaxX &&
                            match.Position.Y <= matchViewportGeometry.MaxY)
                        {
                            result.Add(match.ObjectId);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the matchview polyline onto the layout, sets its transform, registers it as a
        /// matchline or a matchview, and makes it the viewport's non-rectangular clip boundary. If
        /// the id does not open as a Polyline, nothing happens. The viewport must be open for
        /// write.
        /// </summary>
        private static void AddMatchview(
            Autodesk.AutoCAD.DatabaseServices.Transaction transaction, 
            Autodesk.AutoCAD.DatabaseServices.Database database, 
            List<SheetGeneratorPolyline> polylines, 
            Autodesk.AutoCAD.DatabaseServices.Viewport viewport, 
            Autodesk.AutoCAD.DatabaseServices.BlockReference blockReference, 
            SheetGeneratorPolyline matchview, 
            bool matchviewIsMatch, 
            Autodesk.AutoCAD.DatabaseServices.BlockTableRecord layoutObject,
            Autodesk.AutoCAD.Geometry.Matrix3d transformMatrix)
        {
            using (var polylineObject = transaction.GetObject(matchview.ID, OpenMode.ForRead) as Polyline)
            {
                if (polylineObject != null)
                {
                    // The source polyline is only read. A clone is transformed and appended, so
                    // the model-space original keeps its place.
                    using (Polyline matchviewPlineCopy = polylineObject.Clone() as Polyline)
                    {
                        Matrix3d transform = TransformCalculationMatchline(viewport, blockReference, transformMatrix);

                        matchviewPlineCopy.TransformBy(transform);

                        layoutObject.AppendEntity(matchviewPlineCopy);
                        transaction.AddNewlyCreatedDBObject(matchviewPlineCopy, true);

                        SheetGenerator.RegisterEntity(transaction, (matchviewIsMatch ? SheetGeneratorEntityType.ProfileViewMatchline : SheetGeneratorEntityType.ProfileViewMatchview), matchviewPlineCopy.ObjectId, matchview.GetSourceId(), matchview.GetIndex(), viewport.ObjectId);

                        // The clip entity must already be in the database before it is set as the
                        // boundary, which is why this comes after AddNewlyCreatedDBObject.
                        viewport.NonRectClipEntityId = matchviewPlineCopy.ObjectId;
                        viewport.NonRectClipOn = true;
                        // The viewport takes the clip polyline's layer, so both share the same
                        // layer settings.
                        viewport.Layer = matchviewPlineCopy.Layer;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the viewport to use for the next frame. It reuses the existing viewport at index
        /// columnCount, counted from the top of the layout, and creates a new one when there are
        /// too few. Size and position come from the block reference's extents when one is given.
        /// Otherwise a reused viewport takes its stored geometry and a new one takes a grid slot.
        /// </summary>
        private static ObjectId SetupNextBlockForFrame(Autodesk.AutoCAD.DatabaseServices.Database database,
            Autodesk.AutoCAD.DatabaseServices.Transaction transaction,
            Autodesk.AutoCAD.DatabaseServices.Layout layout,
            double scale,
            Autodesk.AutoCAD.DatabaseServices.BlockTableRecord layoutObject,
            Autodesk.AutoCAD.DatabaseServices.BlockReference blockReference,
            int columnCount,
            int rowCount)
        {
            var viewportID = default(Autodesk.AutoCAD.DatabaseServices.ObjectId);

            Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection viewportIds = layout.GetViewports();

            List<Autodesk.AutoCAD.DatabaseServices.ObjectId> existingViewports = new List<ObjectId>();

            // Starts at index 1, so the first viewport in the collection, the layout's own
            // paper-space viewport, is never reused.
            for (int i = 1; i < viewportIds.Count; i++)
            {
                existingViewports.Add(viewportIds[i]);
            }

            // Sorting on negative top Y puts the highest viewport first, so columnCount 0 picks
            // the topmost viewport on the sheet.
            existingViewports = existingViewports.OrderBy(o => -GetMaxYForViewport(transaction, o)).ToList();

            if (columnCount < existingViewports.Count)
            {
                viewportID = existingViewports[columnCount];

                using (var viewport = transaction.GetObject(viewportID, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Viewport)
                {
                    viewport.Locked = false;
                    // The old clip has to be turned off and detached before the viewport can be
                    // resized and moved; the old boundary entity is then deleted.
                    viewport.NonRectClipOn = false; // needed to move the viewport.

                    Autodesk.AutoCAD.DatabaseServices.ObjectId ncEntity = viewport.NonRectClipEntityId;

                    viewport.NonRectClipEntityId = ObjectId.Null;

                    if (!ncEntity.Equals(Autodesk.AutoCAD.DatabaseServices.ObjectId.Null))
                    {
                        SheetGenerator.DeleteEntity(layoutObject.ObjectId, transaction, ncEntity);
                    }

                    if (blockReference == null)
                    {
                        // When no stored geometry is found for the viewport, it keeps its present
                        // size and position.
                        ViewportGeometry geometry = SheetGenerator.GetViewportGeometry(viewportID, database, transaction);

                        if (geometry != null)
                        {
                            ResizeAndMoveViewport(viewport, geometry);
                        }
                    }
                    else
                    {
                        ResizeAndMoveViewport(viewport, blockReference.GeometricExtents);
                    }

                    // Reused and new viewports both get the annotation scale matching the drawing
                    // scale.
                    viewport.AnnotationScale = GetAnnotationScaleForLayout(database, scale);

                    viewport.UpdateDisplay();
                }
            }
            else
            {
                using (var viewport = new Autodesk.AutoCAD.DatabaseServices.Viewport())
                {
                    if (blockReference == null)
                    {
                        // With no block to fit, the new viewport takes a slot in a vertical stack
                        // on the layout sheet.
                        ResizeAndMoveViewport(viewport, layout, columnCount, rowCount);
                    }
                    else
                    {
                        ResizeAndMoveViewport(viewport, blockReference.GeometricExtents);
                    }

                    layoutObject.AppendEntity(viewport);
                    transaction.AddNewlyCreatedDBObject(viewport, true);

                    viewportID = viewport.ObjectId;

                    viewport.AnnotationScale = GetAnnotationScaleForLayout(database, scale);
                    viewport.UpdateDisplay();
                }
            }

            return viewportID;
        }

        /// <summary>
        /// Finds an annotation scale for a drawing scale and creates one if none exists. For scale
        /// 50 it first looks for 1 drawing unit to 0.02 paper units, then for 1 paper unit to 50
        /// drawing units. Failing both, it adds a new scale named "1 = 50" to the drawing.
        /// </summary>
        private static AnnotationScale GetAnnotationScaleForLayout(Database database, double scale)
        {
            ObjectContextCollection collection = database.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES");
            AnnotationScale result = null;

            // A scale of 0 gives infinity here, which matches no existing paper unit value.
            double annotationScaleValue = 1 / scale;

            var annotationScales = collection.OfType<AnnotationScale>();

            result = annotationScales.Where(s => s.DrawingUnits.IsEqualTo(1)).FirstOrDefault(s => s.PaperUnits.IsEqualTo(annotationScaleValue));

            if (result == null)
            {
                // Fallback: a scale of 1 paper unit to scale drawing units, as made below.
                result = annotationScales.Where(s => s.PaperUnits.IsEqualTo(1)).FirstOrDefault(s => s.DrawingUnits.IsEqualTo(scale));
            }

            if (result == null)
            {
                result = new AnnotationScale();
                String contextName = String.Format("1 = {0}", scale);

                result.PaperUnits = 1.00D;
                result.DrawingUnits = scale;

                String suffix = contextName;
                int i = 0;

                // The name is made unique: if "1 = 50" is taken, it tries "1 = 50_v1", then "1 =
                // 50_v2", and so on.
                while (collection.HasContext(suffix))
                {
                    i++;
                    suffix = String.Format("{0}_v{1}", contextName, i);
                }

                result.Name = suffix;

                collection.AddContext(result);
            }

            return result;
        }

        /// <summary>
        /// Returns the top edge of the viewport's geometric extents. SetupNextBlockForFrame uses it
        /// only to order viewports from top to bottom.
        /// </summary>
        private static double GetMaxYForViewport(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.AutoCAD.DatabaseServices.ObjectId viewportId)
        {
            double result = 0;

            using (var viewport = transaction.GetObject(viewportId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Viewport)
            {
                result = viewport.GeometricExtents.MaxPoint.Y;
            }

            return result;
        }

        /// <summary>
        /// Turns the block so its X axis lies along the viewport twist angle. When xFlip is set, it
        /// also moves the block to the viewport's top-left corner.
        /// </summary>
        private static void OrientMatchlineBlock(Autodesk.AutoCAD.DatabaseServices.BlockReference blockReference, Autodesk.AutoCAD.DatabaseServices.Viewport viewport, bool xFlip)
        {
            // orient along the twist angle of the viewport.
            Autodesk.AutoCAD.Geometry.Vector3d xAxis = Autodesk.AutoCAD.Geometry.Vector3d.XAxis;

            // We use the X axis, since that is the X axis of the matchview block.

            var angle = xAxis.GetAngleTo(
                Autodesk.AutoCAD.Geometry.Vector3d.XAxis.TransformBy(blockReference.BlockTransform),
                Autodesk.AutoCAD.Geometry.Vector3d.ZAxis);

            // The rotation is the twist minus the block's current X-axis angle, so a block already
            // at the twist angle gets a zero rotation.
            Autodesk.AutoCAD.Geometry.Matrix3d rotationMatrix = Autodesk.AutoCAD.Geometry.Matrix3d.Rotation((viewport.TwistAngle - angle), Autodesk.AutoCAD.Geometry.Vector3d.ZAxis, blockReference.Position);
            blockReference.TransformBy(rotationMatrix);

            if (xFlip)
            {
                Autodesk.AutoCAD.Geometry.Point2d blockAlignmentPoint = SheetGenerator.GetBlockAlignmentPoint(blockReference);
                Autodesk.AutoCAD.DatabaseServices.Extents3d matchviewBlockExtents = blockReference.GeometricExtents;
                // Sets the reference point 1.1 times the alignment point's Y above the block's
                // lower-left extent corner, then 0.1 times its X to the left.
                Autodesk.AutoCAD.Geometry.Point3d matchlinePosition = matchviewBlockExtents.MinPoint.Add(Autodesk.AutoCAD.Geometry.Vector3d.YAxis.MultiplyBy(blockAlignmentPoint.Y * 1.1));

                matchlinePosition = matchlinePosition.Subtract(Autodesk.AutoCAD.Geometry.Vector3d.XAxis.MultiplyBy(blockAlignmentPoint.X * 0.1));

                matchviewBlockExtents = viewport.GeometricExtents;

                // The target is the viewport's top-left corner: its lower-left extent corner
                // raised by the viewport height.
                Autodesk.AutoCAD.Geometry.Point3d matchviewPosition = matchviewBlockExtents.MinPoint.Add(Autodesk.AutoCAD.Geometry.Vector3d.YAxis.MultiplyBy(viewport.Height));

                // Moves the block so its reference point lands on the viewport's top-left corner.
                blockReference.TransformBy(Autodesk.AutoCAD.Geometry.Matrix3d.Displacement(matchlinePosition.GetVectorTo(matchviewPosition)));
            }
        }

        /// <summary>
        /// Reads the template file name from SheetGenerator and imports the block definition named
        /// layoutName from that drawing into the main database. It deletes no viewports itself.
        /// </summary>
        private static void DeleteExistingViewports(string layoutName, Autodesk.AutoCAD.DatabaseServices.Database mainDatabase)
        {
            string fileName = SheetGenerator.GetTemplateFileName();

            ImportBlockDefinition(layoutName, mainDatabase, fileName);
        }

        /// <summary>
        /// Does nothing if the file does not exist. The template is read into a side database with
        /// no document, shared for reading, and disposed afterwards. Any exception while reading or
        /// importing is caught and not reported.
        /// </summary>
        private static void ImportBlockDefinition(string layoutName, Autodesk.AutoCAD.DatabaseServices.Database mainDatabase, string fileName)
        {
            if (System.IO.File.Exists(fileName))
            {
                using (Database sourceDatabase = new Database(false, true))
                {
                    try
                    {
                        sourceDatabase.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);

                        ImportBlockDefinition(SheetGenerator.GetBlockDefinition(sourceDatabase, layoutName), mainDatabase, sourceDatabase);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Deep-clones one block definition from the source drawing into the main database's block
        /// table. DuplicateRecordCloning.Ignore keeps any block of the same name already in the
        /// main drawing. A null definition does nothing, and exceptions are caught.
        /// </summary>
        private static void ImportBlockDefinition(AutoCADBlockDefinition mainAutoCADBlockDefinition, Autodesk.AutoCAD.DatabaseServices.Database mainDatabase, Autodesk.AutoCAD.DatabaseServices.Database sourceDatabase)
        {
            try
            {
                if (mainAutoCADBlockDefinition != null)
                {
                    using (var transaction = sourceDatabase.TransactionManager.StartTransaction())
                    {
                        // Clone the block from source to main database.
                        Autodesk.AutoCAD.DatabaseServices.IdMapping idMapping = new IdMapping();

                        Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection ids = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();

                        ids.Add(mainAutoCADBlockDefinition.ID);

                        sourceDatabase.WblockCloneObjects(ids, mainDatabase.BlockTableId, idMapping, DuplicateRecordCloning.Ignore, false);

                        transaction.Commit();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Lays out a new viewport as a full-width band in a vertical stack of row bands separated
        /// by half-unit gaps; the column index picks the band from the top. For limits of 0..36 by
        /// 0..24 and row 2, the width is 35 and the height is (23 - 0.5) / 2 = 11.25. Column 0 is
        /// centred at (18, 17.875) and column 1 at (18, 6.125).
        /// </summary>
        private static void ResizeAndMoveViewport(Autodesk.AutoCAD.DatabaseServices.Viewport viewport, Autodesk.AutoCAD.DatabaseServices.Layout layout, int column, int row)
        {
            Autodesk.AutoCAD.Geometry.Point2d layoutMin = layout.Limits.MinPoint;
            Autodesk.AutoCAD.Geometry.Point2d layoutMax = layout.Limits.MaxPoint;

            Autodesk.AutoCAD.Geometry.Point2d layoutCenter = layoutMin.Add(layoutMax.GetAsVector()).DivideBy(2);

            Autodesk.AutoCAD.Geometry.Point3d viewportCenter;

            double padding = 1.0;

            double layoutWidth = (layoutMax.X - layoutMin.X) - padding;
            double layoutHeight = (layoutMax.Y - layoutMin.Y) - padding;

            viewport.Width = layoutWidth;
            // A row of 0 divides by zero here; the code needs row to be at least 1.
            viewport.Height = (layoutHeight - ((row - 1) * (padding / 2))) / row;

            double startingY = layoutMax.Y - (padding / 2);

            startingY -= ((column * (viewport.Height + (padding / 2))));

            viewportCenter = new Point3d(layoutCenter.X, startingY - viewport.Height / 2.0, 0);

            viewport.CenterPoint = viewportCenter;
        }

        /// <summary>
        /// Makes the viewport cover the extents exactly, centred on their midpoint, with a flat Z
        /// taken from the extents.
        /// </summary>
        private static void ResizeAndMoveViewport(Autodesk.AutoCAD.DatabaseServices.Viewport viewport, Autodesk.AutoCAD.DatabaseServices.Extents3d extents)
        {
            viewport.Width = extents.MaxPoint.X - extents.MinPoint.X;
            viewport.Height = extents.MaxPoint.Y - extents.MinPoint.Y;
            viewport.CenterPoint = extents.MinPoint.Add(extents.MaxPoint.GetAsVector()).DivideBy(2);
        }

        /// <summary>
        /// Same fit as the extents overload, but from the stored 2D bounds, with Z set to 0.
        /// </summary>
        private static void ResizeAndMoveViewport(Autodesk.AutoCAD.DatabaseServices.Viewport viewport, ViewportGeometry geometry)
        {
            viewport.CenterPoint = new Autodesk.AutoCAD.Geometry.Point3d((geometry.MinX + geometry.MaxX) / 2.0, (geometry.MinY + geometry.MaxY) / 2.0, 0.0);
            viewport.Width = geometry.MaxX - geometry.MinX;
            viewport.Height = geometry.MaxY - geometry.MinY;
        }

        /// <summary>
        /// Builds the transform that brings the matchview polyline from model space onto the sheet.
        /// It moves the matchline block's extents centre onto the viewport centre, then turns it
        /// back about that centre by the angle GetRotationAngle reads from the block transform.
        /// Last, it scales about the centre by the viewport's custom scale times the scale of
        /// transformMatrix.
        /// </summary>
        private static Matrix3d TransformCalculationMatchline(Autodesk.AutoCAD.DatabaseServices.Viewport viewport, Autodesk.AutoCAD.DatabaseServices.BlockReference matchBlockReference, Autodesk.AutoCAD.Geometry.Matrix3d transformMatrix)
        {
            Autodesk.AutoCAD.Geometry.Matrix3d initMatrix, rotate, scaleBack;
            Autodesk.AutoCAD.Geometry.Point3d centerPoint, viewportCenterPoint;

            Autodesk.AutoCAD.DatabaseServices.Extents3d extents = matchBlockReference.GeometricExtents;
            centerPoint = extents.MinPoint.Add(extents.MaxPoint.GetAsVector()).DivideBy(2);

            // First, move viewport to correct position, its center point
            initMatrix = Autodesk.AutoCAD.Geometry.Matrix3d.Displacement(centerPoint.GetVectorTo(viewport.CenterPoint));

            // Second, rotate viewport back to match's orientation
            rotate = Matrix3d.Rotation(-GetRotationAngle(matchBlockReference.BlockTransform), Autodesk.AutoCAD.Geometry.Vector3d.ZAxis, viewport.CenterPoint);
            // PreMultiplyBy applies its argument after the current matrix, so the displacement
            // comes first and the inverse of the -angle rotation, a turn by +angle, comes second.
            initMatrix = initMatrix.PreMultiplyBy(rotate.Inverse());

            // Third, scale viewport back to original scale
            double scaleFactor = viewport.CustomScale * transformMatrix.GetScale() * 1.0; 
            scaleBack = Matrix3d.Scaling(scaleFactor, viewport.CenterPoint);

            // The scaling is applied last about the viewport centre, so the centre stays in place
            // while the polyline's size changes.
            return initMatrix.PreMultiplyBy(scaleBack);
        }
    }
}
