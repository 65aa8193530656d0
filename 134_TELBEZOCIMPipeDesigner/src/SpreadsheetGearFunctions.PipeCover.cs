/*
 * Writes one pipe's values into a worksheet row, then shifts the pipe's start and end elevations
 * so that it stays at least a required cover below a reference surface. WritePipeAttributes fills
 * a row from the pipe's own data: name, size, slope in percent, length, cover limits, and three
 * start and three end elevations (as given, plus inner diameter, plus wall thickness too).
 * WritePipeRow reads the surface ground at both ends and sets the start elevation. On the first
 * row the start comes from ground minus cover; on later rows it comes from the row's column 28. It
 * sets the end from the next row or from the end ground, and can rewrite the previous row.
 * SampleCoverDepths returns ground-minus-pipe depths at interior points. Any depth below cover
 * lowers this row and the previous one by the shortfall. MainForm.PipeSetting selects which
 * elevation columns are written and shifted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;

#pragma warning disable IDE1006 // Naming Styles

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class SpreadsheetGearFunctions
    {
        /// <summary>
        /// Returns at once, writing nothing, when the pipe has no reference surface. Ground heights
        /// come from FindElevationAtXY at the pipe's plan points. Cover is the depth from that
        /// ground to the pipe's top elevation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WritePipeRow(Autodesk.Civil.DatabaseServices.Pipe pipe, double cover, IRange cells, int row, Transaction transaction, List<Part> parts, bool adjustPrevious)
        {
            var pipeSurfId = pipe.RefSurfaceId;
            if (pipeSurfId == ObjectId.Null)
                return;
            var surf = transaction.GetObject(pipeSurfId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;
            double startGround = 0.0, endGround = 0.0;
            // When the pipe does not run forward in parts, its end point is treated as its start,
            // so the two ground values swap; the same flag later swaps the elevations and negates
            // the grade passed to sampling.
            var isForward = IsPipeChained(parts, pipe);
            if (isForward)
            {
                startGround = surf.FindElevationAtXY(pipe.StartPoint.X, pipe.StartPoint.Y);
                endGround = surf.FindElevationAtXY(pipe.EndPoint.X, pipe.EndPoint.Y);
            }
            else
            {
                endGround = surf.FindElevationAtXY(pipe.StartPoint.X, pipe.StartPoint.Y);
                startGround = surf.FindElevationAtXY(pipe.EndPoint.X, pipe.EndPoint.Y);
            }

            var topElevation = 0.0;
            // On the first row the top elevation is start ground minus cover; ground 100.0 with
            // cover 1.2 gives 98.8.
            if (row == 1)
            {
                topElevation = (startGround - cover);
                // The first locked column gets a formula only when the first part is a structure
                // of a type other than the cast value. The invert form uses LinkColumn and
                // DepthColumn2, the crown form also adds the inner diameter, and the top form adds
                // the wall thickness as well.
                if (parts.First() is Structure firstStructure && firstStructure.PartType != (PartType)101)
                {
                    if (MainForm.PipeSetting == PipeMethod.PipeInvert)
                    {
                        cells[row, FirstLockedColumn].Formula = ((StringResources.MenuStrings.GetString(3640) + cells[row, LinkColumn].Address) + StringResources.MenuStrings.GetString(3646)) + cells[row, DepthColumn2].Address;
                    }
                    else if (MainForm.PipeSetting == PipeMethod.PipeCrown)
                    {
                        cells[row, FirstLockedColumn].Formula = (StringResources.MenuStrings.GetString(3640) + cells[row, 27].Address) + StringResources.MenuStrings.GetString(3646) + cells[row, DepthColumn2].Address + StringResources.MenuStrings.GetString(3646) + pipe.InnerDiameterOrWidth.ToString();
                    }
                    else if (MainForm.PipeSetting == PipeMethod.PipeTop)
                    {
                        cells[row, FirstLockedColumn].Formula = (StringResources.MenuStrings.GetString(3640) + cells[row, 28].Address) + StringResources.MenuStrings.GetString(3646) + cells[row, DepthColumn2].Address + StringResources.MenuStrings.GetString(3646) + pipe.InnerDiameterOrWidth.ToString() + StringResources.MenuStrings.GetString(3646) + pipe.WallThickness;
                    }
                }
            }
            else
            {
                // The previous row's start and end depths are frozen as literal values and its
                // CoordinateColumn formula is rebuilt, then its end elevation moves by the smaller
                // of two gaps. With start ground 100, cover 1, this row's column 28 at 98.5 and
                // the previous column 31 at 98.7, the gaps are 0.5 and 0.3, so the previous end
                // rises 0.3.
                if (adjustPrevious)
                {
                    cells[row - 1, StartDepthColumn].Formula = cells[row - 1, StartDepthColumn].Value.ToString();
                    cells[row - 1, EndDepthColumn].Formula = cells[row - 1, EndDepthColumn].Value.ToString();
                    cells[row - 1, CoordinateColumn].Formula = (((StringResources.MenuStrings.GetString(3968) + cells[row - 1, BottomAlignmentColumn].Address) + StringResources.MenuStrings.GetString(3646)) + cells[row - 1, LinkColumn].Address) + StringResources.MenuStrings.GetString(3960) + cells[row - 1, ConnectionColumn].Address + StringResources.MenuStrings.GetString(3978);
                    var adjustment = Math.Min(startGround - cover - (double)cells[row, 28].Value, startGround - (double)cells[row - 1, 31].Value - cover);
                    if (MainForm.PipeSetting == PipeMethod.PipeCrown)
                        cells[row - 1, 30].Value = (double)cells[row - 1, 30].Value + adjustment;
                    else if (MainForm.PipeSetting == PipeMethod.PipeTop)
                        cells[row - 1, 31].Value = (double)cells[row - 1, 31].Value + adjustment;
                    else
                        cells[row - 1, BottomAlignmentColumn].Value = (double)cells[row - 1, BottomAlignmentColumn].Value + adjustment;
                }
                // Later rows take their top from column 28 as it stands, which WritePipeAttributes
                // fills with start elevation plus inner diameter plus wall thickness.
                topElevation = (double)cells[row, 28].Value;
            }

            // This formula replaces the fixed slope percent written by WritePipeAttributes, so
            // CoordinateColumn is computed from the row's end elevation, start elevation and
            // length cells.
            cells[row, CoordinateColumn].Formula = (((StringResources.MenuStrings.GetString(3968) + cells[row, BottomAlignmentColumn].Address) + StringResources.MenuStrings.GetString(3646)) + cells[row, LinkColumn].Address) + StringResources.MenuStrings.GetString(3960) + cells[row, ConnectionColumn].Address + StringResources.MenuStrings.GetString(3978);

            // Both depth cells are unlocked and their comments cleared before they are
            // overwritten.
            var startCell = cells[row, StartDepthColumn];
            startCell.Locked = false;
            startCell.ClearComments();
            var endCell = cells[row, EndDepthColumn];
            endCell.Locked = false;
            endCell.ClearComments();
            // The start goes both to StartDepthColumn and to the setting's column. Crown writes
            // the top minus wall thickness into column 27, and top writes the top itself into
            // column 28. Invert writes the top minus diameter and wall into LinkColumn, so top
            // 98.8, diameter 0.3 and wall 0.05 give 98.45.
            if (MainForm.PipeSetting == PipeMethod.PipeCrown)
            {
                cells[row, StartDepthColumn].Value = cells[row, 27].Value = (topElevation - pipe.WallThickness);
            }
            else if (MainForm.PipeSetting == PipeMethod.PipeTop)
            {
                cells[row, StartDepthColumn].Value = cells[row, 28].Value = topElevation;
            }
            else
            {
                cells[row, StartDepthColumn].Value = cells[row, LinkColumn].Value = (topElevation - pipe.InnerDiameterOrWidth - pipe.WallThickness);
            }

            // The pipe's position in parts is used to reach the next pipe at index + 2.
            var index = parts.FindIndex(part => part == pipe);
            // A value in column 25 of the next row means a following pipe is present. The end then
            // moves by the smaller of two gaps: this end's ground minus cover minus column 31, and
            // the next start's ground minus cover minus the next column 28. Gaps of 0.4 and 0.3
            // raise the end by 0.3.
            if (cells[row + 1, 25].Value != null)
            {
                var nextPipe = parts[index + 2] as Autodesk.Civil.DatabaseServices.Pipe;
                var nextGround = 0.0;
                // The next pipe's ground is read at whichever of its points acts as its start
                // under the chaining test.
                if (IsPipeChained(parts, nextPipe))
                {
                    nextGround = surf.FindElevationAtXY(nextPipe.StartPoint.X, nextPipe.StartPoint.Y);
                }
                else
                {
                    nextGround = surf.FindElevationAtXY(nextPipe.EndPoint.X, nextPipe.EndPoint.Y);
                }

                double delta = Math.Min((endGround - cover - (double)cells[row, 31].Value), (nextGround - cover - (double)cells[row + 1, 28].Value));
                if (MainForm.PipeSetting == PipeMethod.PipeCrown)
                    cells[row, 30].Value = (double)cells[row, 30].Value + delta;
                else if (MainForm.PipeSetting == PipeMethod.PipeTop)
                    cells[row, 31].Value = (double)cells[row, 31].Value + delta;
                else
                    cells[row, BottomAlignmentColumn].Value = (double)cells[row, BottomAlignmentColumn].Value + delta;
            }
            else
            {
                // With no following pipe, the end is set straight from end ground minus cover.
                // Crown takes off the wall thickness, and invert also takes off the inner
                // diameter.
                if (MainForm.PipeSetting == PipeMethod.PipeCrown)
                    cells[row, 30].Value = (endGround - cover - pipe.WallThickness);
                else if (MainForm.PipeSetting == PipeMethod.PipeTop)
                    cells[row, 31].Value = (endGround - cover);
                else
                    cells[row, BottomAlignmentColumn].Value = (endGround - cover - pipe.InnerDiameterOrWidth - pipe.WallThickness);
            }

            // Depths from both enabled settings are pooled. PipeCenter asks for two segments,
            // which gives one sample at half the parameter range.
            var covers = new List<double>();
            if (UserSettings.GetInstance().CoverSettings.PipeCenter)
            {
                // The start and end tops from columns 28 and 31 are passed, swapped for a backward
                // pipe, with CoordinateColumn's grade negated in that case.
                var samples = isForward ? SampleCoverDepths(pipe, (double)cells[row, 28].Value, (double)cells[row, 31].Value, 2, surf, (double)cells[row, CoordinateColumn].Value) : SampleCoverDepths(pipe, (double)cells[row, 31].Value, (double)cells[row, 28].Value, 2, surf, (double)cells[row, CoordinateColumn].Value * -1.0);
                if (samples != null && samples.Count > 0)
                    covers.AddRange(samples);
            }
            if (UserSettings.GetInstance().CoverSettings.PipeInterval)
            {
                var segments = 0;
                if (UserSettings.GetInstance().CoverSettings.PipeInterval)
                {
                    // The segment count is the 2D centre-to-centre length divided by the interval,
                    // truncated. Length 25 with interval 10 gives 2 segments, so one midpoint
                    // sample.
                    segments = (int)(pipe.Length2DCenterToCenter / UserSettings.GetInstance().CoverSettings.Interval);
                }

                var samples = isForward ? SampleCoverDepths(pipe, (double)cells[row, 28].Value, (double)cells[row, 31].Value, segments, surf, (double)cells[row, CoordinateColumn].Value) : SampleCoverDepths(pipe, (double)cells[row, 31].Value, (double)cells[row, 28].Value, segments, surf, (double)cells[row, CoordinateColumn].Value * -1.0);
                if (samples != null && samples.Count > 0)
                    covers.AddRange(samples);
            }

            // Null or empty sample lists add nothing, so with no depths the elevations are left as
            // they are.
            if (covers.Count > 0)
            {
                var minimumCover = covers.Min();
                // A shortfall lowers both the start and end elevation columns for the setting.
                // Cover 1.2 with a smallest depth of 0.9 lowers both by 0.3.
                if (minimumCover < cover)
                {
                    if (MainForm.PipeSetting == PipeMethod.PipeCrown)
                    {
                        cells[row, 27].Value = (double)cells[row, 27].Value - Math.Abs(cover - minimumCover);
                        cells[row, 30].Value = (double)cells[row, 30].Value - Math.Abs(cover - minimumCover);
                    }
                    else if (MainForm.PipeSetting == PipeMethod.PipeTop)
                    {
                        cells[row, 28].Value = (double)cells[row, 28].Value - Math.Abs(cover - minimumCover);
                        cells[row, 31].Value = (double)cells[row, 31].Value - Math.Abs(cover - minimumCover);
                    }
                    else
                    {
                        cells[row, LinkColumn].Value = (double)cells[row, LinkColumn].Value - Math.Abs(cover - minimumCover);
                        cells[row, BottomAlignmentColumn].Value = (double)cells[row, BottomAlignmentColumn].Value - Math.Abs(cover - minimumCover);
                    }
                    // For rows after the first, the previous row is unlocked, its depths are
                    // frozen and its coordinate formula is rebuilt. Its end elevation then drops
                    // by the same amount as this row's start.
                    if (row > 1)
                    {
                        var previousStart = cells[row - 1, StartDepthColumn];
                        previousStart.Locked = false;
                        previousStart.ClearComments();
                        var previousEnd = cells[row - 1, EndDepthColumn];
                        previousEnd.Locked = false;
                        previousEnd.ClearComments();
                        cells[row - 1, StartDepthColumn].Formula = cells[row - 1, StartDepthColumn].Value.ToString();
                        cells[row - 1, EndDepthColumn].Formula = cells[row - 1, EndDepthColumn].Value.ToString();
                        cells[row - 1, CoordinateColumn].Formula = (((StringResources.MenuStrings.GetString(3968) + cells[row - 1, BottomAlignmentColumn].Address) + StringResources.MenuStrings.GetString(3646)) + cells[row - 1, LinkColumn].Address) + StringResources.MenuStrings.GetString(3960) + cells[row - 1, ConnectionColumn].Address + StringResources.MenuStrings.GetString(3978);
                        if (MainForm.PipeSetting == PipeMethod.PipeCrown)
                            cells[row - 1, 30].Value = (double)cells[row - 1, 30].Value - Math.Abs(cover - minimumCover);
                        else if (MainForm.PipeSetting == PipeMethod.PipeTop)
                            cells[row - 1, 31].Value = (double)cells[row - 1, 31].Value - Math.Abs(cover - minimumCover);
                        else
                            cells[row - 1, BottomAlignmentColumn].Value = (double)cells[row - 1, BottomAlignmentColumn].Value - Math.Abs(cover - minimumCover);
                    }
                }
            }
            covers.Clear();
        }

        /// <summary>
        /// Returns depths at segments minus one evenly spaced interior points, so the two ends are
        /// never sampled and fewer than 2 segments give an empty list. Any exception returns null,
        /// which the caller checks before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<double> SampleCoverDepths(Autodesk.Civil.DatabaseServices.Pipe pipe, double startElevation, double endElevation, int segments, Autodesk.Civil.DatabaseServices.Surface surface, double grade)
        {
            try
            {
                var polyline = new Polyline3d();
                var step = 0.0;
                var startParam = 0.0;
                // For the sub-entity type compared here, a straight 3D polyline is built from the
                // plan endpoints at the given elevations, so each sample's pipe elevation is the
                // polyline's interpolated Z.
                if ((int)pipe.SubEntityType == 257)
                {
                    var points = new Point3dCollection();
                    var startPoint = new Point3d(pipe.StartPoint.X, pipe.StartPoint.Y, startElevation);
                    var endPoint = new Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, endElevation);
                    points.Add(startPoint);
                    points.Add(endPoint);
                    polyline = new Polyline3d(Poly3dType.SimplePoly, points, false);
                    step = polyline.EndParam / segments;
                }
                else
                {
                    // Other pipes are sampled along their 2D curve between the parameters of its
                    // start and end points.
                    startParam = pipe.Curve2d.GetParameterOf(pipe.Curve2d.StartPoint);
                    step = (pipe.Curve2d.GetParameterOf(pipe.Curve2d.EndPoint) - startParam) / segments;
                }

                var depths = new List<double>();
                for (var index = 1; index < segments; index++)
                {
                    if ((int)pipe.SubEntityType == 257)
                    {
                        Point3d point = polyline.GetPointAtParameter(index * step);
                        var depth = surface.FindElevationAtXY(point.X, point.Y) - point.Z;
                        depths.Add(depth);
                    }
                    else
                    {
                        // The pipe elevation at a curved sample is startElevation plus grade
                        // percent times the curve length from the start; grade -2 over 15 gives a
                        // rise of -0.3.
                        var point = pipe.Curve2d.EvaluatePoint(startParam + index * step);
                        var ground = surface.FindElevationAtXY(point.X, point.Y);
                        var distance = pipe.Curve2d.GetLength(pipe.Curve2d.GetParameterOf(pipe.Curve2d.StartPoint), pipe.Curve2d.GetParameterOf(point));
                        var rise = grade / 100.0 * distance;
                        var pipeElevation = startElevation + rise;
                        var depth = ground - pipeElevation;
                        depths.Add(depth);
                    }
                }

                return depths;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Values are rounded by RoundHalfAway to 8 places and written as formula text. Start
        /// elevations go into LinkColumn, 27 and 28 as given, plus inner diameter, and plus wall
        /// thickness too; end elevations go into BottomAlignmentColumn, 30 and 31 the same way.
        /// Each depth column copies the one chosen by method, and an unmatched method leaves the
        /// depth columns untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WritePipeAttributes(IWorksheet sheet, PipeMethod method, Autodesk.Civil.DatabaseServices.Pipe pipe, int row, double startElevation, double endElevation)
        {
            var cells = sheet.Cells;

            cells[row, LabelStartColumn].Formula = pipe.Name;
            cells[row, LabelEndColumn].Formula = pipe.Description;

            // If PartSizeName throws, ElevationColumn keeps its old content and the rest of the
            // row is still written.
            try
            {
                cells[row, ElevationColumn].Formula = pipe.PartSizeName;
            }
            catch
            {
            }

            cells[row, LinkColumn].Formula = RoundHalfAway(startElevation, 8).ToString();
            cells[row, 27].Formula = RoundHalfAway(startElevation + pipe.InnerDiameterOrWidth, 8).ToString();
            cells[row, 28].Formula = RoundHalfAway(startElevation + pipe.InnerDiameterOrWidth + pipe.WallThickness, 8).ToString();
            if (method == PipeMethod.PipeInvert)
                cells[row, StartDepthColumn].Formula = cells[row, LinkColumn].Formula;
            else if (method == PipeMethod.PipeCrown)
                cells[row, StartDepthColumn].Formula = cells[row, 27].Formula;
            else if (method == PipeMethod.PipeTop)
                cells[row, StartDepthColumn].Formula = cells[row, 28].Formula;

            // The slope's sign comes from comparing the two elevations, not from the pipe; slope
            // 0.015 with the start above the end gives -1.5.
            var slope = Math.Abs(pipe.Slope);
            if (startElevation > endElevation)
                cells[row, CoordinateColumn].Formula = RoundHalfAway(slope * -100.0, 8).ToString();
            else
                cells[row, CoordinateColumn].Formula = RoundHalfAway(slope * 100.0, 8).ToString();

            cells[row, BottomAlignmentColumn].Formula = RoundHalfAway(endElevation, 8).ToString();
            cells[row, 30].Formula = RoundHalfAway(endElevation + pipe.InnerDiameterOrWidth, 8).ToString();
            cells[row, 31].Formula = RoundHalfAway(endElevation + pipe.InnerDiameterOrWidth + pipe.WallThickness, 8).ToString();
            if (method == PipeMethod.PipeInvert)
                cells[row, EndDepthColumn].Formula = cells[row, BottomAlignmentColumn].Formula;
            else if (method == PipeMethod.PipeCrown)
                cells[row, EndDepthColumn].Formula = cells[row, 30].Formula;
            else if (method == PipeMethod.PipeTop)
                cells[row, EndDepthColumn].Formula = cells[row, 31].Formula;
            cells[row, ConnectionColumn].Formula = RoundHalfAway(pipe.Length2DCenterToCenter, 8).ToString();
            cells[row, CapacityColumn].Formula = RoundHalfAway(pipe.InnerDiameterOrWidth * FlowColumn, 8).ToString();
            cells[row, StatusColumn].Formula = RoundHalfAway(pipe.MinimumCover, 8).ToString();
            cells[row, RemarksColumn].Formula = RoundHalfAway(pipe.MaximumCover, 8).ToString();
            // PipeRangeEndColumn is appended to, not replaced: its existing text gets a resource
            // separator and the rule set style name.
            cells[row, PipeRangeEndColumn].Formula = cells[row, PipeRangeEndColumn].Formula + StringResources.MenuStrings.GetString(4788) + pipe.RuleSetStyleName;
        }
    }
}
