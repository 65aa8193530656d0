/*
 * Places plan print-area block references and the closed polylines that outline them (view shapes)
 * in a Civil 3D drawing, in one of two modes chosen by the constructor. Along an alignment,
 * CreateViewShape splits a station span into consecutive distance ranges, choosing each end
 * through nextStationInterval, Plausible and the avoidance ranges. It then clears earlier view
 * shapes and tick marks there and inserts, per range, a scaled and rotated block, optional tick
 * marks and an optionally clipped view shape. On a grid, CreateGridViewShapes lets the user place
 * a first block and pick the opposite corner, then fills that rectangle row by row. Both entry
 * points require CheckProperties and commit one transaction at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.CIM.SheetGenerator.Classes.Providers;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using AutoCADPolyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using AutoCADLine = Autodesk.AutoCAD.DatabaseServices.Line;
using AutoCADPressureApp = Autodesk.Civil.DatabaseServices.PressureAppurtenance;
using AutoCADPressureFitting = Autodesk.Civil.DatabaseServices.PressureFitting;
namespace TELBEZO.CIM.SheetGenerator
    {

    /// <summary>
    /// Each instance serves one mode. The alignment constructor sets _ViewShapesSettings and
    /// _GeneralSettings, and the grid constructor sets _PlanSettings. Either constructor sets the
    /// document only when its plausibility check passes. CreateViewShape reads the alignment-mode
    /// fields and CreateGridViewShapes reads the grid-mode field, so each method finds its settings
    /// only when the matching constructor was used.
    /// </summary>
    class ViewShapes
        {

        /// <summary>
        /// Alignment-mode settings: alignment name, start and end stations, rounding, avoidance
        /// objects, and tick-mark and clipping options. Null after the grid constructor or after a
        /// failed plausibility check.
        /// </summary>
        readonly ViewShapesSettings _ViewShapesSettings;
        /// <summary>
        /// Site settings of the plan group for grid mode: block and layer names, scale, overlaps,
        /// site angle and clipping option. Null after the alignment constructor or after a failed
        /// check.
        /// </summary>
        readonly Classes.SiteSettings _PlanSettings;
        /// <summary>
        /// Block names, layers and viewport scale text read only by the alignment mode.
        /// </summary>
        readonly GeneralSettings _GeneralSettings;
        /// <summary>
        /// Target document. It stays null when the constructor's check fails, which makes
        /// CheckProperties false, so both create methods then return a failed result without
        /// opening a transaction.
        /// </summary>
        readonly Autodesk.AutoCAD.ApplicationServices.Document _Document;


        #region Constructors


        /// <summary>
        /// Constructor for Horizontal Mode
        /// </summary>
        /// <param name="document">The document where objects will be addded and read from</param>
        /// <param name="viewShapesSettings">View Shapes Settings specific to One View</param>
        internal ViewShapes(Autodesk.AutoCAD.ApplicationServices.Document document, GeneralSettings generalSettings, ViewShapesSettings viewShapesSettings)
            {

            // The alignment is looked up by name and passed to the check together with the general
            // settings. If the check fails, no field is assigned and the constructor returns
            // normally instead of throwing, leaving an object that CheckProperties rejects.
            if (viewShapesSettings.PlausibilityCheck(generalSettings, SheetGenerator.GetCivil3DAlignmentObjectByName(document.Database, viewShapesSettings.AlignmentName), true))
                {
                _Document = document;
                _ViewShapesSettings = viewShapesSettings;
                _GeneralSettings = generalSettings;
                }
            }


        /// <summary>
        /// Constructor for Vertical Mode
        /// </summary>
        /// <param name="document">The document where objects will be addded and read from</param>
        /// <param name="planGroup">Plan group holding the site settings</param>
        internal ViewShapes(Autodesk.AutoCAD.ApplicationServices.Document document, PlanGroup planGroup)
            {

            // Same pattern for grid mode: the site settings must pass their own check before the
            // document and settings are kept.
            if (planGroup.SiteSettings.PlausibilityCheck(true))
                {
                _Document = document;
                _PlanSettings = planGroup.SiteSettings;
                }

            }

        #endregion


        /// <summary>
        /// True when a document is set and at least one settings object is set; it does not tell
        /// the two modes apart.
        /// </summary>
        internal bool CheckProperties()
            {
            bool retVal = false;
            if (_Document != null)
                {
                if ((_ViewShapesSettings != null) || (_PlanSettings != null))
                    retVal = true;
                }
            return retVal;
            }

        #region Public Methods

        /// <summary>
        /// Creates the ViewShape based on the Settings in the properties
        /// </summary>
        /// <returns></returns>
        internal ProcessResult CreateViewShape()
            {
            // Starts as a failure. When the document was never set, the editor passed is null, and
            // the result comes back unchanged with no messages if CheckProperties fails.
            ProcessResult processResult = new ProcessResult(false, _Document?.Editor);




            if (CheckProperties())
                {
                try
                    {
                    // The document lock allows the database to be changed when this runs outside a
                    // command. The single transaction groups every deletion and creation below, so
                    // nothing is committed unless the whole run reaches Commit.
                    using (DocumentLock acLckDoc = _Document.LockDocument())
                        using (Transaction acTrans = _Document.TransactionManager.StartTransaction())
                            {


                            // The alignment wrapper is resolved again by name; it supplies the
                            // name, the coordinate-system transform and the station conversions.
                            // The database Alignment opened next supplies length and geometry.
                            Civil3DAlignment currentAlignment = SheetGenerator.GetCivil3DAlignmentObjectByName(_Document.Database, _ViewShapesSettings.AlignmentName);

                            // Opened for read only; nothing on the alignment itself is changed
                            // here.
                            using (Alignment alignment = acTrans.GetObject(currentAlignment.AutoCADObjectId, OpenMode.ForRead) as Alignment)
                                {


                                // Information message at level 0 with the alignment name and the
                                // start and end stations as entered in the settings.
                                processResult.AddMessage(MessageType.Information, String.Format(Resources.Resources.EDBFEOEAADLFIBDAIKCBEDOFBLACCHFABFDDP, currentAlignment.GetName(), _ViewShapesSettings.StartStation, _ViewShapesSettings.EndStation), 0);
                                double startStation;
                                // Both stations are converted to distances along the alignment
                                // through the out parameters. The boolean results are ignored, and
                                // the converted distances are checked by the range test below
                                // instead.
                                currentAlignment.ContainsStation(_ViewShapesSettings.StartStation, out startStation);
                                double endStation;
                                currentAlignment.ContainsStation(_ViewShapesSettings.EndStation, out endStation);

                                // Accepted range: start from -0.01 up to the alignment length, end
                                // from 0 up to length + 0.01. For a 500-unit alignment, start
                                // -0.005 and end 500.008 pass, while end 500.02 or start 500.1
                                // throws.
                                if (startStation < -0.01 || endStation < 0 || startStation > alignment.Length
                                    || endStation > alignment.Length + 0.01)
                                    {
                                    // An IntentionalException is routed by the catch below to a
                                    // plain error message box instead of the generic exception
                                    // notification.
                                    throw new IntentionalException(Resources.Resources.EDBFEOECCOENBDBMBELDAPELCMJIDJFALGJF);
                                    }
                                double distanceBetweenMatchLines;
                                // The text setting becomes the target distance between consecutive
                                // matchlines, which serves as the nominal length of each print
                                // area along the alignment.
                                SheetGenerator.GetDistanceBetweenMatchLines(_ViewShapesSettings.DistanceBetweenMatchLines, out distanceBetweenMatchLines);

                                //Get all the required Block Definitions and handle Missing Blocks
                                List<AutoCADBlockDefinition> allAutoCADBlockDefinitions = SheetGenerator.GetAllAutoCADBlockDefinitions(_Document.Database, ObjectHostStatus.Direct);
                                // The print-area block definition supplies the sheet footprint;
                                // its extents set printAreaSize below.
                                AutoCADBlockDefinition autoCadPrintAreaBlock = SheetGenerator.GetBlockDefinitionByName(allAutoCADBlockDefinitions, _GeneralSettings.PlanPrintAreaBlockName);
                                AutoCADBlockDefinition autoCadMatchlineBlock = SheetGenerator.GetBlockDefinitionByName(allAutoCADBlockDefinitions, _GeneralSettings.MatchlineBlockName);
                                
                                //Calculate the required sizes
                                double viewportScale = double.Parse(_GeneralSettings.ViewportScale);
                                // The block's extents distance is scaled by the viewport scale, so
                                // a (0.4, 0.25) extent at scale 500 gives a 200 by 125 print area
                                // in drawing units. X is compared with the chord length between
                                // matchlines, and Y is used as the tick mark length.
                                Point2d printAreaSize = autoCadPrintAreaBlock.ExtentsDistance().MultiplyBy(viewportScale);
                                
                                // Only the empty string falls back to 0. Any other text has to
                                // parse as a double, or double.Parse throws and the catch below
                                // ends the run.
                                double positioningOffset = 0.0;
                                if (_ViewShapesSettings.PositioningOffset != "")
                                    {
                                    positioningOffset = double.Parse(_ViewShapesSettings.PositioningOffset);
                                    }
                                
                                // A blank rounding setting means every candidate station is
                                // rounded to the nearest 0.01.
                                double stationInterval = String.IsNullOrWhiteSpace(_ViewShapesSettings.RoundStationToNearest) ? 0.01 : double.Parse(_ViewShapesSettings.RoundStationToNearest);
                                // When vertex avoidance is off, the 0.01 value has no effect,
                                // because GetPrintAreaClosedRanges builds vertex ranges only when
                                // AvoidVertices is true.
                                double vertexBuffer = _ViewShapesSettings.AvoidVertices ? double.Parse(_ViewShapesSettings.VertexBuffer) : 0.01;



                                // Returns ranges in distance along the alignment, each starting
                                // where the previous one ended. Together they cover startStation
                                // up to, and possibly past, endStation.
                                List<ClosedRange> printAreas = GetPrintAreaClosedRanges(currentAlignment, alignment, 
                                    startStation, endStation, stationInterval, 
                                    _ViewShapesSettings.AvoidVertices, vertexBuffer,
                                    distanceBetweenMatchLines, viewportScale, printAreaSize, 
                                    positioningOffset);

                                // With no ranges, nothing is deleted or created, but the
                                // transaction is still committed and the run is reported as a
                                // success.
                                if (printAreas.Count > 0)
                                    {
                                    //Ok Create block for all ranges
                                    CreateBlocksAndViewShapesFromRanges(_Document.Database, acTrans, currentAlignment, alignment, processResult, printAreas.First().StartDistance, printAreas.Last().EndDistance);
                                    // Reports the stations at the start of the first range and the
                                    // end of the last range, which is the span whose earlier
                                    // objects were just cleared.
                                    processResult.AddMessage(MessageType.Information, String.Format(Resources.Resources.EDBFEOEAANPOENLAIDLAPIPBEBFEBPGCDNCLCJ, currentAlignment.GetAtDistance(printAreas.First().StartDistance, true, null), currentAlignment.GetAtDistance(printAreas.Last().EndDistance, true, null)), 1);


                                    // The current space (model or layout, whichever is active) is
                                    // opened for write; every new block, tick mark and view shape
                                    // is appended to it.
                                    BlockTableRecord currentLayout = SheetGenerator.GetCurrentSpaceAsBlockTableRecord(acTrans, _Document.Database, OpenMode.ForWrite);

                                    // Kept so the loop can recognize the first and last range by
                                    // comparing with ==.
                                    ClosedRange firstClosedRange = printAreas.FirstOrDefault();
                                    ClosedRange lastClosedRange = printAreas.LastOrDefault();

                                    //For Each Printarea Insert a Matchline and TickMarks (optional)

                                    foreach (ClosedRange printArea in printAreas)
                                        {
                                        // realEnd may run past the alignment end on the last
                                        // range, and smallerEnd clamps it. With a length of 510,
                                        // an end of 512.3 becomes 510 for the end tick mark and
                                        // the end clip line.
                                        double realStart = printArea.StartDistance;
                                        double realEnd = printArea.EndDistance;
                                        double smallerEnd = Math.Min(realEnd, alignment.Length);

                                        // Plan point of the range start, passed through the
                                        // alignment's coordinate-system transform like every
                                        // position computed below.
                                        Point3d position0 = calculateAlignmentPosition(alignment, realStart, currentAlignment.CoordinateSystem.Transform);

                                        // Unit tangent at the range start, in the same coordinate
                                        // system as the positions.
                                        Vector3d planDirectionOfTangent = SheetGenerator.GetDirectionAtDistance(alignment, realStart).TransformBy(currentAlignment.CoordinateSystem.Transform).GetNormal();
                                        // Crossing the tangent with Z and negating gives the
                                        // left-hand normal: tangent (1,0,0) yields (0,-1,0),
                                        // negated to (0,1,0). The start tick mark is drawn along
                                        // this direction.
                                        Vector3d movingStart = planDirectionOfTangent.CrossProduct(Vector3d.ZAxis).Negate();

                                        bool firstPrintArea = printArea == firstClosedRange;
                                        bool lastPrintArea = printArea == lastClosedRange;

                                        // True for a range whose end reaches or passes the
                                        // requested end station, judged with Common.IsEqual or a
                                        // plain greater-than.
                                        bool isLastPosition = Common.IsEqual(realEnd, endStation)
                                                            || realEnd > endStation;

                                        // Every range except the first gets a start tick mark; the
                                        // first gets one only when the start-station option is
                                        // set. Each interior boundary is therefore marked once, by
                                        // the range that begins there.
                                        bool insertMatchLineAtStart = !firstPrintArea || _ViewShapesSettings.StartStationMatchlineAndTickMark;
                                        // An end tick mark is drawn only where the range reaches
                                        // the requested end station, and on the last range only
                                        // with the end-station option. With three ranges, this
                                        // gives ticks at the starts of ranges 2 and 3, plus
                                        // optional ones at the very start and end.
                                        bool insertMatchLineAtEnd = isLastPosition && (!lastPrintArea || _ViewShapesSettings.EndStationMatchlineAndTickMark);


                                        //Handle End Match Line
                                        Point3d position1 = calculateAlignmentPosition(alignment, realEnd, currentAlignment.CoordinateSystem.Transform);
                                        // Point at the clamped end, used for the end tick mark and
                                        // the end clip line; position1 keeps the unclamped end for
                                        // the block's direction and length.
                                        Point3d position2 = calculateAlignmentPosition(alignment, smallerEnd, currentAlignment.CoordinateSystem.Transform);
                                        Vector3d planDirectionOfTangent1 = SheetGenerator.GetDirectionAtDistance(alignment, realEnd).TransformBy(currentAlignment.CoordinateSystem.Transform).GetNormal();


                                        //Calculate a buffer in case realEnd is twice the printAreaSize rather than just one
                                        double lengthBetweenMatchLines = position0.DistanceTo(position1);
                                        // Shift of the block along the chord from position0 to
                                        // position1; CalculatePositioningBuffer chooses between
                                        // centering and the fixed positioning offset.
                                        double buffer = CalculatePositioningBuffer(printAreaSize.X, positioningOffset, lengthBetweenMatchLines);

                                        // movingEnd receives the unit chord direction, and
                                        // transform receives the scale, rotate and shift matrix
                                        // that both the block and its outline use.
                                        CalculateDisplacementMatrixAndDirection(position0, position1, viewportScale, buffer, out Vector3d movingEnd, out Matrix3d transform);

                                        // The block is created at position0 and then moved by
                                        // transform. Scaling and rotation are about position0, so
                                        // only the buffer displacement moves the insertion point.
                                        using (BlockReference newBlockRef = new BlockReference(position0, autoCadPrintAreaBlock.AutoCADObjectId))
                                            {
                                            newBlockRef.TransformBy(transform);
                                            newBlockRef.Layer = _GeneralSettings.PlanPrintAreaBlockLayer;

                                            // The entity is appended to the space before it is
                                            // registered with the transaction, so the transaction
                                            // owns it and commits or discards it together with the
                                            // rest.
                                            currentLayout.AppendEntity(newBlockRef);
                                            acTrans.AddNewlyCreatedDBObject(newBlockRef, true);

                                            //Create Tick Mark if required option is set
                                            if (_ViewShapesSettings.CreateTickMarks)
                                                {
                                                // Tick marks are lines of print-area height drawn
                                                // along the left normal and linked through XData to
                                                // the alignment and the new block.
                                                if (insertMatchLineAtStart)
                                                    CreateTickMark(acTrans, currentLayout, position0, printAreaSize.Y, movingStart, alignment.Id, newBlockRef.Id);
                                                if (insertMatchLineAtEnd)
                                                    {
                                                    // The end tick uses the left normal of the tangent
                                                    // at realEnd, drawn at the clamped point position2.
                                                    Vector3d movingEnd1 = planDirectionOfTangent1.CrossProduct(Vector3d.ZAxis).Negate();
                                                    CreateTickMark(acTrans, currentLayout, position2, printAreaSize.Y, movingEnd1, alignment.Id, newBlockRef.Id);
                                                    }
                                                }

                                            using (AutoCADPolyline viewShape = new AutoCADPolyline())
                                                {
                                                // Corners of the block footprint, computed from the
                                                // transformed insertion point, the chord direction
                                                // and printAreaSize, so the outline matches the
                                                // inserted block.
                                                List<Point2d> corners = SheetGenerator.GetPolygonPointsForBlock(position0.TransformBy(transform), movingEnd, printAreaSize);

                                                if (_ViewShapesSettings.ClippingAtMatchLine)
                                                    {
                                                    // The start line runs with the alignment tangent at
                                                    // position0, while the end line runs against the
                                                    // tangent at position2.
                                                    TickMark startMatchLine = new TickMark(position0, planDirectionOfTangent);
                                                    TickMark endMatchLine = new TickMark(position2, planDirectionOfTangent1.Negate());

                                                    // Interior lines are always marked for clipping; the
                                                    // outer start and end lines follow the start and end
                                                    // clipping options.
                                                    startMatchLine.IsToClip = !firstPrintArea || _ViewShapesSettings.StartStationTickMarkClipping;
                                                    endMatchLine.IsToClip = !lastPrintArea || _ViewShapesSettings.EndStationTickMarkClipping; ;

                                                    // The clipped outline is used only when it has more
                                                    // than two points; otherwise the full rectangle is
                                                    // kept, since two or fewer points enclose no area.
                                                    List<Point2d> clippedCorners = CalculateNewPositionOfPointsDependentOnMatchlineCuts(corners, startMatchLine, endMatchLine);
                                                    if (clippedCorners.Count > 2)
                                                        corners = clippedCorners;
                                                    }

                                                // Each corner goes in at its list index with zero
                                                // bulge and zero widths, giving straight edges in
                                                // list order.
                                                foreach (Point2d p in corners)
                                                    {
                                                    viewShape.AddVertexAt(corners.IndexOf(p), p, 0, 0, 0);
                                                    }

                                                // Closing the polyline adds the edge from the last
                                                // corner back to the first.
                                                viewShape.Closed = true;
                                                viewShape.Layer = _GeneralSettings.PlanViewshapeLayer;

                                                currentLayout.AppendEntity(viewShape);
                                                acTrans.AddNewlyCreatedDBObject(viewShape, true);

                                                // Block and view shape receive XData pointing to
                                                // each other and to the alignment; later runs use
                                                // the view shape's link to find and delete its
                                                // block.
                                                _ = SheetGenerator.AddXDataToEntity(acTrans, SheetGeneratorEntityType.PlanPrintAreaBlock, newBlockRef.Id, alignment.Id, ObjectId.Null, viewShape.Id);
                                                _ = SheetGenerator.AddXDataToEntity(acTrans, SheetGeneratorEntityType.PlanViewshape, viewShape.Id, alignment.Id, ObjectId.Null, newBlockRef.Id);

                                                // Level-2 message with the start and end stations of
                                                // this range.
                                                processResult.AddMessage(MessageType.Information, String.Format(Resources.Resources.EDBFEOEAALELBEEBHMEBIAENLFGNELFAHOEMBC, currentAlignment.GetAtDistance(realStart, true, null), currentAlignment.GetAtDistance(realEnd, true, null)), 2);
                                                }
                                            }
                                        }
                                    }
                                }
                            // Reached only after every range is built, so one commit covers the
                            // deletions and all new entities.
                            acTrans.Commit();
                            processResult.Success = true;
                            processResult.AddMessage(MessageType.Success, Resources.Resources.EDBFEOEAAMDAILAIBFFKFANFPGGGEGIGAFNLAAJ, 0);
                            }
                    }
                    catch (System.Exception ex)
                    {
                    // IntentionalException carries a message meant for the user and goes to a
                    // message box; any other exception goes through the general exception
                    // notification.
                    if (ex is IntentionalException)
                        {
                        Common.ShowErrorMessageBox(ex.Message, true);
                        }
                    else
                        {
                        Common.NotifyException(ex, Resources.Resources.EDBFEOEAAACDLCNFKHGLMNAIFAKMFBKKFHKCPCH, null);
                        }

                    // The exception text is appended to the error message, and Success is set to
                    // false.
                    processResult.AddMessage(MessageType.Error, Resources.Resources.EDBFEOEAAECCKJFHOGAMLPAMBJBKPGIKFEMHGGC + ex.Message, 0);
                    processResult.Success = false;
                    }
                }

            return processResult;
            }


        /// <summary>
        /// Creates a grid of print area blocks and view shapes over the area picked by the user
        /// </summary>
        /// <param name="gridForm">The form holding the grid information</param>
        /// <param name="planGroup">The plan group the created objects belong to</param>
        /// <returns>the process result, null if the placement was cancelled</returns>
        internal ProcessResult CreateGridViewShapes(GridViewShapesForm gridForm, PlanGroup planGroup)
            {
            // As in CreateViewShape, the result starts as a failure, with a null editor when the
            // document was never set.
            ProcessResult processResult = new ProcessResult(false, _Document?.Editor);

            if (CheckProperties())
                {
                try
                    {
                    using (DocumentLock acLckDoc = _Document.LockDocument())
                        using (Transaction acTrans = _Document.TransactionManager.StartTransaction())
                            {
                            // Entries from an earlier run are cleared; the list is rebuilt below
                            // as (row, column, ObjectId) tuples for the new grid.
                            if (gridForm.GridBlocks.Count > 0)
                                {
                                gridForm.GridBlocks.Clear();
                                }

                            // Every block and view shape recorded in the plan group is erased, and
                            // the group's lists are emptied, before the new grid is built.
                            DeleteViewShapesFromDatabase(_Document.Database, acTrans, processResult, planGroup);
                            // Queues a redraw so the erased objects disappear before the user
                            // starts placing the first block.
                            _Document.TransactionManager.QueueForGraphicsFlush();

                            //Get all the required Block Definitions
                            List<AutoCADBlockDefinition> allAutoCADBlockDefinitions = SheetGenerator.GetAllAutoCADBlockDefinitions(_Document.Database, ObjectHostStatus.Direct);
                            // The print-area block named in the site settings; its extents and
                            // definition drive every block in the grid.
                            AutoCADBlockDefinition autoCadPrintAreaBlock = SheetGenerator.GetBlockDefinitionByName(allAutoCADBlockDefinitions, _PlanSettings.PlanPrintAreaBlockName);
                            SheetGenerator.GetBlockDefinitionByName(allAutoCADBlockDefinitions, _PlanSettings.MatchlineBlockName);

                            //Calculate the required sizes
                            double viewportScale = SheetGenerator.GetViewportScale(_Document.Database, _PlanSettings.ViewportScale);
                            // Print-area size: the block's extents distance times the viewport
                            // scale read from the drawing.
                            Point2d printAreaSize = autoCadPrintAreaBlock.ExtentsDistance().MultiplyBy(viewportScale);
                            // Overlaps between neighbouring print areas in drawing units,
                            // subtracted from each grid step; both settings must parse as doubles,
                            // or the catch below ends the run.
                            double horizontalOverlap = double.Parse(_PlanSettings.PositioningHorizontalOverlap);
                            double verticalOverlap = double.Parse(_PlanSettings.PositioningVerticalOverlap);
                            // AutoCAD's global point tolerance, used for every point-in-area test
                            // against the grid polygon.
                            double tolerance = Tolerance.Global.EqualPoint;

                            // Rotation is detected by text comparison: only the exact string "0"
                            // counts as unrotated, so "0.0" takes the rotated path with a zero
                            // angle.
                            bool isRotated = !_PlanSettings.SiteAngle.Equals("0");
                            // Degrees to radians: 30 becomes about 0.5236.
                            double siteAngleRadians = double.Parse(_PlanSettings.SiteAngle) * (Math.PI / 180d);
                            double siteAngle = double.Parse(_PlanSettings.SiteAngle);
                            // Editor of the active document; the UCS changes and the rotate
                            // command named in the resources go through it.
                            Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;

                            //Rotate the user coordinate system to the site angle
                            if (isRotated)
                                {
                                // A named UCS record from the resources is created if missing, or
                                // opened for write if present; it is erased again when the grid is
                                // finished.
                                UcsTable ucsTable = acTrans.GetObject(_Document.Database.UcsTableId, OpenMode.ForRead) as UcsTable;
                                UcsTableRecord ucsRecord;
                                if (!ucsTable.Has(Resources.Resources.GridUcsName))
                                    {
                                    ucsRecord = new UcsTableRecord();
                                    ucsRecord.Name = Resources.Resources.GridUcsName;
                                    // Opens the UCS table for write within the transaction, which
                                    // Add requires.
                                    acTrans.GetObject(_Document.Database.UcsTableId, OpenMode.ForWrite);
                                    ucsTable.Add(ucsRecord);
                                    acTrans.AddNewlyCreatedDBObject(ucsRecord, true);
                                    }
                                else
                                    {
                                    ucsRecord = acTrans.GetObject(ucsTable[Resources.Resources.GridUcsName], OpenMode.ForWrite) as UcsTableRecord;
                                    }

                                Matrix3d currentUcs = editor.CurrentUserCoordinateSystem;
                                // The current UCS is replaced by a rotation of minus the site
                                // angle about its Z axis through the origin; for 30 degrees, its X
                                // axis points 30 degrees clockwise from world X. The grid steps
                                // and corner lines below follow this UCS's axes.
                                editor.CurrentUserCoordinateSystem = Matrix3d.Rotation(-siteAngleRadians, currentUcs.CoordinateSystem3d.Zaxis, new Point3d(0, 0, 0));

                                BlockTableRecord rotationLayout = SheetGenerator.GetCurrentSpaceAsBlockTableRecord(acTrans, _Document.Database, OpenMode.ForWrite);
                                BlockReference rotationBlockRef = new BlockReference(new Point3d(0, 0, 0), autoCadPrintAreaBlock.AutoCADObjectId);
                                rotationLayout.AppendEntity(rotationBlockRef);
                                acTrans.AddNewlyCreatedDBObject(rotationBlockRef, true);
                                // A temporary block at the origin is rotated with the ROTATE
                                // command. This block is appended to the drawing and erased
                                // again once the command has run.
                                editor.Command(Resources.Resources.RotateCommandName, rotationBlockRef.ObjectId, "", Resources.Resources.RotateCommandOption, siteAngle, "", "");
                                acTrans.GetObject(rotationBlockRef.ObjectId, OpenMode.ForWrite).Erase();
                                }

                            // Current space for the grid entities, opened for write.
                            BlockTableRecord currentLayout = SheetGenerator.GetCurrentSpaceAsBlockTableRecord(acTrans, _Document.Database, OpenMode.ForWrite);
                            Point3d origin = new Point3d(0, 0, 0);
                            // The first block starts at the world origin, unscaled and not yet in
                            // the database.
                            BlockReference firstBlockRef = new BlockReference(origin, autoCadPrintAreaBlock.AutoCADObjectId);

                            // Width and height come from the unscaled reference's geometric
                            // extents times the scale; extents of 0.4 by 0.25 at scale 500 give
                            // 200 by 125.
                            double blockWidth = (firstBlockRef.GeometricExtents.MaxPoint.X - firstBlockRef.GeometricExtents.MinPoint.X) * viewportScale;
                            double blockHeight = (firstBlockRef.GeometricExtents.MaxPoint.Y - firstBlockRef.GeometricExtents.MinPoint.Y) * viewportScale;

                            // The direction (1,0,0) means zero rotation, so firstTransform only
                            // scales about the origin.
                            CalculateDisplacementMatrixAndDirection(origin, new Point3d(1, 0, 0), viewportScale, 0, out Vector3d firstDirection, out Matrix3d firstTransform);
                            firstBlockRef.TransformBy(firstTransform);
                            firstBlockRef.Layer = _PlanSettings.PlanPrintAreaBlockLayer;
                            if (isRotated)
                                {
                                // In rotated mode, the UCS matrix is applied as well, turning the
                                // block with the grid axes.
                                firstBlockRef.TransformBy(editor.CurrentUserCoordinateSystem);
                                }
                            // Appended before the jig runs, so the block being dragged is already
                            // part of the transaction.
                            currentLayout.AppendEntity(firstBlockRef);
                            acTrans.AddNewlyCreatedDBObject(firstBlockRef, true);

                            //Let the user place the first print area
                            using (MyBlockInsertJig jig = new MyBlockInsertJig(firstBlockRef, 0, false, false, Resources.Resources.GridJigPrompt))
                                {
                                // On cancel, the method returns null without committing. Disposing
                                // the transaction rolls back the earlier deletions and the
                                // temporary UCS changes in the database; the editor UCS set above
                                // is reset to world.
                                if (!jig.DragMe())
                                    {
                                    if (isRotated)
                                        {
                                        editor.CurrentUserCoordinateSystem = Matrix3d.Identity;
                                        }
                                    _Document.Editor.WriteMessage(Resources.Resources.GridJigCanceledMessage);
                                    return null;
                                    }
                                }

                            // The block's position after the jig becomes the grid's start point
                            // and is stored on the form.
                            Point3d startPoint = firstBlockRef.Position;
                            gridForm.StartPoint = startPoint;
                            // Definition of the inserted block. Its attribute definitions are
                            // filled here for the first block and passed to AddGridAttributes for
                            // every later one.
                            BlockTableRecord blockDefinition = acTrans.GetObject(firstBlockRef.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;

                            // TryParse leaves 0 for text that is not an integer. A bad starting
                            // number therefore starts at 0, and a bad increment keeps the number
                            // from advancing.
                            int.TryParse(planGroup.StartingNumber, out int currentNumber);
                            int.TryParse(planGroup.IncrementValue, out int increment);
                            // The first block takes the starting number, then the counter moves
                            // on: start 1 and increment 1 give 1 here and 2 for the next block
                            // with attributes.
                            string blockName = MakeNameToBlockNameTemplate(planGroup, currentNumber);
                            currentNumber += increment;

                            // Every attribute definition of the first block gets an attribute
                            // reference placed by the block transform, and all of them receive the
                            // same name text.
                            if (blockDefinition.HasAttributeDefinitions)
                                {
                                foreach (ObjectId id in blockDefinition)
                                    {
                                    if (id.GetObject(OpenMode.ForRead) is AttributeDefinition attributeDefinition)
                                        {
                                        using (AttributeReference attributeReference = new AttributeReference())
                                            {
                                            attributeReference.SetAttributeFromBlock(attributeDefinition, firstBlockRef.BlockTransform);
                                            attributeReference.TextString = blockName;
                                            firstBlockRef.AttributeCollection.AppendAttribute(attributeReference);
                                            acTrans.AddNewlyCreatedDBObject(attributeReference, true);
                                            }
                                        }
                                    }
                                }

                            // Queues a redraw so the placed first block is visible while the user
                            // picks the opposite corner.
                            _Document.TransactionManager.QueueForGraphicsFlush();

                            //Let the user pick the opposite corner of the grid
                            Point3d endPoint = Point3d.Origin;
                            // The picked point is returned in current UCS coordinates, which is
                            // why the rotated path converts it below.
                            PromptPointResult pointResult = _Document.Editor.GetPoint(Resources.Resources.GridOppositeCornerPrompt);
                            // If the prompt is cancelled, the UCS is reset to world and the
                            // method returns null without committing, as for a cancelled jig.
                            if (pointResult.Status == PromptStatus.OK)
                                {
                                endPoint = pointResult.Value;
                                }
                            else
                                {
                                if (isRotated)
                                    {
                                    editor.CurrentUserCoordinateSystem = Matrix3d.Identity;
                                    }
                                _Document.Editor.WriteMessage(Resources.Resources.GridJigCanceledMessage);
                                return null;
                                }
                            // Converted from UCS to world coordinates, so it matches startPoint,
                            // which is the block's world position.
                            if (isRotated)
                                {
                                endPoint = endPoint.TransformBy(editor.CurrentUserCoordinateSystem);
                                }
                            gridForm.EndPoint = endPoint;
                            // The first block is recorded as row 1, column 1.
                            gridForm.GridBlocks.Add(new Tuple<int, int, ObjectId>(1, 1, firstBlockRef.ObjectId));

                            //Calculate the remaining corners of the grid area
                            double cornerDistance = startPoint.DistanceTo(endPoint);
                            // From each picked corner, lines along the UCS axes are drawn as long
                            // as the diagonal, and their extended intersections give the other two
                            // corners. Unrotated, start (0,0) and end (100,50) give upperCorner
                            // (0,50) and lowerCorner (100,0).
                            Point3d startUp = startPoint.Add(editor.CurrentUserCoordinateSystem.CoordinateSystem3d.Yaxis.MultiplyBy(cornerDistance));
                            Point3d startRight = startPoint.Add(editor.CurrentUserCoordinateSystem.CoordinateSystem3d.Xaxis.MultiplyBy(cornerDistance));

                            AutoCADPolyline startVertical = new AutoCADPolyline();
                            startVertical.AddVertexAt(0, AutoCADObjectExtensions.ToPoint2d(startPoint), 0, 0, 0);
                            startVertical.AddVertexAt(1, AutoCADObjectExtensions.ToPoint2d(startUp), 0, 0, 0);
                            AutoCADPolyline startHorizontal = new AutoCADPolyline();
                            startHorizontal.AddVertexAt(0, AutoCADObjectExtensions.ToPoint2d(startPoint), 0, 0, 0);
                            startHorizontal.AddVertexAt(1, AutoCADObjectExtensions.ToPoint2d(startRight), 0, 0, 0);

                            Point3d endDown = endPoint.Subtract(editor.CurrentUserCoordinateSystem.CoordinateSystem3d.Yaxis.MultiplyBy(cornerDistance));
                            Point3d endLeft = endPoint.Subtract(editor.CurrentUserCoordinateSystem.CoordinateSystem3d.Xaxis.MultiplyBy(cornerDistance));

                            AutoCADPolyline endVertical = new AutoCADPolyline();
                            endVertical.AddVertexAt(0, AutoCADObjectExtensions.ToPoint2d(endPoint), 0, 0, 0);
                            endVertical.AddVertexAt(1, AutoCADObjectExtensions.ToPoint2d(endDown), 0, 0, 0);
                            AutoCADPolyline endHorizontal = new AutoCADPolyline();
                            endHorizontal.AddVertexAt(0, AutoCADObjectExtensions.ToPoint2d(endPoint), 0, 0, 0);
                            endHorizontal.AddVertexAt(1, AutoCADObjectExtensions.ToPoint2d(endLeft), 0, 0, 0);

                            Point3dCollection intersectionPoints = new Point3dCollection();
                            startVertical.IntersectWith(endHorizontal, Intersect.ExtendBoth, intersectionPoints, IntPtr.Zero, IntPtr.Zero);
                            // If an intersection is missing, that corner stays at the origin.
                            Point3d upperCorner = default(Point3d);
                            Point3d lowerCorner = default(Point3d);
                            if (intersectionPoints.Count > 0)
                                {
                                upperCorner = intersectionPoints[0];
                                intersectionPoints.Clear();
                                }
                            startHorizontal.IntersectWith(endVertical, Intersect.ExtendBoth, intersectionPoints, IntPtr.Zero, IntPtr.Zero);
                            if (intersectionPoints.Count > 0)
                                {
                                lowerCorner = intersectionPoints[0];
                                intersectionPoints.Clear();
                                }

                            // Corners in order around the rectangle: start, upper, end, lower.
                            Point3dCollection gridCorners = new Point3dCollection() { startPoint, upperCorner, endPoint, lowerCorner };

                            // The MPolygon is used only for point-inside tests and is disposed
                            // once the grid loop ends.
                            using (MPolygon gridArea = GenerateMPolygon(gridCorners))
                                {
                                //View shape of the first print area
                                CalculateDisplacementMatrixAndDirection(startPoint, new Point3d(startPoint.X + blockWidth, startPoint.Y, startPoint.Z), viewportScale, 0, out Vector3d startDirection, out Matrix3d startTransform);
                                List<Point2d> firstCorners = SheetGenerator.GetPolygonPointsForGridBlock(startPoint.TransformBy(startTransform), startDirection, printAreaSize);
                                // The first shape is created without the matchline resizing that
                                // later shapes receive.
                                CreateGridViewShape(acTrans, currentLayout, firstBlockRef, startPoint, firstCorners, isRotated, planGroup);

                                // row and column track the grid slot of the next block; column
                                // starts at 2 because slot (1,1) is already taken.
                                bool gridComplete = false;
                                Point3d currentPosition = startPoint;
                                int row = 1;
                                int column = 2;

                                while (!gridComplete)
                                    {
                                    // Candidate to the right along the UCS X axis, one block width
                                    // minus the horizontal overlap away: a width of 200 and an
                                    // overlap of 20 give a step of 180.
                                    Point3d nextPosition = currentPosition.Add(editor.CurrentUserCoordinateSystem.CoordinateSystem3d.Xaxis.MultiplyBy(blockWidth - horizontalOverlap));

                                    // A count of 1 means the point lies inside the grid area. Only
                                    // the insertion point is tested, so a block may extend past
                                    // the area's edge.
                                    if (gridArea.IsPointInsideMPolygon(nextPosition, tolerance).Count == 1)
                                        {
                                        //Next print area in the same row
                                        BlockReference blockRef = CreateGridBlockReference(acTrans, currentLayout, autoCadPrintAreaBlock.AutoCADObjectId, nextPosition, viewportScale, isRotated, out Vector3d direction, out Matrix3d transform);
                                        // Footprint corners for this block before any resizing.
                                        List<Point2d> corners = SheetGenerator.GetPolygonPointsForGridBlock(nextPosition.TransformBy(transform), direction, printAreaSize);

                                        if (_PlanSettings.ClipAtMatchline)
                                            {
                                            // Neighbours are probed one step up and one step
                                            // right, offset along world X and Y from the block
                                            // position.
                                            bool hasNeighbourAbove = gridArea.IsPointInsideMPolygon(new Point3d(nextPosition.X, nextPosition.Y + (blockHeight - verticalOverlap), nextPosition.Z), tolerance).Count == 1;
                                            bool hasNeighbourRight = gridArea.IsPointInsideMPolygon(new Point3d(nextPosition.X + (blockWidth - horizontalOverlap), nextPosition.Y, nextPosition.Z), tolerance).Count == 1;
                                            // The row number and the up and right neighbour flags
                                            // select which corners ResizePolygon2 moves by half an
                                            // overlap.
                                            corners = ResizePolygon2(corners, verticalOverlap, horizontalOverlap, row, hasNeighbourAbove, hasNeighbourRight);
                                            }

                                        CreateGridViewShape(acTrans, currentLayout, blockRef, nextPosition, corners, isRotated, planGroup);
                                        currentPosition = nextPosition;

                                        // Numbers are assigned in placement order, left to right,
                                        // then row by row.
                                        AddGridAttributes(acTrans, blockRef, blockDefinition, planGroup, ref currentNumber, increment);

                                        // Recorded with the current slot, then the column
                                        // advances.
                                        gridForm.GridBlocks.Add(new Tuple<int, int, ObjectId>(row, column, blockRef.ObjectId));
                                        column++;
                                        }
                                    else
                                        {
                                        // Start of the next row: row steps of block height minus
                                        // vertical overlap up the UCS Y axis from the start point.
                                        // A height of 125, an overlap of 15 and row 1 give 110.
                                        Point3d rowStart = startPoint.Add(editor.CurrentUserCoordinateSystem.CoordinateSystem3d.Yaxis.MultiplyBy(blockHeight * row - verticalOverlap * row));

                                        // The loop ends once a new row's first point falls outside
                                        // the area; no later row is tried.
                                        if (gridArea.IsPointInsideMPolygon(rowStart, tolerance).Count == 1)
                                            {
                                            //First print area of the next row
                                            currentPosition = rowStart;
                                            BlockReference rowBlockRef = CreateGridBlockReference(acTrans, currentLayout, autoCadPrintAreaBlock.AutoCADObjectId, currentPosition, viewportScale, isRotated, out Vector3d rowDirection, out Matrix3d rowTransform);
                                            List<Point2d> rowCorners = SheetGenerator.GetPolygonPointsForGridBlock(currentPosition.TransformBy(rowTransform), rowDirection, printAreaSize);

                                            if (_PlanSettings.ClipAtMatchline)
                                                {
                                                bool hasNeighbourAbove = gridArea.IsPointInsideMPolygon(new Point3d(currentPosition.X, currentPosition.Y + (blockHeight - verticalOverlap), currentPosition.Z), tolerance).Count == 1;
                                                bool hasNeighbourRight = gridArea.IsPointInsideMPolygon(new Point3d(currentPosition.X + (blockWidth - horizontalOverlap), currentPosition.Y, currentPosition.Z), tolerance).Count == 1;
                                                // The first block of a row is resized by
                                                // ResizePolygon3, which never moves its corners to
                                                // the right, unlike ResizePolygon2.
                                                rowCorners = ResizePolygon3(rowCorners, verticalOverlap, horizontalOverlap, hasNeighbourAbove, hasNeighbourRight);
                                                }

                                            CreateGridViewShape(acTrans, currentLayout, rowBlockRef, currentPosition, rowCorners, isRotated, planGroup);

                                            AddGridAttributes(acTrans, rowBlockRef, blockDefinition, planGroup, ref currentNumber, increment);

                                            // row is increased before recording, so this block is
                                            // stored as (row, 1) of the new row, and the next row
                                            // start is computed from the new row count.
                                            row++;
                                            column = 1;
                                            gridForm.GridBlocks.Add(new Tuple<int, int, ObjectId>(row, column, rowBlockRef.ObjectId));
                                            column++;
                                            }
                                        else
                                            {
                                            // Neither a next column nor a next row fits, which
                                            // ends the loop.
                                            gridComplete = true;
                                            }
                                        }
                                    }
                                }

                            //Restore the user coordinate system
                            if (isRotated)
                                {
                                // The rotate command from the resources runs again on the first
                                // block with angle 0. Then the UCS is reset to world and the
                                // temporary named UCS record is erased.
                                editor.Command(Resources.Resources.RotateCommandName, firstBlockRef.ObjectId, "", Resources.Resources.RotateCommandOption, 0, "", "");
                                editor.CurrentUserCoordinateSystem = Matrix3d.Identity;
                                UcsTable ucsTable = acTrans.GetObject(_Document.Database.UcsTableId, OpenMode.ForRead) as UcsTable;
                                (acTrans.GetObject(ucsTable[Resources.Resources.GridUcsName], OpenMode.ForWrite) as UcsTableRecord).Erase();
                                }

                            // Graphics flushing is re-enabled and forced so the finished grid is
                            // drawn.
                            _Document.TransactionManager.EnableGraphicsFlush(true);
                            _Document.TransactionManager.QueueForGraphicsFlush();
                            Autodesk.AutoCAD.Internal.Utils.FlushGraphics();

                            // A single commit covers the deletions, the UCS record changes and all
                            // new objects.
                            acTrans.Commit();
                            processResult.Success = true;
                            processResult.AddMessage(MessageType.Success, Resources.Resources.EDBFEOEAAMDAILAIBFFKFANFPGGGEGIGAFNLAAJ, 0);
                            }
                    }
                catch (System.Exception ex)
                    {
                    if (ex is IntentionalException)
                        {
                        Common.ShowErrorMessageBox(ex.Message, true);
                        }
                    else
                        {
                        Common.NotifyException(ex, Resources.Resources.GridViewShapesErrorTitle, null);
                        }

                    // On failure, the grid list is emptied so the form holds no ObjectIds of
                    // objects that were not committed.
                    gridForm.GridBlocks.Clear();
                    processResult.AddMessage(MessageType.Error, Resources.Resources.EDBFEOEAAECCKJFHOGAMLPAMBJBKPGIKFEMHGGC + ex.Message, 0);
                    processResult.Success = false;
                    }
                }

            return processResult;
            }


        /// <summary>
        /// Creates one grid block at position. The second point is always one unit along world X,
        /// so direction is always (1,0,0) and transform only scales about position. In rotated
        /// mode, the block is also turned by the view-direction angle around position. The block is
        /// appended and registered before it is returned.
        /// </summary>
        private BlockReference CreateGridBlockReference(Transaction acTrans, BlockTableRecord currentLayout, ObjectId blockDefinitionId, Point3d position, double viewportScale, bool isRotated, out Vector3d direction, out Matrix3d transform)
            {
            BlockReference blockRef = new BlockReference(position, blockDefinitionId);
            CalculateDisplacementMatrixAndDirection(position, new Point3d(position.X + 1, position.Y, position.Z), viewportScale, 0, out direction, out transform);
            blockRef.TransformBy(transform);
            blockRef.Layer = _PlanSettings.PlanPrintAreaBlockLayer;
            if (isRotated)
                RotateToView(blockRef, position);

            currentLayout.AppendEntity(blockRef);
            acTrans.AddNewlyCreatedDBObject(blockRef, true);
            return blockRef;
            }


        /// <summary>
        /// Builds the closed outline from corners on the view-shape layer and, in rotated mode,
        /// turns it like its block. Block and outline are linked to each other through XRecords.
        /// Both handles are added to the plan group, so the next run's DeleteViewShapesFromDatabase
        /// can erase them.
        /// </summary>
        private void CreateGridViewShape(Transaction acTrans, BlockTableRecord currentLayout, BlockReference blockRef, Point3d position, List<Point2d> corners, bool isRotated, PlanGroup planGroup)
            {
            using (AutoCADPolyline viewShape = new AutoCADPolyline())
                {
                foreach (Point2d p in corners)
                    {
                    viewShape.AddVertexAt(corners.IndexOf(p), p, 0, 0, 0);
                    }

                viewShape.Closed = true;
                viewShape.Layer = _PlanSettings.PlanViewshapeLayer;
                if (isRotated)
                    RotateToView(viewShape, position);

                currentLayout.AppendEntity(viewShape);
                acTrans.AddNewlyCreatedDBObject(viewShape, true);

                SheetGenerator.AddToObjectToXRecord(acTrans, SheetGeneratorEntityType.PlanPrintAreaBlock, blockRef.Id, viewShape.Id, planGroup);
                SheetGenerator.AddToObjectToXRecord(acTrans, SheetGeneratorEntityType.PlanViewshape, viewShape.Id, blockRef.Id, planGroup);
                planGroup.BlockReferences.Add(blockRef.Handle);
                planGroup.ViewShapes.Add(viewShape.Handle);
                }
            }


        /// <summary>
        /// Adds one attribute reference per attribute definition found in blockDefinition, each
        /// with its own name. currentNumber advances per attribute and is passed by reference, so
        /// start 5 and increment 1 give 5 and 6 for a block with two attribute definitions, and the
        /// next block continues from 7. Nothing is added, and the counter stays put, when the
        /// checked definition has no attribute definitions.
        /// </summary>
        private void AddGridAttributes(Transaction acTrans, BlockReference blockRef, BlockTableRecord blockDefinition, PlanGroup planGroup, ref int currentNumber, int increment)
            {
            BlockTableRecord referencedDefinition = acTrans.GetObject(blockRef.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;
            if (referencedDefinition.HasAttributeDefinitions)
                {
                foreach (ObjectId id in blockDefinition)
                    {
                    if (id.GetObject(OpenMode.ForRead) is AttributeDefinition attributeDefinition)
                        {
                        using (AttributeReference attributeReference = new AttributeReference())
                            {
                            attributeReference.SetAttributeFromBlock(attributeDefinition, blockRef.BlockTransform);
                            string blockName = MakeNameToBlockNameTemplate(planGroup, currentNumber);
                            currentNumber += increment;
                            attributeReference.TextString = blockName;
                            blockRef.AttributeCollection.AppendAttribute(attributeReference);
                            acTrans.AddNewlyCreatedDBObject(attributeReference, true);
                            }
                        }
                    }
                }
            }


        /// <summary>
        /// Turns the entity about basePoint in the XY plane by the angle from world X to the
        /// ViewDir vector, measured about Z.
        /// </summary>
        private static void RotateToView(Autodesk.AutoCAD.DatabaseServices.Entity entity, Point3d basePoint)
            {
            // ViewDir is read as a point and turned into a vector from the origin.
            Vector3d direction = (Point3d)Application.GetSystemVariable("ViewDir") - Point3d.Origin;
            double rotation = Vector3d.XAxis.GetAngleTo(direction, Vector3d.ZAxis);
            entity.TransformBy(Matrix3d.Rotation(rotation, Vector3d.ZAxis, basePoint));
            }


        /// <summary>
        /// Builds a one-loop MPolygon from the points' X and Y, dropping Z. When a point equals the
        /// previous one within the global tolerance, the previous vertex is removed before the
        /// current one is added, so A, A, B becomes A, B. The first vertex is then repeated at the
        /// end to close the loop.
        /// </summary>
        private MPolygon GenerateMPolygon(Point3dCollection polygonCoordinate)
        {
            MPolygonLoop polygonLoop = new MPolygonLoop();

            for (int i = 0; i < polygonCoordinate.Count; i++)
            {
                if (i != 0)
                {
                    Point3d nowPoint = new Point3d(polygonCoordinate[i - 1].X, polygonCoordinate[i - 1].Y, 0);
                    Point3d nextPoint = new Point3d(polygonCoordinate[i].X, polygonCoordinate[i].Y, 0);

                    if(nowPoint.IsEqualTo(nextPoint,Tolerance.Global))
                    {
                        polygonLoop.RemoveAt(polygonLoop.Count - 1);
                    }
                }
                polygonLoop.Add(new BulgeVertex(new Point2d(polygonCoordinate[i].X, polygonCoordinate[i].Y), 0));

            }

            polygonLoop.Add(polygonLoop[0]);

            
            MPolygon mPolygon = new MPolygon();
            mPolygon.AppendMPolygonLoop(polygonLoop, false, 0);
            return mPolygon;
        }



        /// <summary>
        /// Point at a distance along the alignment, moved into the alignment wrapper's coordinate
        /// system by csTransform.
        /// </summary>
        private static Point3d calculateAlignmentPosition(Alignment alignment, double distance, Matrix3d csTransform)
            {
            return SheetGenerator.GetPointAtDistance(alignment, distance).TransformBy(csTransform);
            }



        /// <summary>
        /// Splits the alignment between the start and the end distance into print area ranges.
        /// </summary>
        /// <returns>the ranges of the print areas starting from the start distance.</returns>
        private List<ClosedRange> GetPrintAreaClosedRanges(Civil3DAlignment autoCADAlignment, Alignment alignment,
            double start0, double endDist, double stationInterval,
            bool avoidVertices, double vertexBuffer, double distanceBetweenMatchLines,
            double viewportScale, Point2d printAreaSize, double positioningOffset)
            {
            List<ClosedRange> result = new List<ClosedRange>();


            // Get the avoidance stations
            List<ClosedRange> avoidStations = new List<ClosedRange>();

            //handle default avoidance vertices at begin and ends of polyine
            if (avoidVertices)
                {
                // The alignment's polyline is opened for write so that it can be erased once its
                // vertices have been read.
                AutoCADPolyline avoidPolyline = alignment.GetPolyline().GetObject(OpenMode.ForWrite) as AutoCADPolyline;

                try
                    {
                    // Skip first and last point as it will be taken care off later
                    for (int i = 1; i < avoidPolyline.NumberOfVertices - 1; i++)
                        {
                        // Each interior vertex becomes an avoid range of its station plus and
                        // minus vertexBuffer: station 120 with buffer 5 gives 115 to 125.
                        double station = SheetGenerator.GetStationAtPointOnAlignment(alignment, avoidPolyline.GetPoint3dAt(i), false);
                        avoidStations.Add(new ClosedRange(station - vertexBuffer, station + vertexBuffer));
                        }

                    // The polyline is erased again so it does not remain in the drawing after the
                    // transaction commits.
                    avoidPolyline.Erase();
                    }
                finally
                    {
                    avoidPolyline?.Dispose();
                    }
                }


            //Handle CogoPoints Avoidance
            if (_ViewShapesSettings.MatchlineAvoidObjectType.AvoidCogoVertices && _ViewShapesSettings.MatchlineAvoidObjectType.CogoPointHandles != null && _ViewShapesSettings.MatchlineAvoidObjectType.CogoPointHandles.Count() > 0)
                {

                // Each stored handle is resolved to an object and projected to a station on the
                // alignment. Any failure, such as an unknown handle or a buffer that does not
                // parse, is swallowed, and that object is skipped.
                foreach (Handle obj in _ViewShapesSettings.MatchlineAvoidObjectType.CogoPointHandles)
                    {
                    try
                        {
                        ObjectProvider provider = new ObjectProvider(SheetGenerator.GetDocument().Database.GetObjectId(false, obj, 0));

                        double station = SheetGenerator.GetStationAtPointOnAlignment(alignment, provider.GetLocation(), false);
                        // The buffer text is parsed again for every object, inside the try, so a
                        // bad value only drops this object.
                        double buffer = double.Parse(_ViewShapesSettings.MatchlineAvoidObjectType.VertexBufferCogoPoint);
                        avoidStations.Add(new ClosedRange(station - buffer, station + buffer));

                        }
                    catch
                        {
                        }
                    }
                }
            //Block Vertices
            if (_ViewShapesSettings.MatchlineAvoidObjectType.AvoidBlockVertices && _ViewShapesSettings.MatchlineAvoidObjectType.BlockHandles != null && _ViewShapesSettings.MatchlineAvoidObjectType.BlockHandles.Count() > 0)
                {
                foreach (Handle obj in _ViewShapesSettings.MatchlineAvoidObjectType.BlockHandles)
                    {
                    try
                        {
                        ObjectProvider provider = new ObjectProvider(SheetGenerator.GetDocument().Database.GetObjectId(false, obj, 0));

                        double station = SheetGenerator.GetStationAtPointOnAlignment(alignment, provider.GetLocation(), false);
                        double buffer = double.Parse(_ViewShapesSettings.MatchlineAvoidObjectType.VertexBufferBlock);
                        avoidStations.Add(new ClosedRange(station - buffer, station + buffer));

                        }
                    catch
                        {
                        }
                    }
                }



            // Intersecting Alignment Vertices
            if (_ViewShapesSettings.MatchlineAvoidObjectType.AvoidCrossAlignmentVertices && _ViewShapesSettings.MatchlineAvoidObjectType.AlignmentHandles != null && _ViewShapesSettings.MatchlineAvoidObjectType.AlignmentHandles.Count() > 0)
                {
                foreach (Handle obj in _ViewShapesSettings.MatchlineAvoidObjectType.AlignmentHandles)
                    {
                    try
                        {
                        ObjectProvider provider = new ObjectProvider(SheetGenerator.GetDocument().Database.GetObjectId(false, obj, 0));
                        // Only alignments count. Every crossing point with the main alignment, on
                        // both actual curves, becomes its own avoid range.
                        if (provider.Entity is Alignment avoidAlignment)
                            {
                            Point3dCollection intersectionPoints = new Point3dCollection();

                            alignment.IntersectWith(avoidAlignment, Intersect.OnBothOperands, intersectionPoints, IntPtr.Zero, IntPtr.Zero);
                            if (intersectionPoints.Count > 0)
                                {
                                foreach (Point3d point in intersectionPoints)
                                    {
                                    double station = SheetGenerator.GetStationAtPointOnAlignment(alignment, point, false);
                                    double aBuffer = double.Parse(_ViewShapesSettings.MatchlineAvoidObjectType.VertexBufferAlignment);
                                    avoidStations.Add(new ClosedRange(station - aBuffer, station + aBuffer));
                                    }
                                }
                            }

                        }
                    catch
                        {
                        }
                    }
                }


            //Pipe
            if (_ViewShapesSettings.MatchlineAvoidObjectType.AvoidPipeVertices && _ViewShapesSettings.MatchlineAvoidObjectType.PipeHandles != null && _ViewShapesSettings.MatchlineAvoidObjectType.PipeHandles.Count() > 0)
                {
                foreach (Handle obj in _ViewShapesSettings.MatchlineAvoidObjectType.PipeHandles)
                    {
                    try
                        {
                        ObjectProvider provider = new ObjectProvider(SheetGenerator.GetDocument().Database.GetObjectId(false, obj, 0));
                        // Only Structure objects among the pipe handles add a range; anything else
                        // is skipped silently.
                        if (provider.Entity is Structure)
                            {
                            double station = SheetGenerator.GetStationAtPointOnAlignment(alignment, provider.GetLocation(), false);
                            double buffer = double.Parse(_ViewShapesSettings.MatchlineAvoidObjectType.VertexBufferPipe);
                            avoidStations.Add(new ClosedRange(station - buffer, station + buffer));

                            }

                        }
                    catch
                        {
                        }
                    }
                }

            //Pressures
            if (_ViewShapesSettings.MatchlineAvoidObjectType.AvoidPressureVertices && _ViewShapesSettings.MatchlineAvoidObjectType.PressureHandles != null && _ViewShapesSettings.MatchlineAvoidObjectType.PressureHandles.Count() > 0)
                {
                foreach (Handle obj in _ViewShapesSettings.MatchlineAvoidObjectType.PressureHandles)
                    {
                    try
                        {
                        ObjectProvider provider = new ObjectProvider(SheetGenerator.GetDocument().Database.GetObjectId(false, obj, 0));
                        // Only pressure appurtenances and pressure fittings add a range; other
                        // objects are skipped silently.
                        if (provider.Entity is AutoCADPressureApp || provider.Entity is AutoCADPressureFitting)
                            {
                            double station = SheetGenerator.GetStationAtPointOnAlignment(alignment, provider.GetLocation(), false);
                            double buffer = double.Parse(_ViewShapesSettings.MatchlineAvoidObjectType.VertexBufferPressure);
                            avoidStations.Add(new ClosedRange(station - buffer, station + buffer));
                            }

                        }
                    catch
                        {
                        }
                    }
                }

            //Split the alignment in ranges for printing
            double end0;
            // Each iteration starts where the previous end landed, and a range is kept only when
            // its end moved forward. The last end may pass endDist, which is why the caller clamps
            // it.
            for (double start = start0; start < endDist; start = end0)
                {
                Point3d position0 = calculateAlignmentPosition(alignment, start, autoCADAlignment.CoordinateSystem.Transform);


                // end0 is a distance along the alignment, chosen by nextStationInterval from
                // candidates below start + distanceBetweenMatchLines.
                end0 = nextStationInterval(autoCADAlignment, alignment, stationInterval, distanceBetweenMatchLines, avoidStations, viewportScale, printAreaSize, positioningOffset, start, position0);


                if (end0 > start)
                    {
                    result.Add(new ClosedRange(start, end0));
                    }
                }

            return result;
            }

        /// <summary>
        /// Calculates the next station interval
        /// </summary>
        /// <param name="autoCADAlignment">alignment in AutoCAD Civil 3D format</param>
        /// <param name="alignment">alignment in AutoCAD format</param>
        /// <param name="stationInterval">Interval in [m]</param>
        /// <param name="distanceBetweenMatchLines">buffer for the allowed part of the polygon</param>
        /// <param name="avoidPoints">List of ranges where the print area should not touch or intersect</param>
        /// <param name="viewportScale"></param>
        /// <param name="printAreaSize">size of the print area</param>
        /// <param name="positioningOffset">offset of the print area along the alignment</param>
        /// <param name="start">start position of the print area</param>
        /// <param name="position0">planPosition of the start of the print area</param>
        /// <returns></returns>
        private double nextStationInterval(Civil3DAlignment autoCADAlignment, Alignment alignment,
            double stationInterval, double distanceBetweenMatchLines, List<ClosedRange> avoidPoints,
            double viewportScale, Point2d printAreaSize, double positioningOffset,
            double start, Point3d position0)
            {

            // Target end: start plus the matchline distance, rounded to the station interval;
            // start 0, distance 180 and interval 10 give 180.
            double minimalDistanceToNextDesignStation = SheetGenerator.RoundToInterval(distanceBetweenMatchLines + start, stationInterval);
            // Step between candidates: a twentieth of the matchline distance, but at least the
            // interval; 180 / 20 = 9 is raised to 10.
            double minimalDistanceBetweenMatchLines = Math.Max((1 / 20d) * (distanceBetweenMatchLines), stationInterval);

            Dictionary<double, double> goodIntervals = new Dictionary<double, double>();

            // Cal how many stations the current search will go
            double stepsWithNoLimit = Math.Min(5d, distanceBetweenMatchLines / 50d);

            // Lower bound a quarter of the way from start to the target: start 0 and target 180
            // give 45, so candidates 180, 170, down to 50 are tried. The sampling step above is a
            // fiftieth of the distance, capped at 5, so 180 gives 3.6.
            double minHeight = 3/4d * start + 1/4d * minimalDistanceToNextDesignStation;

            // Candidates go downward from the target, each re-rounded to the station interval.
            for (double currentInterval = minimalDistanceToNextDesignStation; currentInterval > minHeight; currentInterval = SheetGenerator.RoundToInterval(currentInterval - minimalDistanceBetweenMatchLines, stationInterval))
                {

                // Only candidates whose print area contains the sampled alignment points go on to
                // the avoidance check.
                if (Plausible(autoCADAlignment, alignment, viewportScale, printAreaSize, positioningOffset, start, position0, currentInterval, stepsWithNoLimit))
                    {
                    bool deemFalseBecauseOfAvoidPoints = false;

                    // Clearance starts at twice the matchline distance, meaning no avoid range
                    // affects the candidate. Each overlapping avoid range whose center is closer
                    // lowers it to that center distance.
                    double closestOfAvoidStation = distanceBetweenMatchLines * 2;
                    foreach (ClosedRange avoidStation in avoidPoints)
                        {
                        if (avoidStation.Overlap(currentInterval) && Math.Abs(avoidStation.GetCenter() - currentInterval) < closestOfAvoidStation)
                            {
                            // currentInterval is an interval to be avoided
                            deemFalseBecauseOfAvoidPoints = true;
                            closestOfAvoidStation = Math.Abs(avoidStation.GetCenter() - currentInterval);
                            }
                        }

                    // Every plausible candidate is stored with its clearance, and the first one
                    // that hits no avoid range ends the search.
                    goodIntervals.Add(currentInterval, closestOfAvoidStation);

                    if (!deemFalseBecauseOfAvoidPoints)
                        {
                        break;
                        }
                    }
                }


            // Among the stored candidates, the first whose clearance exceeds the matchline
            // distance wins, which includes any candidate clear of all avoid ranges; otherwise the
            // one with the largest clearance is chosen. With 180 at clearance 3 and 170 clear
            // (clearance 360), 170 is returned. With no plausible candidate, the unchecked target
            // is returned.
            double biggestGoodInterval = double.MinValue;
            double biggestGoodIntervalStation = minimalDistanceToNextDesignStation;

            foreach (double currentInterval in goodIntervals.Keys)
                {
                if (goodIntervals[currentInterval] > distanceBetweenMatchLines)
                    {
                    biggestGoodIntervalStation = currentInterval;
                    break;
                    }
                else if (biggestGoodInterval < goodIntervals[currentInterval])
                    {
                    biggestGoodInterval = goodIntervals[currentInterval];
                    biggestGoodIntervalStation = currentInterval;
                    }
                }


            return biggestGoodIntervalStation;
            }

        /// <summary>
        /// Checks if a possible print area is valid or not
        /// </summary>
        /// <param name="autoCADAlignment"></param>
        /// <param name="alignment"></param>
        /// <param name="viewportScale"></param>
        /// <param name="printAreaSize">size of the print area</param>
        /// <param name="positioningOffset">offset of the print area along the alignment</param>
        /// <param name="start">start position of the print area</param>
        /// <param name="position0">planPosition of the start of the print area</param>
        /// <param name="testEnd">end position of the print area to test</param>
        /// <param name="stepsWithNoLimit">step length along the alignment between the tested points</param>
        /// <returns></returns>
        private bool Plausible(Civil3DAlignment autoCADAlignment, Alignment alignment, double viewportScale, Point2d printAreaSize, double positioningOffset, double start, Point3d position0, double testEnd, double stepsWithNoLimit)
            {
            Vector3d tangent;
            Matrix3d transform;

            // End point of the candidate; with position0, it sets the print area's length and
            // direction the same way CreateViewShape places the block.
            Point3d position1 = calculateAlignmentPosition(alignment, testEnd, autoCADAlignment.CoordinateSystem.Transform);

            double lengthBetweenMatchLines = position0.DistanceTo(position1);
            double buffer = CalculatePositioningBuffer(printAreaSize.X, positioningOffset, lengthBetweenMatchLines);

            CalculateDisplacementMatrixAndDirection(position0, position1, viewportScale, buffer, out tangent, out transform);

            List<Point2d> polygon = SheetGenerator.GetPolygonPointsForBlock(position0.TransformBy(transform), tangent, printAreaSize);


            // Samples alignment points from start toward testEnd every stepsWithNoLimit units,
            // stopping at the alignment's end, and fails at the first sample outside the
            // footprint. Start 0, end 180 and step 3.6 test 50 points from 0 to 176.4; testEnd
            // itself is not sampled.
            for (double i = start; i < testEnd && i < alignment.Length; i = i + stepsWithNoLimit)
                {
                if (!PolygonFunctions.IsPointInside(polygon, AutoCADObjectExtensions.ToPoint2d(calculateAlignmentPosition(alignment, i, autoCADAlignment.CoordinateSystem.Transform))))
                    {
                    return false;
                    }
                }

            return true;
            }

        /// <summary>
        /// Removes the existing view shapes and tick marks in the range of the new print areas
        /// </summary>
        /// <param name="autoCADDatabase"></param>
        /// <param name="acTrans"></param>
        /// <param name="autoCADcivil3DAlignment"></param>
        /// <param name="alignment"></param>
        private void CreateBlocksAndViewShapesFromRanges(Database autoCADDatabase, Transaction acTrans, Civil3DAlignment autoCADcivil3DAlignment, Alignment alignment, ProcessResult processResult, double startDistance, double endDistance)
            {
            
            //get all the existing entities
            List<SheetGeneratorBlockReference> planPrintAreaBlockReferenceCandidates = SheetGenerator.GetBlockReferencesForEntityType(autoCADDatabase, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.Direct, _GeneralSettings.PlanPrintAreaBlockName, _GeneralSettings.PlanPrintAreaBlockLayer).ToList();

            // A view shape is removed only when it is on the view-shape layer, lies in plausible
            // range for this alignment and its print-area blocks, and has the center of its
            // station range between startDistance and endDistance, within 0.01.
            List<SheetGeneratorPolyline> allPlanViewshapes = SheetGenerator.GetPolylinesForEntityType(_Document.Database, SheetGeneratorEntityType.PlanViewshape, ObjectHostStatus.Direct).Where(vp => vp.ExistsOnServer(_GeneralSettings.PlanViewshapeLayer)
                                                                                                                                                                            && vp.AreEntitiesInPlausibleRange(_Document.Database, autoCADcivil3DAlignment, planPrintAreaBlockReferenceCandidates)
                                                                                                                                                                            && ClosedRange.Overlap(startDistance, endDistance, vp.GetRange().GetCenter(), 0.01)).ToList();

            foreach (SheetGeneratorPolyline planViewshape in allPlanViewshapes)
                {
                // Each view shape is deleted together with the object its XData points to, which
                // is the print-area block linked when the shape was created.
                SheetGenerator.DeleteObjectFromDatabase(autoCADDatabase.CurrentSpaceId, acTrans, planViewshape.AutoCADObjectId);
                SheetGenerator.DeleteObjectFromDatabase(autoCADDatabase.CurrentSpaceId, acTrans, planViewshape.GetXDataAssociatedObjectId());
                }


            //get all the existing tickmarks
            List<SheetGeneratorLine> allTickMarks = new List<SheetGeneratorLine>();
            // Existing tick marks are removed only when tick-mark creation is on, and only those
            // on the tick-mark layer, on this alignment and with a station inside the span.
            if (_ViewShapesSettings.CreateTickMarks)
                {
                allTickMarks = SheetGenerator.GetLinesForEntityType(_Document.Database, SheetGeneratorEntityType.PlanTickMark, ObjectHostStatus.Direct).Where(l => l.ExistsOnServer(_ViewShapesSettings.TickMarkLayer) && l.EntityIsOnCorrectAlignment(_Document.Database, autoCADcivil3DAlignment) && ClosedRange.Overlap(startDistance, endDistance, l.GetStation(), 0.01)).ToList();
                foreach (SheetGeneratorLine line in allTickMarks)
                    SheetGenerator.DeleteObjectFromDatabase(autoCADDatabase.CurrentSpaceId, acTrans, line);
                }


            // Level-1 heading, followed by level-2 counts of the removed view shapes and tick
            // marks.
            processResult.AddMessage(MessageType.Information, Resources.Resources.EDBFEOEAAADMKGKPFGNLOILKNLPFODBKOCFOOHK, 1);
            processResult.AddMessage(MessageType.Information, Resources.Resources.EDBFEOEAAIAGNAPONIFCIIMCLLENCBDEMECFLDF + allPlanViewshapes.Count.ToString(), 2);
            processResult.AddMessage(MessageType.Information, Resources.Resources.EDBFEOEAAIGMIIIIBFKLHJGPNNEIHHFEHGMAIPH + allTickMarks.Count.ToString(), 2);

            }


        /// <summary>
        /// Removes all ViewShapes entities which we'd know from the database.
        /// </summary>
        /// <param name="autoCADDatabase">interesting database</param>
        /// <param name="transaction">Active Autocad transaction</param>
        /// <param name="processResult">The Process results to output information</param>
        public void DeleteViewShapesFromDatabase(Database autoCADDatabase, Transaction transaction, ProcessResult processResult, PlanGroup planGroup)
            {

            // Block references and view shapes are deleted in one pass; a handle that no longer
            // resolves throws and is skipped.
            foreach (Handle handle in planGroup.BlockReferences.Concat(planGroup.ViewShapes))
                {
                try
                    {

                    ObjectId objectIdToDelete = autoCADDatabase.GetObjectId(false, handle, 0);
                    SheetGenerator.DeleteObjectFromDatabase(autoCADDatabase.CurrentSpaceId, transaction, objectIdToDelete);
                    }
                catch
                    {
                    //Orphan Data
                    }
                }


            processResult.AddMessage(MessageType.Information, Resources.Resources.EDBFEOEAAADMKGKPFGNLOILKNLPFODBKOCFOOHK, 1);
            // The reported count is the number of recorded handles, including any that could not
            // be resolved or deleted.
            processResult.AddMessage(MessageType.Information, Resources.Resources.EDBFEOEAAIAGNAPONIFCIIMCLLENCBDEMECFLDF + (planGroup.BlockReferences.Count + planGroup.ViewShapes.Count).ToString(), 2);

            // The plan group's lists are emptied after the deletion, so their handles are not used
            // again.
            planGroup.ClearPlanGroupObjects();

            }


        /// <summary>
        /// Replaces {PLANNAME} with the group name and {#} with the number. The number is padded
        /// with zeros to one digit more than the '0's in NumberStyle before the first comma; for
        /// example, "000,..." turns 7 into "0007" and 12 into "0012". NumberStyle must contain a
        /// comma, or Substring throws.
        /// </summary>
        private string MakeNameToBlockNameTemplate(PlanGroup g1, int num)
            {
            string blockName = g1.NameTemplate;

            //First we do Plan name since this it nessary for the { method
            //The { method is based on the count of zeros of the NumberStyle

            blockName = blockName.Replace("{PLANNAME}", g1.PlanGroupName);


            string tmpNum = num.ToString();

            string zeros = g1.NumberStyle.Substring(0, g1.NumberStyle.IndexOf(','));

            // A zero is prepended while the number's length does not exceed the count of '0'
            // characters, which gives the one-extra-digit padding described above.
            for (int i = 0; tmpNum.Length <= zeros.ToCharArray().Count(bl => bl == '0'); i++)
                {
                tmpNum = tmpNum.Insert(0, "0");
                }

            blockName = blockName.Replace("{#}", tmpNum);

            return blockName;
            }
        /// <summary>
        /// Draws a tick mark of the given length in the given direction at position, on the
        /// tick-mark layer. It is linked through XData to the alignment and the print-area block,
        /// which lets later runs select it by alignment and station.
        /// </summary>
        private void CreateTickMark(Transaction acTrans, BlockTableRecord currentLayout, Point3d position, double lenghtTicMark, Vector3d directionOfMovingTickMark,
            ObjectId alignmentId, ObjectId blockId)
            {


            Point3d tickPointStart;
            Point3d tickPointEnd;

            // GetPointsForNewLine derives both end points from position, length and direction.
            SheetGeneratorLine.GetPointsForNewLine(position, lenghtTicMark, directionOfMovingTickMark, out tickPointStart, out tickPointEnd);

            using (AutoCADLine acLine = new AutoCADLine(tickPointStart, tickPointEnd))
                {
                acLine.Layer = _ViewShapesSettings.TickMarkLayer;

                currentLayout.AppendEntity(acLine);
                acTrans.AddNewlyCreatedDBObject(acLine, true);

                _ = SheetGenerator.AddXDataToEntity(acTrans, SheetGeneratorEntityType.PlanTickMark, acLine.Id, alignmentId, ObjectId.Null, blockId);

                }
            }


        /// <summary>
        /// Grid-mode tick mark on the site settings' tick-mark layer. When modelFromBottomToTop is
        /// set, it is turned by the view-direction angle around displacementPoint0. It is linked by
        /// XRecord to idToConnect, and its handle is recorded in the plan group's matchlines.
        /// </summary>
        private void CreateTickMark(Transaction acTrans, BlockTableRecord currentLayout, Point3d position, double lenghtTicMark, Vector3d directionOfMovingTickMark,
            ObjectId idToConnect, PlanGroup planGroup, bool modelFromBottomToTop, Point3d displacementPoint0)
            {
            Point3d tickPointStart;
            Point3d tickPointEnd;

            // The line is 0.55 of the given length: 125 gives 68.75.
            SheetGeneratorLine.GetPointsForNewLine(position, lenghtTicMark * 0.55, directionOfMovingTickMark, out tickPointStart, out tickPointEnd);


            using (AutoCADLine line = new AutoCADLine(tickPointStart, tickPointEnd))
                {
                line.Layer = _PlanSettings.TickMarkLayer;

                if (modelFromBottomToTop)
                    {

                    Vector3d direction = (Point3d)Application.GetSystemVariable("ViewDir") - Point3d.Origin;
                    double rotation = Vector3d.XAxis.GetAngleTo(direction, Vector3d.ZAxis);

                    line.TransformBy(Matrix3d.Rotation(rotation, Vector3d.ZAxis, displacementPoint0));
                    }

                currentLayout.AppendEntity(line);
                acTrans.AddNewlyCreatedDBObject(line, true);


                _ = SheetGenerator.AddToObjectToXRecord(acTrans, SheetGeneratorEntityType.PlanTickMark, line.Id, idToConnect, planGroup);
                planGroup.Matchlines.Add(line.Handle);
                }
            }


        /// <summary>
        /// Returns the unit direction from begin to end and a matrix that first scales by the
        /// viewport scale about begin, then turns X onto that direction about begin, then moves
        /// along it by offset. PreMultiplyBy makes each added matrix apply after the ones before
        /// it.
        /// </summary>
        private void CalculateDisplacementMatrixAndDirection(Point3d begin, Point3d end, double viewPortScale, double offset, out Vector3d directionOfPrintArea, out Matrix3d transform)
            {
            directionOfPrintArea = begin.GetVectorTo(end).GetNormal();

            //Calculate the angle
            double angleOfpolygon = directionOfPrintArea.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis);

            // Create your rotation/scaling matrix
            transform = Matrix3d.Scaling(viewPortScale, begin);
            // The angle is measured from the direction to X about Z, so its negative turns X onto
            // the direction. For direction (0,1,0), the measured angle is 270 degrees, and a
            // rotation of -270 degrees equals +90, putting the block's X axis along +Y.
            transform = transform.PreMultiplyBy(Matrix3d.Rotation(-angleOfpolygon, Vector3d.ZAxis, begin));
            // A zero offset adds no displacement at all.
            if (offset != 0)
                transform = transform.PreMultiplyBy(Matrix3d.Displacement(directionOfPrintArea.MultiplyBy(offset)));

            }


        /// <summary>
        /// In centered mode, the block is shifted so it overhangs the chord equally at both ends.
        /// Both callers pass the print-area width as the first argument: a width of 200 with a
        /// chord of 180 gives -10, moving the block back 10 along the chord. Otherwise, the fixed
        /// positioning offset is returned unchanged.
        /// </summary>
        private double CalculatePositioningBuffer(double vertexBuffer, double standardBuffer, double lengthBetweenMatchLines)
            {
            double retVal = 0;
            if (_ViewShapesSettings.PositioningCentered)
                retVal = -(vertexBuffer - lengthBetweenMatchLines) / 2d;
            else
                retVal = standardBuffer;

            return retVal;
            }


        /// <summary>
        /// Clips the polygon to the side of both matchlines called positive. Walking the corners in
        /// order, it keeps corners positive to both lines. Where an edge enters or leaves one
        /// line's negative side, it adds the cut point if that point is positive for the other
        /// line. It adds the two lines' crossing point once, if that point lies inside the polygon.
        /// </summary>
        private static List<Point2d> CalculateNewPositionOfPointsDependentOnMatchlineCuts(List<Point2d> points, TickMark beginMatchLine, TickMark endMatchLine)
            {

            List<Point2d> pointsOnPositiveSide = new List<Point2d>();
            //-- If the matchlines are parallel we don't have to care bout the 2 intersection points, otherwise we have to find where they are
            bool firstPositiveIntersection = !beginMatchLine.Line.IsParallelTo(endMatchLine.Line) 
                && PolygonFunctions.IsPointInside(points, beginMatchLine.GetIntersectionPoint2d(endMatchLine)); 
            //----------------


            for (int pointsIndex = 0; pointsIndex < points.Count; pointsIndex++)
                {
                // Neighbours wrap around, so corner 0's previous corner is the last corner, and
                // the last corner's next corner is corner 0.
                Point2d previousPoint = points[pointsIndex > 0 ? pointsIndex - 1 : points.Count - 1];
                Point2d currentPoint = points[pointsIndex];
                Point2d nextPoint = points[pointsIndex + 1 < points.Count ? pointsIndex + 1 : 0];
                List<Point2d> pointsToAdd = new List<Point2d>();
                // A corner positive to both lines is kept as it is.
                if (beginMatchLine.IsPointOnPositiveSide(currentPoint) && endMatchLine.IsPointOnPositiveSide(currentPoint))
                    {
                    pointsToAdd.Add(currentPoint);
                    }
                else
                    {
                    if (beginMatchLine.IsPointOnNegativeSide(currentPoint) && endMatchLine.IsPointOnNegativeSide(currentPoint))
                        {
                        if (firstPositiveIntersection)
                            {
                            pointsToAdd.Add(beginMatchLine.GetIntersectionPoint2d(endMatchLine));
                            firstPositiveIntersection = false;
                            }
                        }

                    // On entering the begin line's negative side from the previous corner, the cut
                    // point is inserted first, so it precedes anything else added for this corner;
                    // on leaving toward the next corner, the cut point is appended last.
                    if (beginMatchLine.IsPointOnNegativeSide(currentPoint))
                        {
                        if (!beginMatchLine.IsPointOnNegativeSide(previousPoint))
                            {
                            Point2d intersectionPointBeforeNegative = beginMatchLine.GetIntersectionPoint2d(previousPoint, currentPoint);

                            // A cut that lands on the end line's negative side is dropped, and the
                            // two lines' crossing point is used instead if it has not been added
                            // yet.
                            if (endMatchLine.IsPointOnPositiveSide(intersectionPointBeforeNegative))
                                {
                                pointsToAdd.Insert(0, intersectionPointBeforeNegative);
                                }
                            else if (firstPositiveIntersection)
                                {
                                pointsToAdd.Add(beginMatchLine.GetIntersectionPoint2d(endMatchLine));
                                firstPositiveIntersection = false;
                                }
                            }

                        if (!beginMatchLine.IsPointOnNegativeSide(nextPoint))
                            {
                            Point2d intersectionPointAfterNegative = beginMatchLine.GetIntersectionPoint2d(currentPoint, nextPoint);
                            if (endMatchLine.IsPointOnPositiveSide(intersectionPointAfterNegative))
                                {
                                pointsToAdd.Add(intersectionPointAfterNegative);
                                }
                            }
                        }

                    // The same handling, mirrored, for cuts of the end line that must lie on the
                    // begin line's positive side.
                    if (endMatchLine.IsPointOnNegativeSide(currentPoint))
                        {
                        if (!endMatchLine.IsPointOnNegativeSide(previousPoint))
                            {
                            Point2d intersectionPointBeforeNegative = endMatchLine.GetIntersectionPoint2d(previousPoint, currentPoint);
                            if (beginMatchLine.IsPointOnPositiveSide(intersectionPointBeforeNegative))
                                {
                                pointsToAdd.Insert(0, intersectionPointBeforeNegative);
                                }
                            else if (firstPositiveIntersection)
                                {
                                pointsToAdd.Add(beginMatchLine.GetIntersectionPoint2d(endMatchLine));
                                firstPositiveIntersection = false;
                                }
                            }

                        if (!endMatchLine.IsPointOnNegativeSide(nextPoint))
                            {
                            Point2d intersectionPointAfterNegative = endMatchLine.GetIntersectionPoint2d(currentPoint, nextPoint);
                            if (beginMatchLine.IsPointOnPositiveSide(intersectionPointAfterNegative))
                                {
                                pointsToAdd.Add(intersectionPointAfterNegative);
                                }
                            }
                        }
                    }
                // Points are collected per corner in walk order, which keeps the polygon's
                // orientation.
                pointsOnPositiveSide.AddRange(pointsToAdd);
                }

            return pointsOnPositiveSide;
            }

        /// <summary>
        /// Adjusts the first four corners by half the given height and width. With isLast, corners
        /// 1 and 2 move down by height / 2; with isFirst, corners 2 and 3 move left by width / 2;
        /// other points are copied. A height of 20 moves them by 10.
        /// </summary>
        private List<Point2d> ResizePolygon(List<Point2d> points, double height, double width, bool isLast, bool isFirst)
        {
            List<Point2d> result = new List<Point2d>();
            for (int i = 0; i < points.Count; i++)
            {
                Point2d point = points[i];
                if (i == 0)
                {
                    result.Add(point);
                }
                else if (i == 1)
                {
                    if (isLast)
                    {
                        result.Add(new Point2d(point.X, point.Y - height / 2));
                    }
                    else
                    {
                        result.Add(point);
                    }
                }
                else if (i == 2)
                {
                    if (isLast)
                    {
                        if (isFirst)
                        {
                            result.Add(new Point2d(point.X - width / 2, point.Y - height / 2));
                        }
                        else
                        {
                            result.Add(new Point2d(point.X, point.Y - height / 2));
                        }
                    }
                    else
                    {
                        if (isFirst)
                        {
                            result.Add(new Point2d(point.X - width / 2, point.Y));
                        }
                        else
                        {
                            result.Add(new Point2d(point.X, point.Y));
                        }
                    }
                }
                else if (i == 3)
                {
                    if (isFirst)
                    {
                        result.Add(new Point2d(point.X - width / 2, point.Y));
                    }
                    else
                    {
                        result.Add(new Point2d(point.X, point.Y));
                    }
                }
                else
                {
                    result.Add(point);
                }
            }

            return result;
        }
        /// <summary>
        /// Moves the first four corners of a grid footprint by half an overlap; the grid caller
        /// passes the vertical overlap as height, the horizontal overlap as width, the row as
        /// sizeMultiplier, and the up and right neighbour flags as isFirst and isLast. Corners 0
        /// and 1 always move right by width / 2, and corners 0 and 3 move up by height / 2 from row
        /// 2 on. Corners 1 and 2 move down with isFirst, and corners 2 and 3 move left with isLast.
        /// An overlap of 20 moves a corner by 10.
        /// </summary>
        private List<Point2d> ResizePolygon2(List<Point2d> points, double height, double width, int sizeMultiplier, bool isFirst, bool isLast)
        {
            List<Point2d> result = new List<Point2d>();
            for (int i = 0; i < points.Count; i++)
            {
                Point2d point = points[i];
                if (i == 0)
                {
                    if (sizeMultiplier > 1)
                    {
                        result.Add(new Point2d(point.X + width / 2, point.Y + height / 2));
                    }
                    else
                    {
                        result.Add(new Point2d(point.X + width / 2, point.Y));
                    }
                }
                else if (i == 1)
                {
                    if (isFirst)
                    {
                        result.Add(new Point2d(point.X + width / 2, point.Y - height / 2));
                    }
                    else
                    {
                        result.Add(new Point2d(point.X + width / 2, point.Y));
                    }
                }
                else if (i == 2)
                {
                    if (isFirst)
                    {
                        if (isLast)
                        {
                            result.Add(new Point2d(point.X - width / 2, point.Y - height / 2));
                        }
                        else
                        {
                            result.Add(new Point2d(point.X, point.Y - height / 2));
                        }
                    }
                    else
                    {
                        if (isLast)
                        {
                            result.Add(new Point2d(point.X - width / 2, point.Y));
                        }
                        else
                        {
                            result.Add(new Point2d(point.X, point.Y));
                        }
                    }
                }
                else if (i == 3)
                {
                    if (sizeMultiplier > 1)
                    {
                        if (isLast)
                        {
                            result.Add(new Point2d(point.X - width / 2, point.Y + height / 2));
                        }
                        else
                        {
                            result.Add(new Point2d(point.X, point.Y + height / 2));
                        }
                    }
                    else
                    {
                        if (isLast)
                        {
                            result.Add(new Point2d(point.X - width / 2, point.Y));
                        }
                        else
                        {
                            result.Add(new Point2d(point.X, point.Y));
                        }
                    }
                }
                else
                {
                    result.Add(point);
                }
            }

            return result;
        }

        /// <summary>
        /// Used for the first block of each row from row 2 on. Corners 0 and 3 always move up by
        /// height / 2, corners 1 and 2 move down with isFirst, and corners 2 and 3 move left with
        /// isLast; points after the fourth are copied unchanged.
        /// </summary>
        private List<Point2d> ResizePolygon3(List<Point2d> points, double height, double width, bool isFirst, bool isLast)
        {
            List<Point2d> result = new List<Point2d>();
            for (int i = 0; i < points.Count; i++)
            {
                Point2d point = points[i];
                if (i == 0)
                {
                    result.Add(new Point2d(point.X, point.Y + height / 2));
                }
                else if (i == 1)
                {
                    if (isFirst)
                    {
                        result.Add(new Point2d(point.X, point.Y - height / 2));
                    }
                    else
                    {
                        result.Add(point);
                    }
                }
                else if (i == 2)
                {
                    if (isFirst)
                    {
                        if (isLast)
                        {
                            result.Add(new Point2d(point.X - width / 2, point.Y - height / 2));
                        }
                        else
                        {
                            result.Add(new Point2d(point.X, point.Y - height / 2));
                        }
                    }
                    else
                    {
                        if (isLast)
                        {
                            result.Add(new Point2d(point.X - width / 2, point.Y));
                        }
                        else
                        {
                            result.Add(new Point2d(point.X, point.Y));
                        }
                    }
                }
                else if (i == 3)
                {
                    if (isLast)
                    {
                        result.Add(new Point2d(point.X - width / 2, point.Y + height / 2));
                    }
                    else
                    {
                        result.Add(new Point2d(point.X, point.Y + height / 2));
                    }
                }
                else
                {
                    result.Add(point);
                }
            }

            return result;
        }



        /// <summary>
        /// Moves all four corners by half the height and width: corners 0 and 1 move right, 2 and 3
        /// move left, 0 and 3 move up, and 1 and 2 move down; any points after the fourth are
        /// copied unchanged.
        /// </summary>
        private List<Point2d> ResizePolygon4(List<Point2d> points, double height, double width)
        {
            List<Point2d> result = new List<Point2d>();
            for (int i = 0; i < points.Count; i++)
            {
                Point2d point = points[i];
                if (i == 0)
                {
                    result.Add(new Point2d(point.X + width / 2, point.Y + height / 2));
                }
                else if (i == 1)
                {
                    result.Add(new Point2d(point.X + width / 2, point.Y - height / 2));
                }
                else if (i == 2)
                {
                    result.Add(new Point2d(point.X - width / 2, point.Y - height / 2));
                }
                else if (i == 3)
                {
                    result.Add(new Point2d(point.X - width / 2, point.Y + height / 2));
                }
                else
                {
                    result.Add(point);
                }
            }

            return result;
        }
        #endregion

        }
    }
