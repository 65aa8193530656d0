/*
 * Lays out plan sheets along a Civil 3D alignment. It splits a station range into consecutive
 * distance ranges, and for each range inserts a scaled, rotated print-area block, a closed
 * boundary polyline and optional tick marks, linking them through entity properties. The
 * constructor stores the document and settings only when the settings' pre-processing succeeds,
 * and CreateViewShapesLayout refuses to run otherwise. CreateViewShapesLayout converts stations to
 * distances and calls GetDistanceRangesToProcess, which uses FindEndMatch and
 * DoesThisPlanExtendedOutsideAlignment to pick each sheet end. It then erases earlier sheets in
 * that span via PlanExists and builds each sheet with GetMatrix, GetOffset, CreateTickMark and
 * GetClippedRangePolyPoints, all inside one document lock and one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// All fields are read-only and set only in the constructor, so an instance is bound to one
    /// document and one pair of settings.
    /// </summary>
    internal class ViewShapes
    {
        #region Properties

        /// <summary>
        /// Stays null when pre-processing fails; CheckPreRequisites relies on that to block the
        /// run.
        /// </summary>
        readonly ViewShapesSettings objViewShapesSettings;
        readonly GeneralSettings objGeneralSettings;

        /// <summary>
        /// Also left null on failed pre-processing, which is why CreateViewShapesLayout reads its
        /// Editor through a null-conditional.
        /// </summary>
        readonly Document objCurrentDocument;

        #endregion

        #region Constructors

        internal ViewShapes(Document objDocument,
            GeneralSettings objCurrentGeneralSettings,
            ViewShapesSettings objCurrentViewShapesSettings)
        {
            // PreProcessing receives the alignment looked up by the settings' name; when it
            // returns false no field is assigned, so the instance is unusable rather than
            // throwing.
            if (objCurrentViewShapesSettings.PreProcessing(objCurrentGeneralSettings, SheetGenerator.GetCivil3DAlignment(
                objDocument.Database,
                objCurrentViewShapesSettings.AlignmentName), true))
            {
                objCurrentDocument = objDocument;
                objViewShapesSettings = objCurrentViewShapesSettings;
                objGeneralSettings = objCurrentGeneralSettings;
            }

        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Checks the document and view shape settings; the general settings are assigned in the
        /// same step, so these two show whether pre-processing succeeded.
        /// </summary>
        internal bool CheckPreRequisites()
        {
            if (objCurrentDocument == null || objViewShapesSettings == null)
                return false;

            return true;

        }

        internal ProcessResult CreateViewShapesLayout()
        {
            // Created as failed up front so an early return from the prerequisite check reports
            // failure.
            ProcessResult objResult = new ProcessResult(false, objCurrentDocument?.Editor);

            if (!CheckPreRequisites())
                return objResult;

            try
            {

                // The lock and single transaction cover both erasing old sheets and creating new
                // ones; if anything throws, the transaction is disposed without Commit and AutoCAD
                // rolls all of it back.
                using (objCurrentDocument.LockDocument())
                {
                    using (Transaction objTransaction = objCurrentDocument.TransactionManager.StartTransaction())
                    {
                        Civil3DAlignment objCurrentAlignment = SheetGenerator.GetCivil3DAlignment(
                            objCurrentDocument.Database,
                            objViewShapesSettings.AlignmentName);

                        // Opened read-only; the same Alignment supplies lengths, points,
                        // directions and the polyline read during vertex handling.
                        using (Alignment objAlignment = objTransaction.GetObject(objCurrentAlignment.ObjectId, OpenMode.ForRead) as Alignment)
                        {

                            objResult.PostStatusMessage(MessageType.Information,
                                String.Format("Alignment {0}: from station {1} to {2}",
                                objCurrentAlignment.GetStationWithoutNumber(),
                                objViewShapesSettings.StartStation,
                                objViewShapesSettings.EndStation),
                                0);

                            double dblStartDistance,
                                dblEndDistance;

                            // All later geometry and range work uses these distances along the
                            // alignment, not stations.
                            objCurrentAlignment.TransformStationToDistance(objViewShapesSettings.StartStation, out dblStartDistance);
                            objCurrentAlignment.TransformStationToDistance(objViewShapesSettings.EndStation, out dblEndDistance);

                            // Range check with small tolerances: start may be up to 0.01 below
                            // zero and end up to 0.01 past the length; anything else throws
                            // IntentionalException, which the catch reports as a plain message.
                            if (dblStartDistance < -0.01 ||
                                dblEndDistance < 0 ||
                                dblStartDistance > objAlignment.Length ||
                                dblEndDistance > objAlignment.Length + 0.01)
                                throw new IntentionalException("Invalid alignment station range.");

                            double dblDistanceBetweenMatchLines;
                            // Nominal sheet length along the alignment; it drives the target end,
                            // the candidate step and the sampling step in FindEndMatch.
                            SheetGenerator.ConvertDoubleString(objViewShapesSettings.DistanceBetweenMatchLines, out dblDistanceBetweenMatchLines);

                            // The plan print area block named in the general settings supplies the
                            // sheet geometry for every sheet.
                            List<AutoCADBlockDefinition> lstBlockDefinitions = SheetGenerator.GetBlockDefinitions(objCurrentDocument.Database, ObjectHostStatus.Direct);
                            AutoCADBlockDefinition objPlanPrintAreaBlockDefinition = SheetGenerator.GetBlockDefinition(lstBlockDefinitions, objGeneralSettings.PlanPrintAreaBlockName);
                            SheetGenerator.GetBlockDefinition(lstBlockDefinitions, objGeneralSettings.MatchlineBlockName);

                            // Parsed with the current culture; the scale multiplies the block
                            // geometry in every transform.
                            double dblMapScale = double.Parse(objGeneralSettings.ViewportScale);
                            
                            // The block offset scaled to model units: X is used as the sheet width
                            // along the chord, Y as the tick mark insert position.
                            Point2d offsetTest2 = objPlanPrintAreaBlockDefinition.GetOffset().MultiplyBy(dblMapScale);
                            double dblPositioningOffset = double.Parse(objViewShapesSettings.PositioningOffset);
                            // A blank setting falls back to 0.01 so the rounding helper always
                            // gets a non-zero step.
                            double dblRoundStationToNearest = string.IsNullOrWhiteSpace(objViewShapesSettings.RoundStationToNearest) ? 0.01 : double.Parse(objViewShapesSettings.RoundStationToNearest);
                            double dblVertexBuffer = objViewShapesSettings.AvoidVertices ? double.Parse(objViewShapesSettings.VertexBuffer) : 0.01; //don't allow zero

                            // Ranges come back consecutive, each starting where the previous
                            // ended; an empty list means nothing is erased or created, yet the
                            // command still commits and reports success.
                            List<ClosedRange> lstDistanceRangesToProcess = GetDistanceRangesToProcess(
                                objCurrentAlignment,
                                objAlignment,
                                dblStartDistance,
                                dblEndDistance,
                                dblRoundStationToNearest,
                                objViewShapesSettings.AvoidVertices,
                                dblVertexBuffer,
                                dblDistanceBetweenMatchLines,
                                dblMapScale,
                                offsetTest2,
                                dblPositioningOffset);

                            if (lstDistanceRangesToProcess.Count > 0)
                            {
                                // Erases previously generated sheets and tick marks whose
                                // midpoints fall between the first range start and the last range
                                // end, so running again over the same stations replaces rather
                                // than duplicates them.
                                PlanExists(objCurrentDocument.Database,
                                    objTransaction,
                                    objCurrentAlignment,
                                    objAlignment,
                                    objResult,
                                    lstDistanceRangesToProcess.First().StartDistance,
                                    lstDistanceRangesToProcess.Last().EndDistance);

                                objResult.PostStatusMessage(MessageType.Information,
                                    String.Format("Plans will be created. First: {0}, last: {1}.",
                                    objCurrentAlignment.CreateStationString(lstDistanceRangesToProcess.First().StartDistance, true, null),
                                    objCurrentAlignment.CreateStationString(lstDistanceRangesToProcess.Last().EndDistance, true, null)),
                                    1);

                                // Every new entity is appended to this sheet generator container,
                                // opened for write, not to the current space.
                                BlockTableRecord objBlockBlockReferenceContainer = 
                                    SheetGenerator.GetSheetGeneratorBlockContainerInDWG(objTransaction, objCurrentDocument.Database, OpenMode.ForWrite);
                                
                                // The first and last ranges decide where tick marks and clip
                                // boundaries follow the start/end settings instead of the
                                // inner-sheet behaviour.
                                ClosedRange objFirstRange = lstDistanceRangesToProcess.FirstOrDefault();

                                ClosedRange objLastRange = lstDistanceRangesToProcess.LastOrDefault();

                                // Each range becomes one sheet: a block, optional tick marks, a
                                // boundary polyline and the property links between them.
                                foreach (ClosedRange range in lstDistanceRangesToProcess)
                                {

                                    // The last range can run past the requested end and past the
                                    // alignment length, because FindEndMatch works from start plus
                                    // sheet length; the end tick distance below is clamped to the
                                    // length so it is always evaluated on the alignment.
                                    double dblStartBuffer = range.StartDistance;
                                    double dblEndBuffer = range.EndDistance;

                                    //Check we don't do something silly at the end
                                    double dblStartStationMatchBufferDistance = Math.Min(dblEndBuffer, objAlignment.Length);

                                    // Converted from world coordinates into the alignment's UCS;
                                    // all sheet geometry in this loop is built in that UCS.
                                    Point3d objStartPointForStation = GetPointFromAlignmentAt(objAlignment, dblStartBuffer, objCurrentAlignment.CoordinateSystem3d.WorldToUcs);

                                    Vector3d objTickMarkStartPointDirection;
                                    Vector3d objTickMarkEndPointDirection;
                                    Vector3d objTickMarkEndPointDirectionRightAngle;
                                    
                                    bool blnStartExists;
                                    bool blnEndExists;
                                    bool blnStartStationMatchAndTickMark;
                                    bool blnEndStationMatchAndTickMark;

                                    Vector3d objDirection = SheetGenerator.GetDirectionFromAlignmentAt(objAlignment, dblStartBuffer);

                                    objDirection = objDirection.TransformBy(objCurrentAlignment.CoordinateSystem3d.WorldToUcs);

                                    // Unit tangent at the start; crossing it with Z gives the
                                    // perpendicular on the right of travel, and negating that
                                    // gives the left one used for the start tick mark. Example:
                                    // tangent (1,0,0) × Z = (0,-1,0), negated (0,1,0).
                                    objTickMarkStartPointDirection = objDirection.GetNormal();
                                    objDirection = objTickMarkStartPointDirection.CrossProduct(Autodesk.AutoCAD.Geometry.Vector3d.ZAxis);
                                    objTickMarkEndPointDirectionRightAngle = objDirection.Negate();


                                    // Flags mark the first and last sheet by comparing with the
                                    // objects returned by FirstOrDefault and LastOrDefault.
                                    blnStartExists = range == objFirstRange;
                                    blnEndExists = range == objLastRange;

                                    //Check we don't do something silly at the end
                                    bool blnEndPointUseSameDistance = Common.IsAlmostEqualTo(dblEndBuffer, dblEndDistance) || dblEndBuffer > dblEndDistance;

                                    // Start tick marks go on every sheet except the first, where
                                    // the StartStationMatchlineAndTickMark setting decides.
                                    blnStartStationMatchAndTickMark = !blnStartExists || objViewShapesSettings.StartStationMatchlineAndTickMark;

                                    // An end tick needs the range to reach the requested end
                                    // distance, and only the last range does, because the loop
                                    // stops once a range gets there; inner boundaries are marked
                                    // by the next sheet's start tick instead. Example: ranges
                                    // 0–500 and 500–980 with end 980: only the second qualifies,
                                    // and only if EndStationMatchlineAndTickMark is set.
                                    blnEndStationMatchAndTickMark = blnEndPointUseSameDistance && (!blnEndExists || objViewShapesSettings.EndStationMatchlineAndTickMark);

                                    // The unclamped end point defines the chord and placement; the
                                    // clamped one below places the end tick mark and the end clip
                                    // boundary.
                                    Point3d objEndPointForStation = GetPointFromAlignmentAt(objAlignment, dblEndBuffer, objCurrentAlignment.CoordinateSystem3d.WorldToUcs);

                                    Point3d objEndPointForStationMatch = GetPointFromAlignmentAt(objAlignment, dblStartStationMatchBufferDistance, objCurrentAlignment.CoordinateSystem3d.WorldToUcs);

                                    objDirection = SheetGenerator.GetDirectionFromAlignmentAt(objAlignment, dblEndBuffer);

                                    objDirection = objDirection.TransformBy(objCurrentAlignment.CoordinateSystem3d.WorldToUcs);

                                    // Unit tangent at the range end, used for the end tick's
                                    // perpendicular and, reversed, for the end clipping boundary.
                                    objTickMarkEndPointDirection = objDirection.GetNormal();

                                    // Straight chord between the range ends, not the distance
                                    // along the alignment; centring and rotation both use this
                                    // chord.
                                    double dblDistance = objStartPointForStation.DistanceTo(objEndPointForStation);
                                    double dblPositionOffset = GetOffset(offsetTest2.X, dblPositioningOffset, dblDistance);
                                    Vector3d ObjMoveVector;

                                    Matrix3d objTransformationMatrix;
                                    // Same construction DoesThisPlanExtendedOutsideAlignment
                                    // tested, so the placed block matches the rectangle that was
                                    // checked against the alignment.
                                    GetMatrix(objStartPointForStation, objEndPointForStation, dblMapScale, dblPositionOffset, out ObjMoveVector, out objTransformationMatrix);

                                    // Inserted at the start point, then scaled, rotated onto the
                                    // chord and shifted along it by the transform.
                                    using (BlockReference objBlockReference =
                                        new BlockReference(objStartPointForStation, objPlanPrintAreaBlockDefinition.ObjectId))
                                    {
                                        objBlockReference.TransformBy(objTransformationMatrix);
                                        objBlockReference.Layer = objGeneralSettings.PlanPrintAreaBlockLayer;
                                        objBlockBlockReferenceContainer.AppendEntity(objBlockReference);
                                        // Registered with the transaction so it is committed with
                                        // the rest or rolled back on failure.
                                        objTransaction.AddNewlyCreatedDBObject(objBlockReference, true);

                                        //add tick marks
                                        if (objViewShapesSettings.CreateTickMarks)
                                        {
                                            // Placed at the sheet start, perpendicular to the
                                            // start tangent, and linked to the alignment and to
                                            // this plan block.
                                            if (blnStartStationMatchAndTickMark)
                                                CreateTickMark(
                                                    objTransaction,
                                                    objBlockBlockReferenceContainer,
                                                    objStartPointForStation,
                                                    offsetTest2.Y,
                                                    objTickMarkEndPointDirectionRightAngle,
                                                    objAlignment.ObjectId,
                                                    objBlockReference.ObjectId);

                                            if (blnEndStationMatchAndTickMark)
                                            {
                                                // End perpendicular is derived from the end tangent
                                                // the same way as the start one, so it also points
                                                // to the left of travel.
                                                objDirection = objTickMarkEndPointDirection.CrossProduct(Vector3d.ZAxis);
                                                Vector3d objTickMarkEndPointDirectionRightAngle2 = objDirection.Negate();

                                                CreateTickMark(
                                                    objTransaction,
                                                    objBlockBlockReferenceContainer,
                                                    objEndPointForStationMatch,
                                                    offsetTest2.Y,
                                                    objTickMarkEndPointDirectionRightAngle2,
                                                    objAlignment.ObjectId,
                                                    objBlockReference.ObjectId);
                                            }
                                        }


                                        using (Autodesk.AutoCAD.DatabaseServices.Polyline objPolyline =
                                            new Autodesk.AutoCAD.DatabaseServices.Polyline())
                                        {
                                            // Corners come from the transformed insertion point,
                                            // the chord direction and the scaled block offset,
                                            // matching the block just placed.
                                            List<Point2d> colPolyPointCol =
                                                SheetGenerator.GenerateFourPointBlockPolygon(
                                                objStartPointForStation.TransformBy(objTransformationMatrix), ObjMoveVector, offsetTest2);

                                            if (objViewShapesSettings.ClippingAtMatchLine)
                                            {
                                                // The start boundary follows the direction of travel
                                                // and the end boundary is reversed, so the two
                                                // boundaries face each other across the sheet.
                                                TickMark objCurrentTickMark = new TickMark(objStartPointForStation, objTickMarkStartPointDirection);

                                                TickMark objStationTickMark = new TickMark(objEndPointForStationMatch, objTickMarkEndPointDirection.Negate());

                                                // True for every inner boundary; only on the first
                                                // or last sheet does the clipping setting decide.
                                                objCurrentTickMark.IgnoreClipping = !blnStartExists || objViewShapesSettings.StartStationTickMarkClipping;

                                                objStationTickMark.IgnoreClipping = !blnEndExists || objViewShapesSettings.EndStationTickMarkClipping;

                                                List<Point2d> colClippedPolyPointCol = GetClippedRangePolyPoints(colPolyPointCol, objCurrentTickMark, objStationTickMark);

                                                // A clipped result with two or fewer points cannot
                                                // enclose an area, so the unclipped rectangle is
                                                // kept then.
                                                if (colClippedPolyPointCol.Count > 2)
                                                    colPolyPointCol = colClippedPolyPointCol;

                                            }

                                            foreach (Point2d point in colPolyPointCol)
                                            {
                                                objPolyline.AddVertexAt(colPolyPointCol.IndexOf(point),
                                                    point,
                                                    0.0,
                                                    0.0,
                                                    0.0);
                                            }
                                            objPolyline.Closed = true;

                                            objPolyline.Layer = objGeneralSettings.PlanViewshapeLayer;
                                            objBlockBlockReferenceContainer.AppendEntity(objPolyline);
                                            objTransaction.AddNewlyCreatedDBObject(objPolyline, true);

                                            // Two entries cross-link the pair: the block records
                                            // the polyline and the polyline records the block,
                                            // both tied to the alignment; PlanExists later follows
                                            // the polyline's link to erase the block.
                                            SheetGenerator.AddEntryToEntityProperties(
                                                objTransaction,
                                                SheetGeneratorEntityType.PlanPrintAreaBlock,
                                                objBlockReference.ObjectId,
                                                objAlignment.ObjectId,
                                                ObjectId.Null,
                                                objPolyline.ObjectId);

                                            SheetGenerator.AddEntryToEntityProperties(
                                                objTransaction,
                                                SheetGeneratorEntityType.PlanViewshape,
                                                objPolyline.ObjectId,
                                                objAlignment.ObjectId,
                                                ObjectId.Null,
                                                objBlockReference.ObjectId);

                                            objResult.PostStatusMessage(MessageType.Information,
                                                String.Format("Created plan: {0} - {1}",
                                                objCurrentAlignment.CreateStationString(dblStartBuffer, true, null),
                                                objCurrentAlignment.CreateStationString(dblEndBuffer, true, null)),
                                                2);
                                        }

                                    }
                                }

                            }

                        }

                        // Commit happens only after every sheet is built, so a throw in any sheet
                        // leaves no partial layout.
                        objTransaction.Commit();
                        objResult.ProcessSuccessful = true;
                        objResult.PostStatusMessage(MessageType.Success, "Command \'SGVIEWSHAPES\' Complete", 0);
                    }  // objTransaction
                }

            }
            catch (System.Exception exc)
            {
                // Intentional errors such as the station range check are shown as plain prompts,
                // others through the full exception report; both paths mark the result as failed.
                if (exc is IntentionalException)
                    Common.PostMessageOnlyInConsoleOrAutoCADPrompt(exc.Message, true);
                else
                    Common.GenerateExceptionMessage(exc, "Command \'SGVIEWSHAPES\' Crashed", null);

                objResult.PostStatusMessage(MessageType.Error, "Command \'SGVIEWSHAPES\' Crashed" + exc.Message, 0);
                objResult.ProcessSuccessful = false;

            }
            return objResult;

        }

        #endregion

        #region Supporting Methods

        /// <summary>
        /// Point on the alignment at a distance, converted from world coordinates into the given
        /// UCS.
        /// </summary>
        private static Point3d GetPointFromAlignmentAt(Alignment objAlignment, double dblVal, Matrix3d WorldToUcs)
        {
            return SheetGenerator.GetPointFromAlignmentAt(objAlignment, dblVal).TransformBy(WorldToUcs);
        }

        /// <summary>
        /// Splits start–end into consecutive sheet ranges, optionally keeping each sheet end away
        /// from the vertices of the alignment's polyline.
        /// </summary>
        private List<ClosedRange> GetDistanceRangesToProcess(
            Civil3DAlignment objCivil3DAlignment,
            Alignment objAlignment,
            double dblStartDistance,
            double dblEndDistance,
            double dblRoundStationToNearest,
            bool blnHandleVertices,
            double dblVertexBuffer,
            double dblSheetStartEndGap,
            double dblMapScale,
            Point2d offsetTest2,
            double dblPositioningOffset)
        {
            List<ClosedRange> lstClosedRange = new List<ClosedRange>();

            List<ClosedRange> lstVertexBufferRange = new List<ClosedRange>();
            

            if (blnHandleVertices)
            {
                Autodesk.AutoCAD.DatabaseServices.Polyline objPolyline;

                // The polyline from GetPolyline is only read for its vertices and then erased,
                // which is why it is opened for write.
                ObjectId objPlinId = objAlignment.GetPolyline();

                objPolyline = objPlinId.GetObject(OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                try
                {
                    
                    // First and last vertices are skipped, since they are the alignment ends; each
                    // interior vertex becomes a range of ± buffer around its distance. Example: a
                    // vertex at 1240 with buffer 10 gives 1230–1250.
                    for(int i=1;i < objPolyline.NumberOfVertices-1;i++)
                    {
                        Point3d p=objPolyline.GetPoint3dAt(i);
                        double test = SheetGenerator.GetDistAtPointWorldCoords(objAlignment, p, false);

                        lstVertexBufferRange.Add(new ClosedRange(test - dblVertexBuffer, test + dblVertexBuffer));

                    }


                    objPolyline.Erase();


                }
                finally
                {
                    // Disposes the opened object even if reading vertices throws.
                    if (objPolyline != null)
                        objPolyline.Dispose();
                }

            }

            double dblOutputEndDistance;

            // Each next range starts where the previous ended; a range is only kept if
            // FindEndMatch moved forward.
            for (double dblStartBuffer = dblStartDistance; dblStartBuffer < dblEndDistance; dblStartBuffer = dblOutputEndDistance)
            {
                Point3d testStart = SheetGenerator.GetPointFromAlignmentAt(objAlignment, dblStartBuffer);

                // Start point in the alignment's UCS, reused for every candidate end so all test
                // rectangles share the same origin.
                Point3d ObjStartPointForStation = testStart.TransformBy(objCivil3DAlignment.CoordinateSystem3d.WorldToUcs);

                dblOutputEndDistance = FindEndMatch(
                    objCivil3DAlignment,
                    objAlignment,
                    dblRoundStationToNearest,
                    dblSheetStartEndGap,
                    lstVertexBufferRange,
                    dblMapScale,
                    offsetTest2,
                    dblPositioningOffset,
                    dblStartBuffer,
                    ObjStartPointForStation);

                if (dblOutputEndDistance > dblStartBuffer)
                    lstClosedRange.Add(new ClosedRange(dblStartBuffer, dblOutputEndDistance));
            }

            return lstClosedRange;

        }

        /// <summary>
        /// Picks the end distance for a sheet starting at dblStartBuffer: tries candidate ends
        /// stepping back from start plus sheet length, records those whose rectangle contains the
        /// alignment, and prefers one clear of every vertex buffer.
        /// </summary>
        private double FindEndMatch(
            Civil3DAlignment objCivil3DAlignment,
            Alignment objAlignment,
            double dblRoundStationToNearest,
            double dblSheetStartEndGap,
            List<ClosedRange> lstVertexBufferRange,
            double dblMapScale,
            Point2d offsetTest2,
            double dblPositioningOffset,
            double dblStartBuffer,
            Point3d ObjStartPointForStation)
        {
            // Target end: start plus sheet length, rounded down to the station rounding step.
            double dblModifiedEndDistance = SheetGenerator.RoundStationNumberDownToNearest(
                    dblStartBuffer + dblSheetStartEndGap, dblRoundStationToNearest);

            // Candidates step back by 5% of the sheet length or by the rounding step, whichever is
            // larger; length 500 with rounding 0.01 gives 25.
            double dblSearchDistanceTick = Math.Max(0.05 * dblSheetStartEndGap, dblRoundStationToNearest);

            // Maps each fitting candidate to its distance from the nearest containing
            // vertex-buffer midpoint, or to twice the sheet length when no buffer contains it.
            Dictionary<double, double> VectorEndPoints = new Dictionary<double, double>();

            // Sampling step for the containment test, never more than 5: length 500 gives 5,
            // length 100 gives 2.
            double dblMaxOffset = Math.Min(5, dblSheetStartEndGap / 50);

            // Lower bound a quarter of the way from start to target: with start 1000, target 1500
            // and rounding 0.01 it is 1125, so candidates 1500, 1475, … 1150 are tried.
            double dblMinimumExpectedEndDistance = dblStartBuffer * 0.75 + dblModifiedEndDistance * 0.25;

            for (double dblDistance = dblModifiedEndDistance; dblDistance > dblMinimumExpectedEndDistance; dblDistance = SheetGenerator.RoundStationNumberDownToNearest(dblDistance - dblSearchDistanceTick, dblRoundStationToNearest))
            {

                // True only when every sampled alignment point between start and candidate lies
                // inside that candidate's sheet rectangle.
                if (DoesThisPlanExtendedOutsideAlignment(
                    objCivil3DAlignment,
                    objAlignment,
                    dblMapScale,
                    offsetTest2,
                    dblPositioningOffset,
                    dblStartBuffer,
                    ObjStartPointForStation,
                    dblDistance,
                    dblMaxOffset))
                {

                    bool blnIsVertexBetween = false;
                    // Starts above any distance a buffer can hold, so a candidate outside every
                    // buffer is later recognisable as larger than the sheet length.
                    double dblClosestVertex = dblSheetStartEndGap * 2;

                    foreach (ClosedRange closedRange in lstVertexBufferRange)
                    {
                        // Among the buffers that contain the candidate, keeps the distance to the
                        // nearest vertex.
                        if (closedRange.IsWithinRange(dblDistance) &&
                            Math.Abs(closedRange.GetMidpoint() - dblDistance) < dblClosestVertex)
                        {
                            blnIsVertexBetween = true;

                            dblClosestVertex = Math.Abs(closedRange.GetMidpoint() - dblDistance);

                        }

                    }


                    VectorEndPoints.Add(dblDistance, dblClosestVertex);

                    // The first fitting candidate clear of every vertex buffer ends the search;
                    // candidates inside buffers keep it going.
                    if (!blnIsVertexBetween)
                        break;

                }
            }

            double dblTestResultsOutputEndDistance = double.MinValue;

            // When no candidate fits, the unadjusted target end is returned even though its sheet
            // does not contain the alignment.
            double dblOutputEndDistance = dblModifiedEndDistance;

            // A candidate clear of vertices (value above the sheet length) wins at once; otherwise
            // the one farthest from its vertex is kept. Example with length 500: 1475→3 is taken
            // first, then 1450→1000 wins.
            foreach (double testV in VectorEndPoints.Keys)
            {

                if (VectorEndPoints[testV] > dblSheetStartEndGap)
                {
                    dblOutputEndDistance = testV;
                    break;
                }

                if (dblTestResultsOutputEndDistance < VectorEndPoints[testV])
                {
                    dblTestResultsOutputEndDistance = VectorEndPoints[testV];
                    dblOutputEndDistance = testV;
                }
            }

            return dblOutputEndDistance;
        }

        /// <summary>
        /// Builds the rectangle for start → candidate exactly as the layout does, then walks the
        /// alignment from the start in dblSearchStep steps; returns false as soon as one sample
        /// falls outside the rectangle.
        /// </summary>
        private bool DoesThisPlanExtendedOutsideAlignment(
            Civil3DAlignment objCivil3DAlignment,
            Alignment objAlignment,
            double dblMapScale, Point2d offsetTest2,
            double dblPositioningOffset,
            double dblStartDistance,
            Point3d objStartPointForStation,
            double stationDistance,
            double dblSearchStep)
        {

            Vector3d ObjMoveVector;
            Matrix3d objTransformationMatrix;

            Point3d testPointForStation = 
                SheetGenerator.GetPointFromAlignmentAt(objAlignment, stationDistance).TransformBy(objCivil3DAlignment.CoordinateSystem3d.WorldToUcs);

            double dblDistanceBetweenPoints = objStartPointForStation.DistanceTo(testPointForStation);

            double dblStationDistTestPointForStation = GetOffset(offsetTest2.X, dblPositioningOffset, dblDistanceBetweenPoints);

            GetMatrix(
                objStartPointForStation,
                testPointForStation,
                dblMapScale, dblStationDistTestPointForStation,
                out ObjMoveVector,
                out objTransformationMatrix);

            List<Point2d> PolyPointCol =
                SheetGenerator.GenerateFourPointBlockPolygon(
                objStartPointForStation.TransformBy(objTransformationMatrix), ObjMoveVector, offsetTest2);

            // Sampling stops at the alignment length, so a candidate past the end is judged only
            // on the part of the alignment that exists.
            for (double searchDistance = dblStartDistance; searchDistance < stationDistance && searchDistance < objAlignment.Length; searchDistance = searchDistance + dblSearchStep)
            {

                Point3d testVertPoint = SheetGenerator.GetPointFromAlignmentAt(objAlignment, searchDistance).TransformBy(objCivil3DAlignment.CoordinateSystem3d.WorldToUcs);

                if (!PolygonFunctions.IsPointInBoundary(PolyPointCol, AutoCADObjectExtensions.ToPoint2d(testVertPoint)))
                {
                    return false;

                }

            }

            return true;

        }

        /// <summary>
        /// Erases earlier plan polylines and their linked blocks and, when tick marks are enabled,
        /// earlier tick mark lines on this alignment whose station midpoints lie within the new
        /// span, then reports the counts.
        /// </summary>
        private void PlanExists(
            Database objDatabase,
            Transaction objTransaction,
            Civil3DAlignment objForShapefileAlignment,
            Alignment objCad2015Alignment,
            ProcessResult objResult,
            double dblStartDistance,
            double dblEndDistance)
        {
            // Existing plan blocks with the configured name and layer are needed to decide which
            // viewshape polylines belong to this alignment.
            List<SheetGeneratorBlockReference> lstExistingPlanPrintAreaBlockReferences =
                    SheetGenerator.GetSheetGeneratorBlockReferences(
                        objDatabase,
            SheetGeneratorEntityType.PlanPrintAreaBlock,
            ObjectHostStatus.Direct,
            objGeneralSettings.PlanPrintAreaBlockName,
            objGeneralSettings.PlanPrintAreaBlockLayer).ToList();


            // A polyline matches only if it is on the viewshape layer, on this alignment, and the
            // midpoint of its station range lies within start–end with 0.01 tolerance; a sheet
            // overlapping only partly stays when its midpoint is outside.
            List<SheetGeneratorPolyline> lstDupPolyLines = SheetGenerator.GetSheetGeneratorPolylines(objCurrentDocument.Database,
                                    SheetGeneratorEntityType.PlanViewshape,
                                    ObjectHostStatus.Direct).
                Where(vp => vp.IsInLayer(objGeneralSettings.PlanViewshapeLayer) &&
                            vp.IsOnAlignment(objCurrentDocument.Database, 
                            objForShapefileAlignment,
                            lstExistingPlanPrintAreaBlockReferences) &&
                            ClosedRange.IsWithinRange(dblStartDistance,
                            dblEndDistance,
                            vp.GetClosedRangeStationDistance().GetMidpoint(),
                            0.01)).ToList();

            foreach (SheetGeneratorPolyline vp in lstDupPolyLines)
            {
                // The polyline and the block reference linked to it are erased together.
                SheetGenerator.EraseDBObject(objDatabase.CurrentSpaceId, objTransaction, vp.ObjectId);
                SheetGenerator.EraseDBObject(objDatabase.CurrentSpaceId, objTransaction, vp.GetBlockReferenceObjectId());
            }

            List<SheetGeneratorLine> lstDupTickMarks = new List<SheetGeneratorLine>();

            // Tick marks are only erased when new ones will be created; otherwise the list stays
            // empty and the reported count is zero.
            if (objViewShapesSettings.CreateTickMarks)
            {
                lstDupTickMarks = SheetGenerator.GetSheetGeneratorLines(
                    objCurrentDocument.Database,
                    SheetGeneratorEntityType.PlanTickMark,
                    ObjectHostStatus.Direct).
                    Where(l => l.IsInLayer(objViewShapesSettings.TickMarkLayer) &&
                               l.IsOnAlignment(objCurrentDocument.Database, objForShapefileAlignment) &&
                               ClosedRange.IsWithinRange(dblStartDistance,
                    dblEndDistance,
                    l.GetStationDistanceMidpoint(),
                    0.01)).
                    ToList();

                foreach (SheetGeneratorLine ln in lstDupTickMarks)
                {
                    SheetGenerator.EraseDBObject(objDatabase.CurrentSpaceId, objTransaction, (SheetGeneratorBaseDBObject)ln);
                }
            }

            objResult.PostStatusMessage(MessageType.Information, "All plans, matchlines and their tickmarks (that match criteria) deleted if existing ", 1);
            objResult.PostStatusMessage(MessageType.Information, "Deleted plan polylines: " + lstDupPolyLines.Count.ToString(), 2);
            objResult.PostStatusMessage(MessageType.Information, "Deleted plan tickmarks: " + lstDupTickMarks.Count.ToString(), 2);
        }

        /// <summary>
        /// Draws one tick mark line at the point along the given unit direction, puts it on the
        /// tick mark layer and registers it as a plan tick mark linked to the alignment and the
        /// plan block.
        /// </summary>
        private void CreateTickMark(
            Transaction objTransaction,
            BlockTableRecord objCurrentBlockTableRecord,
            Point3d objPoint,
            double dblInsertPosition,
            Vector3d objDirectionUnitVector,
            ObjectId objAlignmentObjectId,
            ObjectId objPlanObjectId)
        {

            Point3d startpt;
            Point3d endpt;

            // Endpoints are computed by SheetGeneratorLine.GetPoints from the point, the scaled
            // block Y offset and the direction.
            SheetGeneratorLine.GetPoints(objPoint, dblInsertPosition, objDirectionUnitVector, out startpt, out endpt);



            using (Line objLine = new Line(startpt, endpt))
            {
                objLine.Layer = objViewShapesSettings.TickMarkLayer;

                objCurrentBlockTableRecord.AppendEntity(objLine);
                objTransaction.AddNewlyCreatedDBObject(objLine, true);

                SheetGenerator.AddEntryToEntityProperties(objTransaction,
                    SheetGeneratorEntityType.PlanTickMark,
                    objLine.ObjectId,
                    objAlignmentObjectId,
                    ObjectId.Null,
                    objPlanObjectId);
            }

        }

        /// <summary>
        /// Builds the sheet transform: scale about the start, rotate about the start so the block's
        /// X axis follows the chord, then shift along the chord by the offset; PreMultiplyBy makes
        /// each later step apply after the earlier ones.
        /// </summary>
        private void GetMatrix(
        Point3d objStart,
        Point3d objEnd,
        double dblScale,
        double dblOffSet,
        out Vector3d ObjMoveVector,
        out Matrix3d objTestMatrix)
        {

            Vector3d startToEnd = objStart.GetVectorTo(objEnd);
            ObjMoveVector = startToEnd.GetNormal();

            // Angle from the chord direction to the X axis about Z; rotating by its negative turns
            // X onto the chord. Example: a chord along +Y gives 3π/2, and rotating by −3π/2 maps
            // +X to +Y.
            double dblRotationAngle = ObjMoveVector.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis);

            objTestMatrix = Matrix3d.Scaling(dblScale, objStart);

            objTestMatrix = objTestMatrix.PreMultiplyBy(Matrix3d.Rotation(-dblRotationAngle, Vector3d.ZAxis, objStart));

            // A zero offset leaves the block at the start point.
            if (dblOffSet != 0)
            {
                objTestMatrix = objTestMatrix.PreMultiplyBy(Matrix3d.Displacement(ObjMoveVector.MultiplyBy(dblOffSet)));
            }

        }
 
        /// <summary>
        /// Offset along the chord for the block: centred mode uses half the difference between
        /// chord length and block width, otherwise the fixed setting.
        /// </summary>
        private double GetOffset(double dblBlockXOffset, double dblPositioningOffset, double dblDist)
        {
            double dblOutput = 0;

            if (objViewShapesSettings.PositioningCentered)
            {
                // Equals (chord − width) / 2; with width 600 and chord 500 the block moves back by
                // 50, half of the surplus width.
                dblOutput = (0 - (dblBlockXOffset - dblDist)) / 2;
            }
            else
            {
                dblOutput = dblPositioningOffset;
            }

            return dblOutput;
        }

        /// <summary>
        /// Cuts the sheet polygon with two tick-mark boundaries, walking vertices in order and
        /// emitting kept vertices, edge crossing points and, at most once, the crossing of the two
        /// boundaries.
        /// </summary>
        private static List<Point2d> GetClippedRangePolyPoints(
            List<Point2d> polyPointCol,
            TickMark tickMark1,
            TickMark tickMark2)
        {

            List<Point2d> colClippedPolyPointCol = new List<Point2d>();

            // The boundaries' own crossing is only usable if they are not parallel and it lies
            // inside the polygon; the flag is cleared after first use so that point is added at
            // most once.
            bool blnIsNotParallel = !tickMark1.DirectionVector.IsParallelTo(tickMark2.DirectionVector) &&
                PolygonFunctions.IsPointInBoundary(polyPointCol,
                tickMark1.GetIntersectionPoint(tickMark2));

            for (int i = 0; i < polyPointCol.Count; i++)
            {
                // Previous and next wrap around, so the closing edge between the last and first
                // vertices is handled too.
                Point2d previous = polyPointCol[i > 0 ? i - 1 : polyPointCol.Count - 1];
                Point2d current = polyPointCol[i];
                Point2d next = polyPointCol[i + 1 < polyPointCol.Count ? i + 1 : 0];

                List<Point2d> tempPoints = new List<Point2d>();

                // Vertices on the kept side of both boundaries are copied unchanged.
                if (tickMark1.IsToRightOfPoint(current) &&
                    tickMark2.IsToRightOfPoint(current))
                { 
                    tempPoints.Add(current);
                }
                else
                { 
                    if (tickMark1.IsToLeftOfPoint(current) &&
                        tickMark2.IsToLeftOfPoint(current))
                    {
                        if (blnIsNotParallel)
                        {
                            tempPoints.Add(tickMark1.GetIntersectionPoint(tickMark2));
                            blnIsNotParallel = false;
                        }

                    }

                    // For a vertex on the cut side of the first boundary, the edges entering and
                    // leaving it are intersected with that boundary; a crossing is kept only if it
                    // is on the kept side of the second boundary, and the entering one goes first
                    // to preserve polygon order.
                    if (tickMark1.IsToLeftOfPoint(current))
                    {
                        if (!tickMark1.IsToLeftOfPoint(previous))
                        {
                            Point2d testInsert =
                                tickMark1.GetIntersectionPoint(previous, current);

                            if (tickMark2.IsToRightOfPoint(testInsert))
                                tempPoints.Insert(0, testInsert);
                            else
                            {
                                // When the entering crossing lies beyond the second boundary, the
                                // boundaries' own crossing is used as the corner instead.
                                if (blnIsNotParallel)
                                {
                                    tempPoints.Add(tickMark1.GetIntersectionPoint(tickMark2));
                                    blnIsNotParallel = false;
                                }
                            }
                
                        }

                        if (!tickMark1.IsToLeftOfPoint(next))
                        {
                           
                            Point2d testInsert =
                                tickMark1.GetIntersectionPoint(current, next);

                            if (tickMark2.IsToRightOfPoint(testInsert))
                                tempPoints.Add(testInsert);

                        }
                    }

                    // Same treatment for the second boundary, testing its crossings against the
                    // first.
                    if (tickMark2.IsToLeftOfPoint(current))
                    {
                        if (!tickMark2.IsToLeftOfPoint(previous))
                        {
                            Point2d testInsert =
                                tickMark2.GetIntersectionPoint(previous, current);

                            if (tickMark1.IsToRightOfPoint(testInsert))
                                tempPoints.Insert(0, testInsert);
                            else
                            {
                                if (blnIsNotParallel)
                                {
                                    tempPoints.Add(tickMark1.GetIntersectionPoint(tickMark2));
                                    blnIsNotParallel = false;
                                }
                            }
                        }

                        if (!tickMark2.IsToLeftOfPoint(next))
                        {

                            Point2d testInsert =
                                tickMark2.GetIntersectionPoint(current, next);

                            if (tickMark1.IsToRightOfPoint(testInsert))
                                tempPoints.Add(testInsert);

                        }

                    }
                
                }

                // Points for this vertex are appended, so the result follows the input polygon's
                // order.
                colClippedPolyPointCol.AddRange(tempPoints);
            }
            return colClippedPolyPointCol;

        }

        #endregion
    }
}
