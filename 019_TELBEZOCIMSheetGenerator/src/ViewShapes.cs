/*
 * Lays out plan sheets in the drawing as print-area block references, closed viewshape polylines
 * and tick-mark lines. They are either strung along an alignment between two stations or tiled as
 * a grid over a rectangle the user picks. An instance carries either alignment settings or a plan
 * group's site settings. A failed validation leaves its fields null, so both entry points then
 * return an unsuccessful result and touch nothing. Each entry point erases objects from an earlier
 * run, places new ones, and tags them with linking data so the next run can find them. It commits
 * one transaction only when everything succeeded.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.CIM.SheetGenerator.Classes.Providers;
using Autodesk.Civil.DatabaseServices;
using Newtonsoft.Json.Linq;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Geometry = Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class ViewShapes
    {
        /// <summary>
        /// Holds the alignment-path settings. CreateOrUpdate and its helpers read this field
        /// without null checks, so they only work on an instance built by the first constructor.
        /// The grid path reads SiteSettings instead, and GeneralSettings is only ever set alongside
        /// this field.
        /// </summary>
        readonly ViewShapesSettings Settings;
        readonly SiteSettings SiteSettings;
        readonly GeneralSettings GeneralSettings;
        readonly Document Document;

        /// <summary>
        /// True only after a constructor's validation passed. Document is stored only together with
        /// one of the two settings objects, so a null Document means nothing was stored at all.
        /// </summary>
        internal bool IsValid
        {
            get
            {
                return Document != null && (Settings != null || SiteSettings != null);
            }
        }

        /// <summary>
        /// Validates the alignment settings against the named alignment before storing anything. On
        /// failure every field stays null and IsValid is false, so a caller can construct the
        /// object first and then test IsValid. The alignment is looked up here and again inside the
        /// transaction in CreateOrUpdate.
        /// </summary>
        internal ViewShapes(Document document, GeneralSettings generalSettings, ViewShapesSettings settings)
        {
            if (settings.Validate(generalSettings, SheetGenerator.GetAlignment(document.Database, settings.AlignmentName), true))
            {
                Document = document;
                Settings = settings;
                GeneralSettings = generalSettings;
            }
        }
        /// <summary>
        /// Builds a grid-mode instance from the plan group's site settings. Settings and
        /// GeneralSettings stay null, so only CreateOrUpdateGrid can be used on an instance made
        /// this way.
        /// </summary>
        internal ViewShapes(Document document, PlanGroup planGroup)
        {
            if (planGroup.SiteSettings.Validate(true))
            {
                Document = document;
                SiteSettings = planGroup.SiteSettings;
            }
        }

        /// <summary>
        /// Places print-area blocks, viewshapes and optional tick marks along the alignment between
        /// the configured stations. Stations become distances, and GetAlignmentDistanceRanges
        /// splits them into consecutive ranges. CleanUpAlignment erases earlier objects over their
        /// combined span, then each range is handled in turn. Any exception leaves the transaction
        /// uncommitted, so disposing it rolls back the erasures as well. The error is reported
        /// rather than rethrown.
        /// </summary>
        internal ProcessResult CreateOrUpdate()
        {
            // Document is null on an invalid instance, so the editor used for messages falls back
            // to the active document. The result starts out unsuccessful and is returned as-is
            // when IsValid is false.
            var result = new ProcessResult(false, (Document ?? Application.DocumentManager.MdiActiveDocument).Editor);

            if (IsValid)
            {
                try
                {
                    // The document lock allows writes from outside a command context. Everything
                    // below, erasures included, belongs to one transaction that is committed only
                    // after every range has been placed.
                    using (Document.LockDocument())
                    using (var transaction = Document.TransactionManager.StartTransaction())
                    {
                        var civil3DAlignment = SheetGenerator.GetAlignment(Document.Database, Settings.AlignmentName);

                        // Opened read-only because only the alignment's geometry, length and id
                        // are used. The new entities go to model space, not into the alignment.
                        using (var alignment = transaction.GetObject(civil3DAlignment.Id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Alignment)
                        {
                            result.AddMessage(MessageType.Information, string.Format("Processing alignment: {0}, range: {1}  -  {2}", civil3DAlignment.DisplayName, Settings.StartStation, Settings.EndStation), 0);

                            // TryGetStationFromStationString() sometimes throws exception, so use TryGetDistanceAtStation() instead!
                            civil3DAlignment.TryGetDistanceAtStation(Settings.StartStation, out double startDistance);
                            // The success flags of both lookups are not checked. The range test
                            // below is what decides whether the two distances are usable.
                            civil3DAlignment.TryGetDistanceAtStation(Settings.EndStation, out double endDistance);

                            // Small tolerances absorb rounding at the ends: a start of -0.005 or
                            // an end of length + 0.005 still passes. A start of -0.02 or an end of
                            // length + 0.02 is rejected through IntentionalException, which the
                            // catch below shows as a plain error message.
                            if (startDistance < -0.01 || endDistance < 0 || startDistance > alignment.Length || endDistance > alignment.Length + 0.01)
                            {
                                throw new IntentionalException("The specified station(s) are not valid for the selected alignment.");
                            }

                            // The matchline spacing is the target length of each range. It drives
                            // the candidate end distances tried in GetNextDistance.
                            SheetGenerator.TryParseLengthValue(Settings.DistanceBetweenMatchLines, out double matchlineSpacing);
                            var autoCadBlockDefinitions = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct);
                            var printAreaBlockDefinition = SheetGenerator.GetBlockDefinition(autoCadBlockDefinitions, GeneralSettings.PlanPrintAreaBlockName);
                            SheetGenerator.GetBlockDefinition(autoCadBlockDefinitions, GeneralSettings.MatchlineBlockName);
                            var scale = double.Parse(GeneralSettings.ViewportScale);
                            // Block extents are in block units, and scaling them by the viewport
                            // scale gives the model-space size of every print area. X is the
                            // length laid along the alignment and Y the height across it. For
                            // example, extents 10 by 7 at scale 40 give 400 by 280.
                            var blockDimensions = printAreaBlockDefinition.Extents.MultiplyBy(scale);
                            // Only a non-empty offset text is parsed. Otherwise the block start is
                            // not shifted unless centred positioning computes its own shift.
                            double offset = 0.0;
                            if (Settings.PositioningOffset != "")
                            {
                                offset = double.Parse(Settings.PositioningOffset);
                            }
                            // A blank rounding step falls back to 0.01. The rounding step also
                            // sets the smallest candidate step GetNextDistance will use.
                            var roundingPrecision = string.IsNullOrWhiteSpace(Settings.RoundStationToNearest) ? 0.01 : double.Parse(Settings.RoundStationToNearest);
                            // The vertex buffer is half the width of each no-go range around
                            // interior alignment vertices. When vertices are not avoided, the
                            // value is passed on but never read.
                            var vertexBuffer = Settings.AvoidVertices ? double.Parse(Settings.VertexBuffer) : 0.01;
                            // The ranges come back contiguous, each starting where the previous
                            // one ended. The last one may run past endDistance, because each end
                            // is chosen near its start plus one matchline spacing.
                            var distanceRanges = GetAlignmentDistanceRanges(civil3DAlignment, alignment, startDistance, endDistance, roundingPrecision, Settings.AvoidVertices, vertexBuffer, matchlineSpacing, scale, blockDimensions, offset);

                            // An empty list, for example when start and end are at the same
                            // distance, skips placement entirely. The transaction is still
                            // committed and the command still reports success.
                            if (distanceRanges.Count > 0)
                            {
                                // Erasure covers the whole span about to be filled, from the first
                                // range's start to the last range's end. Re-running over the same
                                // stations therefore replaces the sheets rather than duplicating
                                // them.
                                CleanUpAlignment(Document.Database, transaction, civil3DAlignment, alignment, result, distanceRanges.First().Min, distanceRanges.Last().Max);
                                result.AddMessage(MessageType.Information, string.Format("Print area blocks placement range: {0}  -  {1}", civil3DAlignment.GetStationStringWithEquationsAtDistance(distanceRanges.First().Min, true), civil3DAlignment.GetStationStringWithEquationsAtDistance(distanceRanges.Last().Max, true)), 1);

                                // Model space is opened for write once and reused for every block,
                                // line and polyline appended below.
                                var modelSpaceBlockTableRecord = SheetGenerator.GetModelSpaceBlockTableRecord(transaction, Document.Database, OpenMode.ForWrite);
                                // Kept for reference comparison inside the loop. It decides
                                // whether the start and end tick marks and clipping edges belong
                                // to the outer stations.
                                var firstDistanceRange = distanceRanges.FirstOrDefault();
                                var lastDistanceRange = distanceRanges.LastOrDefault();

                                foreach (var distanceRange in distanceRanges)
                                {
                                    var blockStartDistance = distanceRange.Min;
                                    var blockEndDistance = distanceRange.Max;
                                    // The last range may end beyond the alignment. The clamped
                                    // distance places the end tick mark and clipping line on the
                                    // alignment, while the unclamped end point still sets the
                                    // block's chord and direction.
                                    var includedBlockEndDistance = Math.Min(blockEndDistance, alignment.Length);
                                    // Every point and tangent is passed through the alignment's
                                    // database transform, so the geometry lands in model-space
                                    // coordinates.
                                    Point3d insertion3DPoint = GetTransformedPoint(alignment, blockStartDistance, civil3DAlignment.DatabaseInfo.Transform);
                                    Vector3d blockInsertionVector;
                                    Vector3d firstDerivative = SheetGenerator.GetFirstDerivativeAtDistance(alignment, blockStartDistance).TransformBy(civil3DAlignment.DatabaseInfo.Transform);
                                    blockInsertionVector = firstDerivative.GetNormal();

                                    // Crossing the unit tangent with +Z turns it 90 degrees
                                    // clockwise: a tangent along +X gives -Y. Negating it gives
                                    // the left-hand normal used for the start tick mark.
                                    var clockwiseNormal = blockInsertionVector.CrossProduct(Vector3d.ZAxis);
                                    var counterClockwiseNormal = clockwiseNormal.Negate();

                                    bool isFirstDistanceRange = distanceRange == firstDistanceRange;
                                    bool isLastDistanceRange = distanceRange == lastDistanceRange;
                                    // True only for a range whose end reaches endDistance,
                                    // normally the last one, so stop lines are never drawn at
                                    // interior matchlines. Each interior matchline gets its single
                                    // tick mark from the start line of the following range.
                                    var createEndLine = Common.AlmostEqual(blockEndDistance, endDistance) || blockEndDistance > endDistance;
                                    // Interior range starts always get a tick mark. The first
                                    // range's start gets one only when the settings ask for a
                                    // matchline at the start station, and createStopLine applies
                                    // the same pattern at the end station.
                                    var createStartLine = !isFirstDistanceRange || Settings.StartStationMatchlineAndTickMark;
                                    var createStopLine = createEndLine && (!isLastDistanceRange || Settings.EndStationMatchlineAndTickMark);

                                    var actualLineStart3DPoint = GetTransformedPoint(alignment, blockEndDistance, civil3DAlignment.DatabaseInfo.Transform);
                                    var includedLineEnd3DPoint = GetTransformedPoint(alignment, includedBlockEndDistance, civil3DAlignment.DatabaseInfo.Transform);

                                    firstDerivative = SheetGenerator.GetFirstDerivativeAtDistance(alignment, blockEndDistance);
                                    firstDerivative = firstDerivative.TransformBy(civil3DAlignment.DatabaseInfo.Transform);
                                    var normalAtEnd = firstDerivative.GetNormal();

                                    double blockOffsetAtStart;
                                    // The chord from range start to range end, not the arc length,
                                    // is the span the block must cover.
                                    blockOffsetAtStart = insertion3DPoint.DistanceTo(actualLineStart3DPoint);

                                    // With centred positioning, a block 400 long over a 320 chord
                                    // gets offset -(400 - 320) / 2 = -40. It then starts 40 before
                                    // the range start and ends 40 past the range end. Otherwise
                                    // the configured offset is used unchanged.
                                    double block0Offset = GetBlockOffset(blockDimensions.X, offset, blockOffsetAtStart);

                                    Vector3d longitudinalDirectionAtStart;
                                    Matrix3d blockTransformAtStart;
                                    // Turns the block's X axis onto the chord direction and shifts
                                    // the block along it by the offset. The same transform also
                                    // positions the viewshape rectangle further down.
                                    GetPrintAreaBlockLongitudinalVectorAndTransform(insertion3DPoint, actualLineStart3DPoint, scale, block0Offset, out longitudinalDirectionAtStart, out blockTransformAtStart);

                                    using (var blockReferenceStart = new BlockReference(insertion3DPoint, printAreaBlockDefinition.Id))
                                    {
                                        // The reference is created at the insertion point, then
                                        // scaled and rotated about that same point and shifted.
                                        // Scaling and rotation therefore never move its position;
                                        // only the offset does.
                                        blockReferenceStart.TransformBy(blockTransformAtStart);
                                        blockReferenceStart.Layer = GeneralSettings.PlanPrintAreaBlockLayer;        // the block reference needs to be on the same layer as the viewport which can have the same name
                                        modelSpaceBlockTableRecord.AppendEntity(blockReferenceStart);
                                        transaction.AddNewlyCreatedDBObject(blockReferenceStart, true);

                                        if (Settings.CreateTickMarks)
                                        {
                                            // Create straight line from station0 to vertical normal
                                            if (createStartLine)
                                            {
                                                // The line length passed is the print-area height,
                                                // so the tick mark is sized to the sheet across the
                                                // alignment.
                                                CreateLine(transaction, modelSpaceBlockTableRecord, insertion3DPoint, blockDimensions.Y, counterClockwiseNormal, alignment.Id, blockReferenceStart.Id);
                                            }
                                            if (createStopLine)
                                            {
                                                // The tangent at the range end crossed with +Z and
                                                // then negated gives the left-hand normal again.
                                                // Start and stop lines therefore use the same side
                                                // convention.
                                                firstDerivative = normalAtEnd.CrossProduct(Vector3d.ZAxis);
                                                Vector3d clockwiseAtEnd = firstDerivative.Negate();
                                                CreateLine(transaction, modelSpaceBlockTableRecord, includedLineEnd3DPoint, blockDimensions.Y, clockwiseAtEnd, alignment.Id, blockReferenceStart.Id);
                                            }
                                        }

                                        using (var viewshapeStart = new Polyline())
                                        {
                                            // The rectangle is built from the block's actual
                                            // insertion point after the offset shift. Scaling and
                                            // rotation act about the original insertion point, so
                                            // only the displacement changes it.
                                            List<Point2d> vertices = SheetGenerator.GetRectangularVertices(insertion3DPoint.TransformBy(blockTransformAtStart), longitudinalDirectionAtStart, blockDimensions);
                                            if (Settings.ClippingAtMatchLine)
                                            {
                                                // Handle clipping viewshape based on the matchline
                                                var startClippingTickMark = new TickMark(insertion3DPoint, blockInsertionVector);
                                                // The start tick mark uses the forward tangent at
                                                // the range start. The end tick mark uses the
                                                // reversed tangent at the clamped end point.
                                                var endClippingTickMark = new TickMark(includedLineEnd3DPoint, normalAtEnd.Negate());
                                                // Only the outer stations can opt out of clipping;
                                                // interior matchlines always bound the viewshape.
                                                startClippingTickMark.BoundingViewShape = !isFirstDistanceRange || Settings.StartStationTickMarkClipping;
                                                endClippingTickMark.BoundingViewShape = !isLastDistanceRange || Settings.EndStationTickMarkClipping;
                                                var clippedViewshapeVertices = GetEnclosedViewshapeVertices(vertices, startClippingTickMark, endClippingTickMark);

                                                // A clipped result with two or fewer points cannot
                                                // form a polygon, so the full rectangle is kept
                                                // instead.
                                                if (clippedViewshapeVertices.Count > 2)
                                                {
                                                    vertices = clippedViewshapeVertices;
                                                }
                                            }
                                            foreach (var vertex in vertices)
                                            {
                                                viewshapeStart.AddVertexAt(vertices.IndexOf(vertex), vertex, 0, 0, 0);
                                            }
                                            // Closing the polyline supplies the last edge back to
                                            // the first vertex, so the vertex list does not repeat
                                            // its first point.
                                            viewshapeStart.Closed = true;
                                            // The polyline needs to be on the same layer as the viewport which can have the same name.
                                            viewshapeStart.Layer = GeneralSettings.PlanViewshapeLayer;
                                            modelSpaceBlockTableRecord.AppendEntity(viewshapeStart);
                                            transaction.AddNewlyCreatedDBObject(viewshapeStart, true);

                                            // The two calls cross-link the pair, each recording
                                            // the alignment and the other entity's id.
                                            // CleanUpAlignment relies on this link to erase a
                                            // viewshape together with its block on the next run.
                                            SheetGenerator.WriteSheetGeneratorEntityData(transaction, SheetGeneratorEntityType.PlanPrintAreaBlock, blockReferenceStart.Id, alignment.Id, ObjectId.Null, viewshapeStart.Id);
                                            SheetGenerator.WriteSheetGeneratorEntityData(transaction, SheetGeneratorEntityType.PlanViewshape, viewshapeStart.Id, alignment.Id, ObjectId.Null, blockReferenceStart.Id);
                                            result.AddMessage(MessageType.Information, string.Format("Successfully placed objects over the range: {0}  -  {1}", civil3DAlignment.GetStationStringWithEquationsAtDistance(blockStartDistance, true), civil3DAlignment.GetStationStringWithEquationsAtDistance(blockEndDistance, true)), 2);
                                        }
                                    }
                                }
                            }
                        }
                        // Reached only when no exception was thrown. The commit makes the erasures
                        // and all new entities permanent together.
                        transaction.Commit();
                        result.Success = true;
                        result.AddMessage(MessageType.Success, "Command completed successfully.", 0);
                    }
                }
                catch (Exception ex)
                {
                    // An IntentionalException carries a message meant for the user, so it is shown
                    // without exception details; anything else goes through the general exception
                    // display. In both cases the transaction was disposed uncommitted.
                    if (ex is IntentionalException)
                    {
                        Common.ShowError(ex.Message, true);
                    }
                    else
                    {
                        Common.ShowException(ex, "creating view shapes");
                    }
                    result.AddMessage(MessageType.Error, "Failed to complete the command - " + ex.Message, 0);
                    result.Success = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a polyline that starts and ends at (topX, 0) and outlines a strip of width
        /// distancebetweenmatchlines standing on y = 0. Its upper vertices come from yl, the first
        /// point where a rectangle meets the alignment polyline with both extended. That rectangle
        /// spans from the polyline's end Y to yPointAtStation + distancebetweenmatchlines. None of
        /// the polylines built here is added to a database.
        /// </summary>
        public Polyline CreateVerticalMPolygon(double distancebetweenmatchlines, double yPointAtStation, double topX, Polyline alignmentPolyline)
        {
            Polyline polyStart = new Polyline();
            polyStart.AddVertexAt(0, new Point2d(topX, 0), 0, 0, 0);
            polyStart.AddVertexAt(1, new Point2d(topX + distancebetweenmatchlines, 0), 0, 0, 0);
            polyStart.AddVertexAt(2, new Point2d(topX + distancebetweenmatchlines, yPointAtStation), 0, 0, 0);
            polyStart.AddVertexAt(3, new Point2d(topX, yPointAtStation), 0, 0, 0);

            Polyline polyEnd = new Polyline();
            polyEnd.AddVertexAt(0, new Point2d(topX, alignmentPolyline.EndPoint.Y), 0, 0, 0);
            polyEnd.AddVertexAt(1, new Point2d(topX + distancebetweenmatchlines, alignmentPolyline.EndPoint.Y), 0, 0, 0);
            polyEnd.AddVertexAt(2, new Point2d(topX + distancebetweenmatchlines, yPointAtStation + distancebetweenmatchlines), 0, 0, 0);
            polyEnd.AddVertexAt(3, new Point2d(topX, yPointAtStation + distancebetweenmatchlines), 0, 0, 0);
            Point3dCollection intersectionPointEnd = new Point3dCollection();

            // ExtendBoth lets the rectangle's edges and the alignment polyline meet even beyond
            // their drawn extents. Only the first intersection is read, so the order of the
            // results decides yl.
            polyEnd.IntersectWith(alignmentPolyline, Intersect.ExtendBoth, intersectionPointEnd, IntPtr.Zero, IntPtr.Zero);

            Point2d yl = new Point2d(intersectionPointEnd[0].X, intersectionPointEnd[0].Y);

            Polyline poly = new Polyline();
            var globalTolerance = Tolerance.Global.EqualPoint;
            poly.AddVertexAt(0, new Point2d(topX, 0), 0, 0, 0);
            poly.AddVertexAt(1, new Point2d(topX + distancebetweenmatchlines, 0), 0, 0, 0);
            // The right side gets an extra vertex at height yl only when yl differs from the
            // alignment's end Y by more than the global point tolerance. Otherwise the outline
            // goes straight on to the next corner.
            if (Math.Abs(alignmentPolyline.EndPoint.Y - yl.Y) > globalTolerance) poly.AddVertexAt(2, new Point2d(topX + distancebetweenmatchlines, yl.Y), 0, 0, 0);

            // If the strip top yPointAtStation + distancebetweenmatchlines lies above yl, the
            // outline turns back at height yl on the left edge; otherwise it reaches the strip top
            // on the right edge. Example: yPointAtStation 50, spacing 20 and yl 60 give 70 > 60,
            // so (topX, 60) is added.
            if (yPointAtStation + distancebetweenmatchlines > yl.Y) poly.AddVertexAt(poly.NumberOfVertices, new Point2d(topX, yl.Y), 0, 0, 0);
            else poly.AddVertexAt(poly.NumberOfVertices, new Point2d(topX + distancebetweenmatchlines, yPointAtStation + distancebetweenmatchlines), 0, 0, 0);
            // Repeating the start point closes the outline without setting Closed.
            poly.AddVertexAt(poly.NumberOfVertices, new Point2d(topX, 0), 0, 0, 0);

            return poly;
        }

        /// <summary>
        /// Tiles a rectangle with print-area blocks for a plan group. The user drags the first
        /// block to the lower-left corner and then picks the opposite corner. Blocks are placed row
        /// by row, stepping right by width minus horizontal overlap and up by height minus vertical
        /// overlap, while each new insertion point falls inside the picked rectangle. A site angle
        /// temporarily rotates the UCS and twists the view so the grid follows the site. Both are
        /// undone on cancel and on completion.
        /// </summary>
        internal ProcessResult CreateOrUpdateGrid(GridViewShapesForm form, PlanGroup planGroup)
        {
            var result = new ProcessResult(false, (Document ?? Application.DocumentManager.MdiActiveDocument).Editor);
            if (IsValid)
            {
                try
                {
                    using (Document.LockDocument())

                    using (var transaction = Document.TransactionManager.StartTransaction())
                    {
                        // The form's session list maps (row, column) to block ids for this run
                        // only, so it is emptied before any new entries go in. The catch block
                        // empties it again on failure.
                        if (form.BlocksCreatedDuringSession.Count > 0)
                            form.BlocksCreatedDuringSession.Clear();
                        // Everything the plan group recorded from an earlier run is erased first
                        // and its handle lists are cleared. The new blocks and viewshapes then
                        // become the group's only members.
                        CleanUpOldSGObjects(Document.Database, transaction, result, planGroup);
                        
                        // Queued so the erasures appear on screen before the user starts dragging
                        // the first block.
                        Document.TransactionManager.QueueForGraphicsFlush();
                        
                        var siteBlockDefinitions = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct);
                        var printAreaBlockDefinition = SheetGenerator.GetBlockDefinition(siteBlockDefinitions, SiteSettings.PlanPrintAreaBlockName);
                        SheetGenerator.GetBlockDefinition(siteBlockDefinitions, SiteSettings.MatchlineBlockName);
                        // Unlike the alignment path, the scale text is resolved through
                        // GetScaleValue against the database.
                        var scale = SheetGenerator.GetScaleValue(Document.Database, SiteSettings.ViewportScale);
                        var blockDimensions = printAreaBlockDefinition.Extents.MultiplyBy(scale);
                        // Overlaps are in model units. They must be smaller than the scaled block
                        // width and height, because each column and row advances by the block size
                        // minus its overlap.
                        var horizontalOverlap = double.Parse(SiteSettings.PositioningHorizontalOverlap);
                        var verticalOverlap = double.Parse(SiteSettings.PositioningVerticalOverlap);
                        var equalPointTolerance = Tolerance.Global.EqualPoint;
                        // The test compares text, so only the exact string "0" means no rotation.
                        // Values such as "0.0" or "00" still take the rotated-UCS path, with a
                        // zero angle.
                        var siteAngleAppliedToOriginalBlock = SiteSettings.SiteAngle.Equals("0") ? false : true;
                        // The radian value builds the UCS rotation, while the degree value below
                        // is what the DVIEW Twist option receives.
                        var siteAngleRadians = double.Parse(SiteSettings.SiteAngle) * (Math.PI / 180);
                        double siteAngleDegrees = double.Parse(SiteSettings.SiteAngle);


                        var docManager = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
                        // This is the active document's editor, which may not be Document's own.
                        // The UCS changes, DVIEW calls, corner prompt and UCSXDIR readings all go
                        // through it.
                        Editor ed = docManager.MdiActiveDocument.Editor;


                        if (siteAngleAppliedToOriginalBlock)
                        {
                            // Create new ucs that will be active after twisting the block
                            UcsTable ucsTable = transaction.GetObject(Document.Database.UcsTableId, OpenMode.ForRead) as UcsTable;

                            UcsTableRecord newUCS;
                            // The record named New_SGUCS is created on first use, or reopened for
                            // write if a previous run left it behind. It is erased again once the
                            // grid is finished.
                            if (!ucsTable.Has("New_SGUCS"))
                            {
                                newUCS = new UcsTableRecord();
                                newUCS.Name = "New_SGUCS";
                                transaction.GetObject(Document.Database.UcsTableId, OpenMode.ForWrite);
                                ucsTable.Add(newUCS);
                                transaction.AddNewlyCreatedDBObject(newUCS, true);
                            }
                            else
                            {
                                // If there is already an UCS with the name we want to use in the UCS table, reference and overwrite it for the SG functionality.
                                newUCS = transaction.GetObject(ucsTable["New_SGUCS"], OpenMode.ForWrite) as UcsTableRecord;
                            }

                            // Set the table's coordinate system to the same as the ucs we want to use
                            Matrix3d t = ed.CurrentUserCoordinateSystem;
                            CoordinateSystem3d t2 = t.CoordinateSystem3d;
                            // The new UCS is a pure rotation by minus the site angle about the
                            // current UCS Z axis, through the world origin. It replaces the
                            // current UCS rather than composing with it. For a 30 degree site
                            // angle, the UCS X axis then points 30 degrees clockwise from world X.
                            Matrix3d ucs1 = Matrix3d.Rotation(-siteAngleRadians, t2.Zaxis, new Point3d(0, 0, 0));
                            ed.CurrentUserCoordinateSystem = ucs1;

                            // Twist the blocks as desired and save the updated properties to the block reference
                            var modelSpaceBlockTableRecord = SheetGenerator.GetModelSpaceBlockTableRecord(transaction, Document.Database, OpenMode.ForWrite);
                            var newInsertionPoint = new Point3d(0, 0, 0);
                            // A throwaway reference at the origin gives DVIEW an object to select.
                            // It is erased right after the twist.
                            BlockReference br = new BlockReference(newInsertionPoint, printAreaBlockDefinition.Id);
                            modelSpaceBlockTableRecord.AppendEntity(br);
                            transaction.AddNewlyCreatedDBObject(br, true);
                            // Runs DVIEW synchronously, selecting the temporary block and applying
                            // Twist with the site angle in degrees. The view then lines up with
                            // the rotated UCS before the user drags the first block.
                            ed.Command("DView", br.ObjectId, "", "Twist", siteAngleDegrees, "", "");
                            br.Erase();
                        }

                        // This block is the original insertion point; don't twist unless getting dimensions and checking location in the current coordinate system, not model ucs (0,0,0)
                        var modelSpaceBlockTableRecord2 = SheetGenerator.GetModelSpaceBlockTableRecord(transaction, Document.Database, OpenMode.ForWrite);
                        var originalInsertionPoint = new Point3d(0, 0, 0);
                        BlockReference originalBR = new BlockReference(originalInsertionPoint, printAreaBlockDefinition.Id);
                        // Extents are read before the reference is scaled or added to the
                        // database, so they are in block units. Multiplying by the scale gives the
                        // model-space width and height; for example, 10 by 7 at scale 50 gives 500
                        // by 350.
                        var originalBounds = originalBR.GeometricExtents;
                        var originalBoundingCoord1 = originalBounds.MaxPoint;
                        var originalBoundingCoord2 = originalBounds.MinPoint;
                        var originalBoundingBoxWidth = (originalBoundingCoord1.X - originalBoundingCoord2.X) * scale;
                        var originalBoundingBoxHeight = (originalBoundingCoord1.Y - originalBoundingCoord2.Y) * scale;

                        var originalDistance = originalBounds.MinPoint.GetVectorTo(new Point3d(originalBoundingCoord2.X, originalBoundingCoord2.Y + 1, 0));
                        var originalDistancePerpendicular = originalBounds.MinPoint.GetVectorTo(new Point3d(originalBoundingCoord2.X + 1, originalBoundingCoord2.Y, 0));
                        Vector3d originalLongitudinalVector;
                        Matrix3d originalBlockTransform;

                        // The next point lies one unit along +X and the offset is 0, so the
                        // direction is world X. The transform is therefore only a scaling about
                        // the origin.
                        GetPrintAreaBlockLongitudinalVectorAndTransform(originalInsertionPoint, new Point3d(originalInsertionPoint.X + 1, originalInsertionPoint.Y, originalInsertionPoint.Z), scale, 0, out originalLongitudinalVector, out originalBlockTransform);

                        originalBR.TransformBy(originalBlockTransform);
                        originalBR.Layer = SiteSettings.PlanPrintAreaBlockLayer;

                        if (siteAngleAppliedToOriginalBlock)
                        {
                            // In rotated mode, the current UCS matrix, a rotation about the
                            // origin, turns the scaled block to the site angle before the user
                            // sees it.
                            originalBR.TransformBy(ed.CurrentUserCoordinateSystem);
                        }

                        modelSpaceBlockTableRecord2.AppendEntity(originalBR);
                        transaction.AddNewlyCreatedDBObject(originalBR, true);
                        // The jig lets the user drag the already-added block and pick its
                        // lower-left point. Its final position becomes the grid origin.
                        using (var myBlockInsertJig = new Classes.MyBlockInsertJig(originalBR, 0, false, false, "\nPick lower left point:"))
                        {
                            // On cancel, the view twist and UCS are reset and the method returns
                            // without committing. Disposing the transaction then undoes the
                            // database changes made in it, including the earlier erasures, and the
                            // result stays unsuccessful.
                            if (!myBlockInsertJig.DragMe())
                            {
                                Document.Editor.WriteMessage("\n\nInsert canceled by the user!! \n");
                                if (siteAngleAppliedToOriginalBlock)
                                {
                                    ed.Command("DView", originalBR.ObjectId, "", "Twist", 0, "", "");
                                    // This resets to the world coordinate system, not to the UCS
                                    // that was current before the command.
                                    ed.CurrentUserCoordinateSystem = Matrix3d.Identity;
                                }
                                return result;
                            }
                        }
                        // The jig has moved the block, so its position is the grid's lower-left
                        // origin; the form also keeps it.
                        var initialInsertionPoint = originalBR.Position;
                        form.InitialInsertionPoint = initialInsertionPoint;
                        BlockTableRecord blkRecTest = transaction.GetObject(originalBR.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;
                        // A number that fails to parse becomes 0, because int.TryParse sets its
                        // out value to 0 on failure. The first block takes the starting number and
                        // the counter is advanced at once, so the next block gets starting +
                        // increment.
                        int.TryParse(planGroup.StartingNumber, out int startingNumberTest);
                        int.TryParse(planGroup.IncrementValue, out int incrementValueTest);
                        var nextCounterValueTest = GetBlockDisplayName(planGroup, startingNumberTest);
                        startingNumberTest = startingNumberTest + incrementValueTest;
                        // A new BlockReference carries no attribute references, so one is added
                        // for each attribute definition in the block definition. Every attribute
                        // on this first block receives the same name text.
                        if (blkRecTest.HasAttributeDefinitions)
                        {
                            foreach (ObjectId id in blkRecTest)
                            {
                                DBObject obj = id.GetObject(OpenMode.ForRead);
                                if (obj != null)
                                {
                                    AttributeDefinition attdef = obj as AttributeDefinition;
                                    if (attdef != null)
                                    {
                                        using (AttributeReference attbr = new AttributeReference())
                                        {
                                            // Copies the definition's properties and places the
                                            // attribute using the reference's transform. This must
                                            // therefore follow the block's final positioning by
                                            // the jig.
                                            attbr.SetAttributeFromBlock(attdef, originalBR.BlockTransform);

                                            attbr.TextString = nextCounterValueTest;

                                            originalBR.AttributeCollection.AppendAttribute(attbr);
                                            transaction.AddNewlyCreatedDBObject(attbr, true);
                                        }
                                    }
                                }
                            }
                        }

                        var extents = originalBR.GeometricExtents;
                        var extentsMin = extents.MinPoint;
                        var extentsMax = extents.MaxPoint;


                        var initialVerticalTickMarkPoint = new Point3d(initialInsertionPoint.X + originalBoundingBoxWidth, initialInsertionPoint.Y, initialInsertionPoint.Z);

                        var initialBlockInsertionVector = SheetGenerator.GetFirstDerivativeForGrid(initialInsertionPoint, initialVerticalTickMarkPoint).GetNormal();
                        var clockwiseNormal = initialBlockInsertionVector.CrossProduct(Vector3d.ZAxis);
                        var counterClockwiseNormal = clockwiseNormal.Negate();

                        Document.TransactionManager.QueueForGraphicsFlush();
                        var boundaryPoint2 = Point3d.Origin;

                        // Prompt user to indicate upper right point to complete boundary
                        var endPoint = Document.Editor.GetPoint("\nPick upper right point");
                        if (endPoint.Status == PromptStatus.OK)
                        {
                            boundaryPoint2 = endPoint.Value;
                        }
                        else
                        {
                            if (siteAngleAppliedToOriginalBlock)
                            {
                                ed.Command("DView", originalBR.ObjectId, "", "Twist", 0, "", "");
                                ed.CurrentUserCoordinateSystem = Matrix3d.Identity;
                            }
                            // Works the same way as a cancelled jig: nothing is committed and the
                            // result stays unsuccessful.
                            return result;
                        }
                        if (siteAngleAppliedToOriginalBlock)
                        {
                            // Transforming by the UCS matrix maps the picked UCS point to world
                            // coordinates, matching the jig's world position.
                            boundaryPoint2 = boundaryPoint2.TransformBy(ed.CurrentUserCoordinateSystem);
                        }
                        form.BoundingBoxPickPoint = boundaryPoint2;

                        // The first block is row 1, column 1 of this session's grid.
                        form.BlocksCreatedDuringSession.Add(new System.Tuple<int, int, ObjectId>(1, 1, originalBR.ObjectId));

                        // This is the diagonal from the insertion point to the picked corner. It
                        // only gives the guide lines below a non-zero length, since their
                        // intersections are taken with both ends extended.
                        var horizontalDistance = initialInsertionPoint.DistanceTo(boundaryPoint2);
                        // Two guide lines leave the lower-left point along the UCS Y and X axes,
                        // and two more leave the picked corner along the negative axes. Crossing
                        // them yields the two missing rectangle corners in UCS orientation.
                        var horizontalTickMarkPoint = initialInsertionPoint.Add(ed.CurrentUserCoordinateSystem.CoordinateSystem3d.Yaxis.MultiplyBy(horizontalDistance));
                        var VerticalTickMarkPoint = initialInsertionPoint.Add(ed.CurrentUserCoordinateSystem.CoordinateSystem3d.Xaxis.MultiplyBy(horizontalDistance));

                        var horizontalViewshape = new Polyline();
                        horizontalViewshape.AddVertexAt(0, initialInsertionPoint.ToPoint2d(), 0, 0, 0);
                        horizontalViewshape.AddVertexAt(1, horizontalTickMarkPoint.ToPoint2d(), 0, 0, 0);

                        var VerticalViewshape = new Polyline();
                        VerticalViewshape.AddVertexAt(0, initialInsertionPoint.ToPoint2d(), 0, 0, 0);
                        VerticalViewshape.AddVertexAt(1, VerticalTickMarkPoint.ToPoint2d(), 0, 0, 0);

                        var posCoordHorOfBoundary = boundaryPoint2.Subtract(ed.CurrentUserCoordinateSystem.CoordinateSystem3d.Yaxis.MultiplyBy(horizontalDistance));
                        var posCoordVertOfBoundary = boundaryPoint2.Subtract(ed.CurrentUserCoordinateSystem.CoordinateSystem3d.Xaxis.MultiplyBy(horizontalDistance));

                        var horizontalBoundary = new Polyline();
                        horizontalBoundary.AddVertexAt(0, boundaryPoint2.ToPoint2d(), 0, 0, 0);
                        horizontalBoundary.AddVertexAt(1, posCoordHorOfBoundary.ToPoint2d(), 0, 0, 0);

                        var VerticalBoundary = new Polyline();
                        VerticalBoundary.AddVertexAt(0, boundaryPoint2.ToPoint2d(), 0, 0, 0);
                        VerticalBoundary.AddVertexAt(1, posCoordVertOfBoundary.ToPoint2d(), 0, 0, 0);

                        var verticesOfBoundBox = new Point3dCollection();

                        // The line up the UCS Y axis from the lower-left point meets the line
                        // along UCS X through the picked corner at the upper-left corner. If no
                        // intersection is found, the point keeps its default value, the world
                        // origin.
                        horizontalViewshape.IntersectWith(VerticalBoundary, Intersect.ExtendBoth, verticesOfBoundBox, IntPtr.Zero, IntPtr.Zero);

                        Point3d fourthInsertionPoint = new Point3d();
                        Point3d thirdPoint = new Point3d();
                        if (verticesOfBoundBox.Count > 0)
                        {
                            // Initialize first calculated point as point 3 of bounding box.
                            fourthInsertionPoint = verticesOfBoundBox[0];
                            verticesOfBoundBox.Clear();
                        }

                        // The line along UCS X from the lower-left point meets the line along UCS
                        // Y through the picked corner at the lower-right corner.
                        VerticalViewshape.IntersectWith(horizontalBoundary, Intersect.ExtendBoth, verticesOfBoundBox, IntPtr.Zero, IntPtr.Zero);

                        if (verticesOfBoundBox.Count > 0)
                        {
                            thirdPoint = verticesOfBoundBox[0];
                            verticesOfBoundBox.Clear();
                        }

                        // Initialize collection of points with the 4 corners of bounding box.
                        var verticesOfBoundingBox = new Point3dCollection
                                                    {
                                                    {
                                                     initialInsertionPoint
                                                    },
                                                    {
                                                     fourthInsertionPoint
                                                    },
                                                    {
                                                     boundaryPoint2
                                                    },
                                                    {
                                                     thirdPoint
                                                    }
                                                    };

                        // The boundary polygon is only used for point-in-polygon tests and is
                        // never added to the database. A test result with one loop index means the
                        // point lies inside.
                        using (var newBoundaryFromPoints = CreateMPolygon(verticesOfBoundingBox))
                        {
                            // The placement loop below ends only when neither the next column nor
                            // the next row start lies inside the boundary.
                            bool allBlocksPlaced = false;
                            Point3d insertPoint = initialInsertionPoint;
                            // Counters start after the first block, which is row 1, column 1, so
                            // the next block to its right is column 2.
                            var rowsCreated = 1;
                            var columnsCreated = 2;

                            using (var originalViewshape = new Polyline())
                            {
                                Vector3d longitudinalDirection;
                                Matrix3d blockTransform;
                                // The direction point lies along world +X, so the transform is
                                // only the scaling about the insertion point. The rectangle stays
                                // axis-aligned until it is rotated below.
                                GetPrintAreaBlockLongitudinalVectorAndTransform(initialInsertionPoint, new Point3d(initialInsertionPoint.X + originalBoundingBoxWidth, initialInsertionPoint.Y, initialInsertionPoint.Z), scale, 0, out longitudinalDirection, out blockTransform);

                                List<Point2d> viewshapeDimensions = SheetGenerator.GetRectangularVerticesBottomLeftInsertionPoint(initialInsertionPoint.TransformBy(blockTransform), longitudinalDirection, blockDimensions);

                                foreach (var vertex in viewshapeDimensions)
                                {
                                    originalViewshape.AddVertexAt(viewshapeDimensions.IndexOf(vertex), vertex, 0, 0, 0);
                                }
                                originalViewshape.Closed = true;
                                // The polyline needs to be on the same layer as the viewport which can have the same name.
                                originalViewshape.Layer = SiteSettings.PlanViewshapeLayer;

                                if (siteAngleAppliedToOriginalBlock)
                                {
                                    // UCSXDIR gives the UCS X direction in world coordinates. Its
                                    // angle from world X about +Z is the rotation that aligns the
                                    // axis-aligned viewshape with the twisted block, pivoting on
                                    // its lower-left corner.
                                    var originalCurrentVector = (Point3d)Application.GetSystemVariable("UCSXDIR") - Point3d.Origin;
                                    var originalApplicationAngle = Vector3d.XAxis.GetAngleTo(originalCurrentVector, Vector3d.ZAxis);
                                    originalViewshape.TransformBy(Matrix3d.Rotation(originalApplicationAngle, Vector3d.ZAxis, initialInsertionPoint));
                                }
                                modelSpaceBlockTableRecord2.AppendEntity(originalViewshape);
                                transaction.AddNewlyCreatedDBObject(originalViewshape, true);

                                // Cross-links the block and viewshape and ties both to the plan
                                // group. The group's handle lists let CleanUpOldSGObjects erase
                                // them on the next run.
                                SheetGenerator.WriteSheetGeneratorSiteEntityData(transaction, SheetGeneratorEntityType.PlanPrintAreaBlock, originalBR.Id, originalViewshape.Id, planGroup);
                                SheetGenerator.WriteSheetGeneratorSiteEntityData(transaction, SheetGeneratorEntityType.PlanViewshape, originalViewshape.Id, originalBR.Id, planGroup);

                                planGroup.BlockReferences.Add(originalBR.Handle);
                                planGroup.ViewShapes.Add(originalViewshape.Handle);
                            }
                            // Loop to check if the entire bounding box has been filled with print area blocks.


                            while (allBlocksPlaced == false)
                            {
                                //go right then up and left
                                if (newBoundaryFromPoints.IsPointInsideMPolygon(insertPoint.Add(ed.CurrentUserCoordinateSystem.CoordinateSystem3d.Xaxis.MultiplyBy(originalBoundingBoxWidth - horizontalOverlap)), equalPointTolerance).Count == 1)
                                {
                                    //do the insertion and trim the view shape
                                    insertPoint = insertPoint.Add(ed.CurrentUserCoordinateSystem.CoordinateSystem3d.Xaxis.MultiplyBy(originalBoundingBoxWidth - horizontalOverlap));
                                    // Column step: each new block starts width minus horizontal
                                    // overlap to the right along the UCS X axis. For example,
                                    // width 500 and overlap 50 put columns at 0, 450 and 900. Only
                                    // the insertion point is tested against the boundary, so the
                                    // last column may extend past the picked corner.
                                    var additionalBR = new BlockReference(insertPoint, printAreaBlockDefinition.Id);
                                    Vector3d longitudinalDirection;
                                    Matrix3d blockTransform;
                                    // Uses the same scale-only transform as the first block. The
                                    // rotation to the site angle is applied separately below so
                                    // that it pivots about this block's insertion point.
                                    GetPrintAreaBlockLongitudinalVectorAndTransform(insertPoint, new Point3d(insertPoint.X + 1, insertPoint.Y, insertPoint.Z), scale, 0, out longitudinalDirection, out blockTransform);
                                    additionalBR.TransformBy(blockTransform);
                                    additionalBR.Layer = SiteSettings.PlanPrintAreaBlockLayer;        // the block reference needs to be on the same layer as the viewport which can have the same name

                                    if (siteAngleAppliedToOriginalBlock)
                                    {
                                        var currentVector = (Point3d)Application.GetSystemVariable("UCSXDIR") - Point3d.Origin;
                                        var applicationAngle = Vector3d.XAxis.GetAngleTo(currentVector, Vector3d.ZAxis);
                                        additionalBR.TransformBy(Matrix3d.Rotation(applicationAngle, Vector3d.ZAxis, insertPoint));
                                    }

                                    modelSpaceBlockTableRecord2.AppendEntity(additionalBR);
                                    transaction.AddNewlyCreatedDBObject(additionalBR, true);

                                    using (var trimmedViewshape = new Polyline())
                                    {
                                        List<Point2d> viewshapeVertices = SheetGenerator.GetRectangularVerticesBottomLeftInsertionPoint(insertPoint.TransformBy(blockTransform), longitudinalDirection, blockDimensions);
                                  
                                        // The two neighbour tests step from insertPoint along
                                        // world X and Y by the block size minus the overlap. Each
                                        // trims the top or right side only when a further block
                                        // will actually sit beyond that side.
                                        if (SiteSettings.ClipAtMatchline)
                                        {
                                            //check if horizontally overlapping
                                            bool verHorOverlap = newBoundaryFromPoints.IsPointInsideMPolygon(new Point3d(insertPoint.X, insertPoint.Y + (originalBoundingBoxHeight - verticalOverlap), insertPoint.Z), equalPointTolerance).Count == 1;

                                            //check if vertically overlapping
                                            bool verVertOverlap = newBoundaryFromPoints.IsPointInsideMPolygon(new Point3d(insertPoint.X + (originalBoundingBoxWidth - horizontalOverlap), insertPoint.Y, insertPoint.Z), equalPointTolerance).Count == 1;

                                            // Get bounding boxes for each additional block placed and then obtain the points that overlap only if in use.
                                            viewshapeVertices = GetEnclosedViewshapeVerticesForHorizontalGridBlock(viewshapeVertices, verticalOverlap, horizontalOverlap, rowsCreated, verHorOverlap, verVertOverlap);

                                        }
                                        foreach (var vertex in viewshapeVertices)
                                        {
                                            trimmedViewshape.AddVertexAt(viewshapeVertices.IndexOf(vertex), vertex, 0, 0, 0);
                                        }
                                        trimmedViewshape.Closed = true;
                                        // The polyline needs to be on the same layer as the viewport which can have the same name.
                                        trimmedViewshape.Layer = SiteSettings.PlanViewshapeLayer;

                                        // The viewshape is rotated after trimming, so the overlap
                                        // trims are computed on the axis-aligned rectangle.
                                        if (siteAngleAppliedToOriginalBlock)
                                        {
                                            var currentVector = (Point3d)Application.GetSystemVariable("UCSXDIR") - Point3d.Origin;
                                            var applicationAngle = Vector3d.XAxis.GetAngleTo(currentVector, Vector3d.ZAxis);
                                            trimmedViewshape.TransformBy(Matrix3d.Rotation(applicationAngle, Vector3d.ZAxis, insertPoint));
                                        }
                                        modelSpaceBlockTableRecord2.AppendEntity(trimmedViewshape);
                                        transaction.AddNewlyCreatedDBObject(trimmedViewshape, true);

                                        SheetGenerator.WriteSheetGeneratorSiteEntityData(transaction, SheetGeneratorEntityType.PlanPrintAreaBlock, additionalBR.Id, trimmedViewshape.Id, planGroup);
                                        SheetGenerator.WriteSheetGeneratorSiteEntityData(transaction, SheetGeneratorEntityType.PlanViewshape, trimmedViewshape.Id, additionalBR.Id, planGroup);

                                        planGroup.BlockReferences.Add(additionalBR.Handle);
                                        planGroup.ViewShapes.Add(trimmedViewshape.Handle);
                                    }

                                    // Get attributes from the block and duplicate them to the new block
                                    BlockTableRecord blkRecNew = transaction.GetObject(additionalBR.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;

                                    // For additional blocks the counter is read and advanced once
                                    // per attribute definition. A block definition with two
                                    // attribute definitions therefore uses two consecutive numbers
                                    // on the same block.
                                    if (blkRecNew.HasAttributeDefinitions)
                                    {
                                        foreach (ObjectId id in blkRecNew)
                                        {
                                            DBObject obj = id.GetObject(OpenMode.ForRead);
                                            if (obj != null)
                                            {
                                                AttributeDefinition attdef = obj as AttributeDefinition;
                                                if (attdef != null)
                                                {
                                                    using (AttributeReference attbr = new AttributeReference())
                                                    {
                                                        attbr.SetAttributeFromBlock(attdef, additionalBR.BlockTransform);
                                                        nextCounterValueTest = GetBlockDisplayName(planGroup, startingNumberTest);
                                                        startingNumberTest = startingNumberTest + incrementValueTest;
                                                        attbr.TextString = nextCounterValueTest;

                                                        additionalBR.AttributeCollection.AppendAttribute(attbr);
                                                        transaction.AddNewlyCreatedDBObject(attbr, true);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Recorded with the current row and column, after which the
                                    // column advances for the next block to the right.
                                    form.BlocksCreatedDuringSession.Add(new System.Tuple<int, int, ObjectId>(rowsCreated, columnsCreated, additionalBR.ObjectId));
                                    columnsCreated += 1;
                                }
                                //go to the top left corner
                                else if (newBoundaryFromPoints.IsPointInsideMPolygon(initialInsertionPoint.Add(ed.CurrentUserCoordinateSystem.CoordinateSystem3d.Yaxis.MultiplyBy(originalBoundingBoxHeight * rowsCreated - verticalOverlap * rowsCreated)), equalPointTolerance).Count == 1)
                                {
                                    // Row step: a new row starts back above the grid's lower-left
                                    // point, raised rows × (height − vertical overlap) along UCS
                                    // Y. With height 350 and overlap 30, rows 2 and 3 start 320
                                    // and 640 above it. This branch runs only once no further
                                    // column fits.
                                    insertPoint = initialInsertionPoint.Add(ed.CurrentUserCoordinateSystem.CoordinateSystem3d.Yaxis.MultiplyBy(originalBoundingBoxHeight * rowsCreated - verticalOverlap * rowsCreated));
                                    var additionalBR = new BlockReference(insertPoint, printAreaBlockDefinition.Id);
                                    Vector3d longitudinalDirection;
                                    Matrix3d blockTransform;
                                    GetPrintAreaBlockLongitudinalVectorAndTransform(insertPoint, new Point3d(insertPoint.X + 1, insertPoint.Y, insertPoint.Z), scale, 0, out longitudinalDirection, out blockTransform);
                                    additionalBR.TransformBy(blockTransform);
                                    additionalBR.Layer = SiteSettings.PlanPrintAreaBlockLayer;        // the block reference needs to be on the same layer as the viewport which can have the same name

                                    if (siteAngleAppliedToOriginalBlock)
                                    {
                                        var currentVector = (Point3d)Application.GetSystemVariable("UCSXDIR") - Point3d.Origin;
                                        var applicationAngle = Vector3d.XAxis.GetAngleTo(currentVector, Vector3d.ZAxis);
                                        additionalBR.TransformBy(Matrix3d.Rotation(applicationAngle, Vector3d.ZAxis, insertPoint));
                                    }
                                    modelSpaceBlockTableRecord2.AppendEntity(additionalBR);
                                    transaction.AddNewlyCreatedDBObject(additionalBR, true);

                                    using (var trimmedViewshape = new Polyline())
                                    {
                                        List<Point2d> viewshapeVertices = SheetGenerator.GetRectangularVerticesBottomLeftInsertionPoint(insertPoint.TransformBy(blockTransform), longitudinalDirection, blockDimensions);
                                   
                                        // The first block of a row always has a row below it, so
                                        // the vertical-grid trim always raises its bottom edge.
                                        // Its left side is never trimmed, since no block sits to
                                        // its left.
                                        if (SiteSettings.ClipAtMatchline)
                                        {
                                            //check if horizontally overlapping
                                            bool verHorOverlap = newBoundaryFromPoints.IsPointInsideMPolygon(new Point3d(insertPoint.X, insertPoint.Y + (originalBoundingBoxHeight - verticalOverlap), insertPoint.Z), equalPointTolerance).Count == 1;

                                            //check if vertically overlapping
                                            bool verVertOverlap = newBoundaryFromPoints.IsPointInsideMPolygon(new Point3d(insertPoint.X + (originalBoundingBoxWidth - horizontalOverlap), insertPoint.Y, insertPoint.Z), equalPointTolerance).Count == 1;

                                            // Get bounding boxes for each additional block placed and then obtain the points that overlap only if in use.
                                            viewshapeVertices = GetEnclosedViewshapeVerticesForVerticalGridBlock(viewshapeVertices, verticalOverlap, horizontalOverlap, verHorOverlap, verVertOverlap);

                                        }
                                        foreach (var vertex in viewshapeVertices)
                                        {
                                            trimmedViewshape.AddVertexAt(viewshapeVertices.IndexOf(vertex), vertex, 0, 0, 0);
                                        }
                                        trimmedViewshape.Closed = true;
                                        // The polyline needs to be on the same layer as the viewport which can have the same name.
                                        trimmedViewshape.Layer = SiteSettings.PlanViewshapeLayer;

                                        if (siteAngleAppliedToOriginalBlock)
                                        {
                                            var currentVector = (Point3d)Application.GetSystemVariable("UCSXDIR") - Point3d.Origin;
                                            var applicationAngle = Vector3d.XAxis.GetAngleTo(currentVector, Vector3d.ZAxis);
                                            trimmedViewshape.TransformBy(Matrix3d.Rotation(applicationAngle, Vector3d.ZAxis, insertPoint));
                                        }
                                        modelSpaceBlockTableRecord2.AppendEntity(trimmedViewshape);
                                        transaction.AddNewlyCreatedDBObject(trimmedViewshape, true);

                                        SheetGenerator.WriteSheetGeneratorSiteEntityData(transaction, SheetGeneratorEntityType.PlanPrintAreaBlock, additionalBR.Id, trimmedViewshape.Id, planGroup);
                                        SheetGenerator.WriteSheetGeneratorSiteEntityData(transaction, SheetGeneratorEntityType.PlanViewshape, trimmedViewshape.Id, additionalBR.Id, planGroup);

                                        planGroup.BlockReferences.Add(additionalBR.Handle);
                                        planGroup.ViewShapes.Add(trimmedViewshape.Handle);
                                    }

                                    // Get attributes from the block and duplicate them to the new block
                                    BlockTableRecord blkRecNew = transaction.GetObject(additionalBR.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;

                                    if (blkRecNew.HasAttributeDefinitions)
                                    {
                                        foreach (ObjectId id in blkRecNew)
                                        {
                                            DBObject obj = id.GetObject(OpenMode.ForRead);
                                            if (obj != null)
                                            {
                                                AttributeDefinition attdef = obj as AttributeDefinition;
                                                if (attdef != null)
                                                {
                                                    using (AttributeReference attbr = new AttributeReference())
                                                    {
                                                        attbr.SetAttributeFromBlock(attdef, additionalBR.BlockTransform);
                                                        nextCounterValueTest = GetBlockDisplayName(planGroup, startingNumberTest);
                                                        startingNumberTest = startingNumberTest + incrementValueTest;
                                                        attbr.TextString = nextCounterValueTest;

                                                        additionalBR.AttributeCollection.AppendAttribute(attbr);
                                                        transaction.AddNewlyCreatedDBObject(attbr, true);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The new row's first block is stored as column 1, and the
                                    // counter is then set to 2, ready for the next block to its
                                    // right.
                                    rowsCreated += 1;
                                    columnsCreated = 1;
                                    form.BlocksCreatedDuringSession.Add(new System.Tuple<int, int, ObjectId>(rowsCreated, columnsCreated, additionalBR.ObjectId));
                                    columnsCreated += 1;
                                }

                                else { allBlocksPlaced = true; }
                            }

                            newBoundaryFromPoints.Dispose();
                        }
                        // Undoing the twist and UCS before the commit, and erasing the temporary
                        // UCS record, leaves only the grid objects in the drawing. The UCS returns
                        // to world, not to whatever was current before.
                        if (siteAngleAppliedToOriginalBlock)
                        {
                            //Twist back the block you first inserted and clean up your changes to the user coordinate system.
                            ed.Command("DView", originalBR.ObjectId, "", "Twist", 0, "", "");
                            ed.CurrentUserCoordinateSystem = Matrix3d.Identity;
                            UcsTable ucsTable = (UcsTable)transaction.GetObject(Document.Database.UcsTableId, OpenMode.ForRead);
                            ((UcsTableRecord)transaction.GetObject(ucsTable["New_SGUCS"], OpenMode.ForWrite)).Erase();
                        }

                        // Graphics flushing is enabled and forced so the new blocks and viewshapes
                        // appear right after the commit.
                        Document.TransactionManager.EnableGraphicsFlush(true);
                        Document.TransactionManager.QueueForGraphicsFlush();
                        Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
                        transaction.Commit();

                        result.Success = true;
                        result.AddMessage(MessageType.Success, "Command completed successfully.", 0);
                    }
                }
                catch (Exception ex)
                {
                    if (ex is IntentionalException)
                    {
                        Common.ShowError(ex.Message, true);
                    }
                    else
                    {
                        Common.ShowException(ex, "creating grid view shapes");
                    }
                    // The session entries point at blocks the uncommitted transaction does not
                    // keep, so the list is emptied before the error result is returned.
                    form.BlocksCreatedDuringSession.Clear();
                    result.AddMessage(MessageType.Error, "Failed to complete the command - " + ex.Message, 0);
                    result.Success = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a single MPolygon loop from the points, ignoring Z and comparing only X and Y
        /// within the global tolerance. When two consecutive points match, the later one replaces
        /// the earlier one in the loop. The caller owns the returned polygon.
        /// </summary>
        private MPolygon CreateMPolygon(Point3dCollection point3DCollection)
        {
            // Consecutive duplicate points are dropped from the loop.
            MPolygonLoop loop = new MPolygonLoop();
            for (int i = 0; i < point3DCollection.Count; i++)
            {
                if (i != 0)
                {
                    var prevPoint = new Point3d(point3DCollection[i - 1].X, point3DCollection[i - 1].Y, 0);
                    var currentPoint = new Point3d(point3DCollection[i].X, point3DCollection[i].Y, 0);

                    if (prevPoint.IsEqualTo(currentPoint, Tolerance.Global))
                    {
                        var lastIndex = loop.Count - 1;
                        loop.RemoveAt(lastIndex);
                    }
                }

                loop.Add(new BulgeVertex(new Point2d(point3DCollection[i].X, point3DCollection[i].Y), 0));
            }

            // Re-adding the first vertex closes the loop explicitly, so the four grid corners give
            // five loop vertices.
            loop.Add(loop[0]);

            MPolygon poly = new MPolygon();
            poly.AppendMPolygonLoop(loop, false, 0);

            return poly;
        }

        /// <summary>
        /// Returns the point at a distance along the alignment, moved by the alignment's database
        /// transform into model-space coordinates.
        /// </summary>
        static Point3d GetTransformedPoint(Autodesk.Civil.DatabaseServices.Alignment alignment, double distance, Matrix3d transform)
        {
            return SheetGenerator.GetPointAtDistance(alignment, distance).TransformBy(transform);
        }

        /// <summary>
        /// Splits the span from startDistance to endDistance into consecutive ranges, one per
        /// sheet. It first collects no-go ranges around interior alignment vertices and configured
        /// cogo points, blocks, crossing alignments, structures and pressure parts. It then walks
        /// from startDistance, letting GetNextDistance pick each range end. That end keeps the
        /// alignment inside the block and avoids no-go ranges where possible.
        /// </summary>
        List<ClosedRange> GetAlignmentDistanceRanges(Civil3DAlignment civil3DAlignment, Autodesk.Civil.DatabaseServices.Alignment alignment, double startDistance, double endDistance, double roundingPrecision, bool avoidVertices, double vertexBuffer, double matchlineSpacing, double scale, Point2d blockDimensions, double offset)
        {
            var ranges = new List<ClosedRange>();
            var rangesToAvoid = new List<ClosedRange>();

            if (avoidVertices)
            {
                // Restrict tick mark placement from occuring at vertices.
                var polylineObjectId = alignment.GetPolyline();

                using (var polyline = polylineObjectId.GetObject(OpenMode.ForWrite) as Polyline)
                {
                    for (var i = 1; i < polyline.NumberOfVertices - 1; i++)
                    {
                        double vertexDistance = SheetGenerator.GetDistanceAtPoint(alignment, polyline.GetPoint3dAt(i), false);
                        // A vertex at distance 250 with buffer 5 yields the no-go range 245 to
                        // 255.
                        rangesToAvoid.Add(new ClosedRange(vertexDistance - vertexBuffer, vertexDistance + vertexBuffer));
                    }

                    polyline.Erase();
                }
            }
            if (Settings.MatchlineAvoidObjectType.AvoidCogoVertices)
            {
                // Handles that fail to resolve, objects without a usable point and buffers that do
                // not parse are all skipped by the empty catch. One bad entry therefore never
                // aborts the run.
                if (null != Settings.MatchlineAvoidObjectType.CogoPointHandles && Settings.MatchlineAvoidObjectType.CogoPointHandles.Count() > 0)
                {
                    foreach (Handle objectHandle in Settings.MatchlineAvoidObjectType.CogoPointHandles)
                    {
                        try
                        {
                            // Handles are resolved in SheetGenerator.Document's database, not
                            // through this instance's Document field.
                            var objectId = SheetGenerator.Document.Database.GetObjectId(false, objectHandle, 0);
                            var objectProvider = new ObjectProvider(objectId);
                            double vertexDistance = SheetGenerator.GetDistanceAtPoint(alignment, objectProvider.Point, false);
                            var vertexBufferAvoidCogoPoint = double.Parse(Settings.MatchlineAvoidObjectType.VertexBufferCogoPoint);
                            rangesToAvoid.Add(new ClosedRange(vertexDistance - vertexBufferAvoidCogoPoint, vertexDistance + vertexBufferAvoidCogoPoint));
                        }
                        catch
                        {
                            // Invalid cogo point id given
                        }
                    }
                }
            }
            if (Settings.MatchlineAvoidObjectType.AvoidBlockVertices)
            {
                if (null != Settings.MatchlineAvoidObjectType.BlockHandles && Settings.MatchlineAvoidObjectType.BlockHandles.Count() > 0)
                {
                    foreach (Handle objectHandle in Settings.MatchlineAvoidObjectType.BlockHandles)
                    {
                        try
                        {
                            var objectId = SheetGenerator.Document.Database.GetObjectId(false, objectHandle, 0);
                            var objectProvider = new ObjectProvider(objectId);
                            double vertexDistance = SheetGenerator.GetDistanceAtPoint(alignment, objectProvider.Point, false);
                            var vertexBufferAvoidBlockPoint = double.Parse(Settings.MatchlineAvoidObjectType.VertexBufferBlock);
                            rangesToAvoid.Add(new ClosedRange(vertexDistance - vertexBufferAvoidBlockPoint, vertexDistance + vertexBufferAvoidBlockPoint));
                        }
                        catch
                        {
                            // Invalid block reference Id given
                        }
                    }
                }
            }
            if (Settings.MatchlineAvoidObjectType.AvoidCrossAlignmentVertices)
            {
                if (null != Settings.MatchlineAvoidObjectType.AlignmentHandles && Settings.MatchlineAvoidObjectType.AlignmentHandles.Count() > 0)
                {
                    foreach (Handle objectHandle in Settings.MatchlineAvoidObjectType.AlignmentHandles)
                    {
                        try
                        {
                            var objectId = SheetGenerator.Document.Database.GetObjectId(false, objectHandle, 0);
                            var objectProvider = new ObjectProvider(objectId);
                            var crossAlignment = objectProvider.DBObject as Autodesk.Civil.DatabaseServices.Alignment;
                            var intersectingPoint = new Point3dCollection();
                            // OnBothOperands keeps only crossings within both alignments' actual
                            // extents. Each crossing point becomes its own no-go range.
                            alignment.IntersectWith(crossAlignment, Autodesk.AutoCAD.DatabaseServices.Intersect.OnBothOperands, intersectingPoint, IntPtr.Zero, IntPtr.Zero);

                            if (intersectingPoint.Count > 0)
                            {
                                foreach (Point3d point in intersectingPoint)
                                {
                                    double vertexDistance = SheetGenerator.GetDistanceAtPoint(alignment, point, false);
                                    var vertexBufferAvoidBlockPoint = double.Parse(Settings.MatchlineAvoidObjectType.VertexBufferAlignment);
                                    rangesToAvoid.Add(new ClosedRange(vertexDistance - vertexBufferAvoidBlockPoint, vertexDistance + vertexBufferAvoidBlockPoint));
                                }
                            }
                        }
                        catch
                        {
                            // Invalid alignment Id given
                        }
                    }
                }
            }
            if (Settings.MatchlineAvoidObjectType.AvoidPipeVertices)
            {
                if (null != Settings.MatchlineAvoidObjectType.PipeHandles && Settings.MatchlineAvoidObjectType.PipeHandles.Count() > 0)
                {
                    foreach (Handle objectHandle in Settings.MatchlineAvoidObjectType.PipeHandles)
                    {
                        try
                        {
                            var objectId = SheetGenerator.Document.Database.GetObjectId(false, objectHandle, 0);
                            var objectProvider = new ObjectProvider(objectId);
                            // Only structures count in this list; any other object found through a
                            // pipe handle is ignored silently.
                            if (objectProvider.DBObject as Autodesk.Civil.DatabaseServices.Structure != null)
                            {
                                double vertexDistance = SheetGenerator.GetDistanceAtPoint(alignment, objectProvider.Point, false);
                                var vertexBufferAvoidBlockPoint = double.Parse(Settings.MatchlineAvoidObjectType.VertexBufferPipe);
                                rangesToAvoid.Add(new ClosedRange(vertexDistance - vertexBufferAvoidBlockPoint, vertexDistance + vertexBufferAvoidBlockPoint));
                            }
                        }
                        catch
                        {
                            // Invalid structure Id given
                        }
                    }
                }
            }
            if (Settings.MatchlineAvoidObjectType.AvoidPressureVertices)
            {
                if (null != Settings.MatchlineAvoidObjectType.PressureHandles && Settings.MatchlineAvoidObjectType.PressureHandles.Count() > 0)
                {
                    foreach (Handle objectHandle in Settings.MatchlineAvoidObjectType.PressureHandles)
                    {
                        try
                        {
                            var objectId = SheetGenerator.Document.Database.GetObjectId(false, objectHandle, 0);
                            var objectProvider = new ObjectProvider(objectId);
                            // Pressure appurtenances and fittings count; any other object in this
                            // list is ignored.
                            if (objectProvider.DBObject as Autodesk.Civil.DatabaseServices.PressureAppurtenance != null || objectProvider.DBObject as Autodesk.Civil.DatabaseServices.PressureFitting != null)
                            {
                                double vertexDistance = SheetGenerator.GetDistanceAtPoint(alignment, objectProvider.Point, false);
                                var vertexBufferAvoidBlockPoint = double.Parse(Settings.MatchlineAvoidObjectType.VertexBufferPressure);
                                rangesToAvoid.Add(new ClosedRange(vertexDistance - vertexBufferAvoidBlockPoint, vertexDistance + vertexBufferAvoidBlockPoint));
                            }
                        }
                        catch
                        {
                            // Invalid pressure part Id given
                        }
                    }
                }
            }

            double nextDistance;
            // Each iteration turns the current distance into one range ending at the chosen next
            // distance. The loop stops once a range end reaches endDistance, so the final range
            // may end beyond it.
            for (var distance = startDistance; distance < endDistance; distance = nextDistance)
            {
                Point3d insertion3DPoint = SheetGenerator.GetPointAtDistance(alignment, distance);
                Point3d insertion3DPointTransformed = insertion3DPoint.TransformBy(civil3DAlignment.DatabaseInfo.Transform);
                nextDistance = GetNextDistance(civil3DAlignment, alignment, roundingPrecision, matchlineSpacing, rangesToAvoid, scale, blockDimensions, offset, distance, insertion3DPointTransformed);

                // A range is kept only when it has positive length.
                if (nextDistance > distance)
                {
                    ranges.Add(new ClosedRange(distance, nextDistance));
                }
            }
            return ranges;
        }

        /// <summary>
        /// Chooses where the range starting at distance should end. Candidates run downward from
        /// distance + matchlineSpacing, rounded, and stop above the point a quarter of the way from
        /// distance to that default. A candidate counts only when the block laid over it still
        /// encloses the alignment. The first enclosed candidate outside every no-go range ends the
        /// search.
        /// </summary>
        double GetNextDistance(Civil3DAlignment civil3DAlignment, Autodesk.Civil.DatabaseServices.Alignment alignment, double roundingPrecision, double matchlineSpacing, List<ClosedRange> rangesToAvoid, double scale, Point2d blockDimensions, double offset, double distance, Point3d insertion3DPoint)
        {
            var defaultToken = SheetGenerator.GetRoundedValue(distance + matchlineSpacing, roundingPrecision);
            // Candidates step by 5% of the spacing, but never by less than the rounding step. With
            // spacing 400 and rounding 1, they step by 20 from distance + 400 down to just above
            // distance + 100; with spacing 10 the step is 1.
            var distancePitch = Math.Max(0.05 * matchlineSpacing, roundingPrecision);
            var tokens = new Dictionary<double, double>();
            // Enclosure is checked by sampling the alignment every spacing/50, capped at 5 units:
            // spacing 400 gives 5 and spacing 100 gives 2.
            double distancePitchCheck = Math.Min(5, matchlineSpacing / 50);

            // Do not check below this value, as the viewshape is no longer enclosed, because the block will attempt to go over vertices.
            var limit = distance * 0.75 + defaultToken * 0.25;

            for (var token = defaultToken; token > limit; token = SheetGenerator.GetRoundedValue(token - distancePitch, roundingPrecision))
            {
                if (AreAllIntermediatePointsEnclosed(civil3DAlignment, alignment, scale, blockDimensions, offset, distance, insertion3DPoint, token, distancePitchCheck))
                {
                    bool isInRangeToAvoid = false;
                    // Each candidate's score starts at twice the spacing, meaning clear of every
                    // no-go range. A containing range lowers it to the candidate's distance from
                    // that range's midpoint.
                    var distanceFromRangeEnd = matchlineSpacing * 2;

                    foreach (ClosedRange rangeToAvoid in rangesToAvoid)
                    {
                        // The score only drops for a closer midpoint, so where ranges overlap the
                        // candidate keeps its smallest distance to any containing midpoint.
                        if (rangeToAvoid.Contains(token) && Math.Abs(rangeToAvoid.Mid - token) < distanceFromRangeEnd)
                        {
                            isInRangeToAvoid = true;
                            distanceFromRangeEnd = Math.Abs(rangeToAvoid.Mid - token);
                        }
                    }
                    // Enclosed candidates are recorded even when they fall in a no-go range, so a
                    // fallback exists when no clear candidate turns up.
                    tokens.Add(token, distanceFromRangeEnd);

                    if (!isInRangeToAvoid)
                    {
                        break;
                    }
                }
            }

            // ranges to avoid along with allowed distance between them
            var maxAllowedDistanceFromRange = double.MinValue;
            var bestToken = defaultToken;

            foreach (var key in tokens.Keys)
            {
                if (tokens[key] > matchlineSpacing)
                {
                    bestToken = key;
                    break;
                }
                else if (maxAllowedDistanceFromRange < tokens[key])
                {
                    maxAllowedDistanceFromRange = tokens[key];
                    bestToken = key;
                }
            }

            return bestToken;
        }

        /// <summary>
        /// Lays out the block for the range from distance to nextDistance exactly as placement
        /// would, with the same chord, offset and transform. It then checks that alignment points
        /// sampled every distancePitch lie inside the block's rectangle. Sampling starts at
        /// distance and stops before nextDistance and before the alignment's length. For distance
        /// 0, nextDistance 10 and pitch 2, the points at 0, 2, 4, 6 and 8 are tested.
        /// </summary>
        bool AreAllIntermediatePointsEnclosed(Civil3DAlignment civil3DAlignment, Autodesk.Civil.DatabaseServices.Alignment alignment, double scale, Point2d blockDimensions, double offset, double distance, Point3d insertion3DPoint, double nextDistance, double distancePitch)
        {
            Point3d endInsertion3DPoint = SheetGenerator.GetPointAtDistance(alignment, nextDistance).TransformBy(civil3DAlignment.DatabaseInfo.Transform);
            double blockOffsetAtNext;
            blockOffsetAtNext = insertion3DPoint.DistanceTo(endInsertion3DPoint);

            double block0Offset = GetBlockOffset(blockDimensions.X, offset, blockOffsetAtNext);

            Vector3d blockLongitudinalDirection;
            Matrix3d blockTransform;
            GetPrintAreaBlockLongitudinalVectorAndTransform(insertion3DPoint, endInsertion3DPoint, scale, block0Offset, out blockLongitudinalDirection, out blockTransform);
            List<Point2d> vertices = SheetGenerator.GetRectangularVertices(insertion3DPoint.TransformBy(blockTransform), blockLongitudinalDirection, blockDimensions);

            for (var d = distance; d < nextDistance && d < alignment.Length; d = d + distancePitch)
            {
                Point3d testViewshapePoint = SheetGenerator.GetPointAtDistance(alignment, d).TransformBy(civil3DAlignment.DatabaseInfo.Transform);

                // The first sampled point outside the rectangle ends the check with false, without
                // testing the rest.
                if (!PolygonFunctions.PolygonContains(vertices, testViewshapePoint.ToPoint2d()))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Erases this alignment's viewshapes and their linked print-area blocks from earlier runs,
        /// plus the tick-mark lines when tick marks are on. A viewshape is matched by the midpoint
        /// of its recorded distance range and a tick mark by its distance. An old sheet straddling
        /// the edge of the span is erased only if its middle falls inside.
        /// </summary>
        void CleanUpAlignment(Autodesk.AutoCAD.DatabaseServices.Database database, Transaction transaction, Civil3DAlignment civil3DAlignment, Autodesk.Civil.DatabaseServices.Alignment alignment, ProcessResult processResult, double startDistance, double endDistance)
        {
            // Block candidates must match the configured block name and layer. They are passed to
            // TrySetAlignmentInPlan when matching viewshapes to this alignment.
            var planPrintAreaBlockReferenceCandidates = SheetGenerator
                .GetSheetGeneratorBlockReferences(database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.Direct, GeneralSettings.PlanPrintAreaBlockName, GeneralSettings.PlanPrintAreaBlockLayer).ToList();

            // Find the previous view shapes in the dwg file, and erase them and their associated print area blocks.
            var planViewshapeCandidates = SheetGenerator
                .GetSheetGeneratorPolylines(Document.Database, SheetGeneratorEntityType.PlanViewshape, ObjectHostStatus.Direct)
                .Where(vp => vp.IsDisplayLayer(GeneralSettings.PlanViewshapeLayer) &&
                        vp.TrySetAlignmentInPlan(Document.Database, civil3DAlignment, planPrintAreaBlockReferenceCandidates) &&
                        ClosedRange.Contains(startDistance, endDistance, vp.DistanceRange.Mid)).ToList();

            foreach (var viewshape in planViewshapeCandidates)
            {
                SheetGenerator.EraseEntityIfExists(database.CurrentSpaceId, transaction, viewshape.Id);
                // RelatedEntityId is the print-area block recorded when the viewshape was tagged,
                // so the pair is erased together.
                SheetGenerator.EraseEntityIfExists(database.CurrentSpaceId, transaction, viewshape.RelatedEntityId);
            }

            var planDraftingGuides = new List<SheetGeneratorLine>();

            if (Settings.CreateTickMarks)
            {
                planDraftingGuides = SheetGenerator.GetSheetGeneratorLines(Document.Database, SheetGeneratorEntityType.PlanTickMark, ObjectHostStatus.Direct)
                    .Where(l => l.IsDisplayLayer(Settings.TickMarkLayer) && l.TrySetAlignment(Document.Database, civil3DAlignment) &&
                        ClosedRange.Contains(startDistance, endDistance, l.Distance)).ToList();

                foreach (var draftingGuide in planDraftingGuides)
                {
                    SheetGenerator.EraseEntityIfExists(database.CurrentSpaceId, transaction, draftingGuide);
                }
            }

            // Let the user know what was erased.
            processResult.AddMessage(MessageType.Information, "Erased previously-existing objects:", 1);
            // The counts are of matched candidates, reported after erasure.
            processResult.AddMessage(MessageType.Information, "Viewshape polylines and corresponding print area blocks: " + planViewshapeCandidates.Count, 2);
            processResult.AddMessage(MessageType.Information, "Drafting guides: " + planDraftingGuides.Count, 2);
        }

        /// <summary>
        /// Erases every block reference and viewshape whose handle the plan group stored, then
        /// calls ClearPlanGroupObjects. The handles in Matchlines are not part of this erase loop.
        /// </summary>
        public void CleanUpOldSGObjects(Autodesk.AutoCAD.DatabaseServices.Database database, Transaction transaction, ProcessResult processResult, PlanGroup planGroup)
        {
            foreach (var objectHandle in planGroup.BlockReferences.Concat(planGroup.ViewShapes))
            {
                try
                {
                    // GetObjectId throws for a handle not found in the database; the catch skips
                    // such entries.
                    var objectId = database.GetObjectId(false, objectHandle, 0);
                    SheetGenerator.EraseEntityIfExists(database.CurrentSpaceId, transaction, objectId);
                }
                catch
                {
                    // The object may have been already erased in some other way
                }
            }

            // Let the user know what was erased.
            processResult.AddMessage(MessageType.Information, "Erased previously-existing objects:", 1);
            // The count is the number of stored handles, including any that could no longer be
            // found. It must be read before the lists are cleared below.
            processResult.AddMessage(MessageType.Information, "Viewshape polylines and corresponding print area blocks: " + (planGroup.BlockReferences.Count + planGroup.ViewShapes.Count), 2);

            //Clear planGroup Object References
            planGroup.ClearPlanGroupObjects();
        }

        /// <summary>
        /// Fills the plan group's name template: &lt;Plan_Group&gt; becomes the group name and
        /// &lt;Next_Counter&gt; the zero-padded number. The padding width comes from the part of
        /// NumberStyle before its first comma, so NumberStyle must contain a comma or Substring
        /// throws.
        /// </summary>
        private string GetBlockDisplayName(PlanGroup planGroup, int number)
        {
            var blockName = planGroup.NameTemplate;

            blockName = blockName.Replace("<Plan_Group>", planGroup.PlanGroupName);

            var strNumber = number.ToString();
            var numberFormat = planGroup.NumberStyle.Substring(0, planGroup.NumberStyle.IndexOf(','));

            // Zeros are prepended while the text is no longer than the count of '0' characters in
            // the format. The result therefore has one more digit than that count: format 000
            // turns 7 into 0007, while 12345 stays 12345.
            for (int zIndex = 0; strNumber.Length <= numberFormat.ToCharArray().Count(c => c == '0'); zIndex++)
            {
                strNumber = strNumber.Insert(0, "0");
            }

            blockName = blockName.Replace("<Next_Counter>", strNumber);

            return blockName;
        }

        /// <summary>
        /// Draws one alignment tick mark through the given point along the given direction, on the
        /// tick-mark layer. It tags the line with the alignment and print-area block so
        /// CleanUpAlignment can find it later.
        /// </summary>
        private void CreateLine(Transaction transaction, BlockTableRecord modelBlockTableRecord, Point3d insertion3DPoint, double extensionFromCenter, Vector3d extensionDirection, ObjectId alignmentId, ObjectId printAreaBlockId)
        {
            SheetGeneratorLine.GetLinePoints(insertion3DPoint, extensionFromCenter, extensionDirection, out Point3d startPoint, out Point3d stopPoint);

            using (var line = new Line(startPoint, stopPoint))
            {
                line.Layer = Settings.TickMarkLayer;
                modelBlockTableRecord.AppendEntity(line);
                transaction.AddNewlyCreatedDBObject(line, true);
                SheetGenerator.WriteSheetGeneratorEntityData(transaction, SheetGeneratorEntityType.PlanTickMark, line.Id, alignmentId, ObjectId.Null, printAreaBlockId);
            }
        }

        /// <summary>
        /// Site-grid counterpart of CreateLine: the line uses 55% of the given extension and is
        /// optionally rotated about rotationPt by the UCS X direction angle. It is tagged with the
        /// print-area block and plan group, and its handle is added to the group's Matchlines.
        /// </summary>
        private void CreateSiteLines(Transaction transaction, BlockTableRecord modelBlockTableRecord, Point3d insertion3DPoint, double extensionFromCenter, Vector3d extensionDirection, ObjectId printAreaBlockId, PlanGroup planGroup, bool rotate, Point3d rotationPt)
        {
            SheetGeneratorLine.GetLinePoints(insertion3DPoint, extensionFromCenter * 0.55, extensionDirection, out Point3d startPoint, out Point3d stopPoint);

            using (var line = new Line(startPoint, stopPoint))
            {
                line.Layer = SiteSettings.TickMarkLayer;
                if (rotate)
                {
                    var currentVector = (Point3d)Application.GetSystemVariable("UCSXDIR") - Point3d.Origin;
                    var applicationAngle = Vector3d.XAxis.GetAngleTo(currentVector, Vector3d.ZAxis);
                    line.TransformBy(Matrix3d.Rotation(applicationAngle, Vector3d.ZAxis, rotationPt));
                }
                modelBlockTableRecord.AppendEntity(line);
                transaction.AddNewlyCreatedDBObject(line, true);
                SheetGenerator.WriteSheetGeneratorSiteEntityData(transaction, SheetGeneratorEntityType.PlanTickMark, line.Id, printAreaBlockId, planGroup);
                planGroup.Matchlines.Add(line.Handle);
            }
        }

        /// <summary>
        /// Produces the unit direction from the insertion point to the next point and a transform
        /// for the block. The transform scales about the insertion point, rotates the X axis onto
        /// that direction and, for a non-zero offset, shifts along it. PreMultiplyBy applies its
        /// argument after the existing matrix, which fixes this order.
        /// </summary>
        private void GetPrintAreaBlockLongitudinalVectorAndTransform(Point3d insertion3DPoint, Point3d next3DPoint, double scale, double blockOffset, out Vector3d longitudinal3DVector, out Matrix3d printAreaBlockTransform)
        {
            longitudinal3DVector = insertion3DPoint.GetVectorTo(next3DPoint).GetNormal();

            // GetAngleTo with a Z reference measures counter-clockwise from the direction to world
            // X, so rotating by its negative turns world X onto the direction. A direction at 30
            // degrees gives 330, and rotating by -330 is the same as rotating by +30.
            var longitudinalAngle3D = longitudinal3DVector.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis);
            printAreaBlockTransform = Matrix3d.Scaling(scale, insertion3DPoint)
                .PreMultiplyBy(Matrix3d.Rotation(-longitudinalAngle3D, Vector3d.ZAxis, insertion3DPoint));

            // A zero offset adds no displacement. A negative one, as centred positioning gives for
            // a block longer than its chord, shifts the block backwards along the direction.
            if (blockOffset != 00) printAreaBlockTransform = printAreaBlockTransform.PreMultiplyBy(Matrix3d.Displacement(longitudinal3DVector.MultiplyBy(blockOffset)));
        }

        /// <summary>
        /// Returns how far the block start is shifted along the chord. Centred positioning puts the
        /// chord in the middle of the block, which gives a negative shift when the block is longer
        /// than the chord. Otherwise the configured offset applies regardless of chord length.
        /// </summary>
        private double GetBlockOffset(double blockLength, double offset, double tickMarksSpacing)
        {
            double blockOffset = 0;
            if (Settings.PositioningCentered)
            {
                blockOffset = -(blockLength - tickMarksSpacing) / 2;
            }
            else
            {
                blockOffset = offset;
            }
            return blockOffset;
        }

        /// <summary>
        /// Clips the print-area rectangle to the region between two tick-mark lines, visiting its
        /// vertices in order. A vertex inside both tick marks is kept. For a vertex outside a tick
        /// mark, that tick mark's crossings with the two adjoining edges are added when they lie
        /// inside the other tick mark. The two tick marks' own crossing is added at most once, and
        /// only when they are not parallel and cross inside the rectangle.
        /// </summary>
        private static List<Point2d> GetEnclosedViewshapeVertices(List<Point2d> rectangularVertices, TickMark tickMark, TickMark nextTickMark)
        {
            var viewshapeVertices = new List<Point2d>();

            var intersectionEndPoints = !tickMark.ClockwiseNormal.IsParallelTo(nextTickMark.ClockwiseNormal) && PolygonFunctions.PolygonContains(rectangularVertices, tickMark.Intersect(nextTickMark));

            for (int i = 0; i < rectangularVertices.Count; i++)
            {
                // Neighbours wrap around, so the first vertex's previous neighbour is the last
                // vertex and the last vertex's next neighbour is the first.
                var previous1 = rectangularVertices[i > 0 ? i - 1 : rectangularVertices.Count - 1];
                var current = rectangularVertices[i];
                var next = rectangularVertices[i + 1 < rectangularVertices.Count ? i + 1 : 0];
                var polygon = new List<Point2d>();

                // Handle vertex being inside both tick marks
                if (tickMark.IsInside(current) && nextTickMark.IsInside(current))
                {
                    polygon.Add(current);
                }
                else
                {
                    // Handle vertex being outside both tick marks
                    if (tickMark.IsOutside(current) && nextTickMark.IsOutside(current) && intersectionEndPoints)
                    {
                        // When a vertex lies beyond both tick marks, the corner of the clipped
                        // shape is where they cross. Clearing the flag ensures that point is
                        // emitted only once.
                        polygon.Add(tickMark.Intersect(nextTickMark));
                        intersectionEndPoints = false;
                    }

                    // Handle tick mark intercepting lines associated with vertex being outside of bounds
                    if (tickMark.IsOutside(current))
                    {
                        if (!tickMark.IsOutside(previous1))
                        {
                            var intersect = tickMark.Intersect(previous1, current);
                            if (nextTickMark.IsInside(intersect))
                            {
                                // The crossing on the incoming edge goes ahead of anything else
                                // for this vertex and the outgoing crossing after it, keeping the
                                // output in the rectangle's winding order.
                                polygon.Insert(0, intersect);
                            }
                            else if (intersectionEndPoints)
                            {
                                polygon.Add(tickMark.Intersect(nextTickMark));
                                intersectionEndPoints = false;
                            }
                        }
                        if (!tickMark.IsOutside(next))
                        {
                            var intersect = tickMark.Intersect(current, next);
                            if (nextTickMark.IsInside(intersect))
                            {
                                polygon.Add(intersect);
                            }
                        }
                    }

                    // Handle next tick mark intercepting lines associated with vertex being outside of bounds
                    if (nextTickMark.IsOutside(current))
                    {
                        if (!nextTickMark.IsOutside(previous1))
                        {
                            var intersect = nextTickMark.Intersect(previous1, current);
                            if (tickMark.IsInside(intersect))
                            {
                                polygon.Insert(0, intersect);
                            }
                            else if (intersectionEndPoints)
                            {
                                polygon.Add(tickMark.Intersect(nextTickMark));
                                intersectionEndPoints = false;
                            }
                        }
                        if (!nextTickMark.IsOutside(next))
                        {
                            var intersect = nextTickMark.Intersect(current, next);
                            if (tickMark.IsInside(intersect))
                            {
                                polygon.Add(intersect);
                            }
                        }
                    }
                }
                viewshapeVertices.AddRange(polygon);
            }

            return viewshapeVertices;
        }

        // Get enclosed points of viewshape for the first grid block: the offsets are removed only
        // on the sides where the neighbouring point lies inside the bounding polygon.
        private List<Point2d> GetEnclosedViewshapeVerticesForOriginalGridBlock(List<Point2d> vertices, double verticalOffset, double horizontalOffset, bool verticalPointInsideMPoly, bool horizontalPointInsideMPoly)
        {
            // Vertices 1 and 2 are lowered by half the vertical overlap when the point above is
            // inside. Vertices 2 and 3 move left by half the horizontal overlap when the point to
            // the right is inside. With overlap 30, a trimmed edge moves 15 and meets the
            // neighbour's edge, trimmed 15 from the other side, in the middle of the overlap.
            var viewshapeGridVertices = new List<Point2d>();

            for (int i = 0; i < vertices.Count; i++)
            {
                var current = vertices[i];

                if (i == 0) // return the 1st point always
                {
                    viewshapeGridVertices.Add(current);
                }
                else if (i == 1)
                {
                    if (verticalPointInsideMPoly)
                    {
                        viewshapeGridVertices.Add(new Point2d(current.X, current.Y - verticalOffset / 2));
                    }
                    else
                    {
                        viewshapeGridVertices.Add(current);
                    }
                }
                else if (i == 2) // return the corner point
                {
                    if (verticalPointInsideMPoly)
                    {
                        if (horizontalPointInsideMPoly)
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X - horizontalOffset / 2, current.Y - verticalOffset / 2));
                        }
                        else
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X, current.Y - verticalOffset / 2));
                        }
                    }
                    else 
                    {
                        if (horizontalPointInsideMPoly)
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X - horizontalOffset / 2, current.Y));
                        }
                        else
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X, current.Y));
                        }
                    }
                }
                else if (i == 3)
                {
                    if (horizontalPointInsideMPoly)
                    {
                        viewshapeGridVertices.Add(new Point2d(current.X - horizontalOffset / 2, current.Y));
                    }
                    else
                    {
                        viewshapeGridVertices.Add(new Point2d(current.X, current.Y));
                    }
                }
                else
                {
                    viewshapeGridVertices.Add(current);
                }
            }

            return viewshapeGridVertices;
        }

        // Set up to consider each block as it being in the 2nd row (which it will be every time after first grid block placement)
        // then use bool to add for 1st row when block in 1st row.
        private List<Point2d> GetEnclosedViewshapeVerticesForHorizontalGridBlock(List<Point2d> vertices, double verticalOffset, double horizontalOffset, int rowsCreated, bool verticalPointInsideMPoly, bool horizontalPointInsideMPoly)
        {
            // Used for blocks placed to the right of another, so vertices 0 and 1 always move
            // right by half the horizontal overlap. Vertices 0 and 3 move up by half the vertical
            // overlap only from row 2 on, where a row lies below. The top trim on 1 and 2 and the
            // right trim on 2 and 3 depend on the two neighbour tests.
            var viewshapeGridVertices = new List<Point2d>();

            for (int i = 0; i < vertices.Count; i++)
            {
                var current = vertices[i];

                if (i == 0) // return the 1st point always
                {
                    if (rowsCreated > 1) //Second row, third block, etc.
                    {
                        viewshapeGridVertices.Add(new Point2d(current.X + horizontalOffset / 2, current.Y + verticalOffset / 2));
                    }
                    else
                    {
                        viewshapeGridVertices.Add(new Point2d(current.X + horizontalOffset / 2, current.Y));
                    }
                }
                else if (i == 1)
                {
                    if (verticalPointInsideMPoly)
                    {
                        viewshapeGridVertices.Add(new Point2d(current.X + horizontalOffset / 2, current.Y - verticalOffset / 2));
                    }
                    else
                    {
                        viewshapeGridVertices.Add(new Point2d(current.X + horizontalOffset / 2, current.Y));
                    }
                }
                else if (i == 2) // return the corner point
                {
                    if (verticalPointInsideMPoly)
                    {
                        if (horizontalPointInsideMPoly)
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X - horizontalOffset / 2, current.Y - verticalOffset / 2));
                        }
                        else
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X, current.Y - verticalOffset / 2));
                        }
                    }
                    else 
                    {
                        if (horizontalPointInsideMPoly)
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X - horizontalOffset / 2, current.Y));
                        }
                        else
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X, current.Y));
                        }
                    }
                }
                else if (i == 3)
                {
                    if (rowsCreated > 1) //Second row, third block, etc.
                    {
                        if (horizontalPointInsideMPoly)
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X - horizontalOffset / 2, current.Y + verticalOffset / 2));
                        }
                        else
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X, current.Y + verticalOffset / 2));
                        }
                    }
                    else
                    {
                        if (horizontalPointInsideMPoly)
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X - horizontalOffset / 2, current.Y));
                        }
                        else
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X, current.Y));
                        }
                    }
                }
                else
                {
                    viewshapeGridVertices.Add(current);
                }
            }

            return viewshapeGridVertices;
        }

        // Clip the corners
        private List<Point2d> GetEnclosedViewshapeVerticesForVerticalGridBlock(List<Point2d> vertices, double verticalOffset, double horizontalOffset, bool verticalPointInsideMPoly, bool horizontalPointInsideMPoly)
        {
            // Used for the first block of a row above the first, so vertices 0 and 3 always rise
            // by half the vertical overlap. The left side is never moved, because nothing sits to
            // the left of a row start. The top and right trims follow the neighbour tests as in
            // the other grid helpers.
            var viewshapeGridVertices = new List<Point2d>();

            for (int i = 0; i < vertices.Count; i++)
            {
                var current = vertices[i];

                if (i == 0) // -y, return the 1st point always
                {
                    viewshapeGridVertices.Add(new Point2d(current.X, current.Y + verticalOffset / 2));
                }
                else if (i == 1)
                {
                    if (verticalPointInsideMPoly)
                    {
                        viewshapeGridVertices.Add(new Point2d(current.X, current.Y - verticalOffset / 2));
                    }
                    else
                    {
                        viewshapeGridVertices.Add(current);
                    }
                }
                else if (i == 2) // return the corner point
                {
                    if (verticalPointInsideMPoly)
                    {
                        if (horizontalPointInsideMPoly)
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X - horizontalOffset / 2, current.Y - verticalOffset / 2));
                        }
                        else
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X, current.Y - verticalOffset / 2));
                        }
                    }
                    else
                    {
                        if (horizontalPointInsideMPoly)
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X - horizontalOffset / 2, current.Y));
                        }
                        else
                        {
                            viewshapeGridVertices.Add(new Point2d(current.X, current.Y));
                        }
                    }
                }
                else if (i == 3)
                {
                    if (horizontalPointInsideMPoly)
                    {
                        viewshapeGridVertices.Add(new Point2d(current.X - horizontalOffset / 2, current.Y + verticalOffset / 2));
                    }
                    else
                    {
                        viewshapeGridVertices.Add(new Point2d(current.X, current.Y + verticalOffset / 2));
                    }
                }
                else
                {
                    viewshapeGridVertices.Add(current);
                }
            }

            return viewshapeGridVertices;
        }

        private List<Point2d> GetEnclosedViewshapeVerticesForRegionBlock(List<Point2d> vertices, double verticalOffset, double horizontalOffset)
        {
            // Moves vertices 0 and 1 by +h/2 and vertices 2 and 3 by −h/2 in X, and vertices 0 and
            // 3 by +v/2 and 1 and 2 by −v/2 in Y, with no conditions. For vertices running
            // bottom-left, top-left, top-right, bottom-right, a 500 by 350 rectangle with overlaps
            // 50 and 30 becomes 450 by 320.
            var viewshapeGridVertices = new List<Point2d>();

            for (int i = 0; i < vertices.Count; i++)
            {
                var current = vertices[i];

                if (i == 0) // return the 1st point always
                {
                    viewshapeGridVertices.Add(new Point2d(current.X + horizontalOffset / 2, current.Y + verticalOffset / 2));
                }
                else if (i == 1)
                {
                    viewshapeGridVertices.Add(new Point2d(current.X + horizontalOffset / 2, current.Y - verticalOffset / 2));
                }
                else if (i == 2) // return the corner point
                {
                    viewshapeGridVertices.Add(new Point2d(current.X - horizontalOffset / 2, current.Y - verticalOffset / 2));
                }
                else if (i == 3)
                {
                    viewshapeGridVertices.Add(new Point2d(current.X - horizontalOffset / 2, current.Y + verticalOffset / 2));
                }
                else
                {
                    viewshapeGridVertices.Add(current);
                }
            }

            return viewshapeGridVertices;
        }
    }
}
