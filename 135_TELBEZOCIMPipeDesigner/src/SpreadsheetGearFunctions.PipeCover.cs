/*
 * Fits the pipe rows of a SpreadsheetGear sheet to a Civil 3D reference surface so that each pipe
 * keeps at least a minimum cover. FillPipeRow fills a row with the pipe's start and end invert,
 * the invert plus the inner diameter, that plus the wall thickness, the slope in percent, and
 * other pipe data. AdjustPipeForCover reads the surface at both ends of the pipe and sets the
 * row's start and end elevations one cover depth below it, in whichever columns
 * MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO selects. It can also shift the previous row's end
 * to match. It then samples cover along the pipe through GetCoverDepthsAlongPipe and lowers the
 * row when any sample falls under the minimum. The methods share fixed column indexes: 27 and 28
 * for the start, 30 and 31 for the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.Products.Data;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class SpreadsheetGearFunctions
    {
        /// <summary>
        /// Recomputes the start and end elevations of the pipe at `row` from the surface and
        /// minCover. It assumes the column layout that FillPipeRow writes and that `parts` contains
        /// `currentPipe`. With adjustPrevious set, it also moves the previous row's end elevation
        /// toward the new start.
        /// </summary>
        private static void AdjustPipeForCover(Pipe currentPipe, double minCover, IRange cells, int row, Transaction transaction, List<Part> parts, bool adjustPrevious)
        {
            var pipe = currentPipe;

            var ID = pipe.RefSurfaceId;
            // With no reference surface there is nothing to measure cover against, so the row is
            // left as it is.
            if (ID == ObjectId.Null)
            {
                return;
            }

            Autodesk.Civil.DatabaseServices.Surface TIN = transaction.GetObject(ID, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;

            double num1, num2;
            num1 = 0;
            num2 = 0;
            // num1 is the surface under the end that the row's start columns describe, and num2 is
            // the surface under the end described by its end columns. When
            // EDNJFJPOJKPJIEBMOGFMAJLJAEOHHEJKBIGM returns false, the pipe's EndPoint counts as
            // the row start, so the two readings swap.
            bool flag2 = EDNJFJPOJKPJIEBMOGFMAJLJAEOHHEJKBIGM(parts, pipe);
            if (flag2)
            {
                num1 = TIN.FindElevationAtXY(((Part)pipe).StartPoint.X, ((Part)pipe).StartPoint.Y);
                num2 = TIN.FindElevationAtXY(((Part)pipe).EndPoint.X, ((Part)pipe).EndPoint.Y);
            }
            else
            {
                num2 = TIN.FindElevationAtXY(((Part)pipe).StartPoint.X, ((Part)pipe).StartPoint.Y);
                num1 = TIN.FindElevationAtXY(((Part)pipe).EndPoint.X, ((Part)pipe).EndPoint.Y);
            }
            var num = 0.0;
            // The first row takes its start top from the surface. For example, surface 100 with
            // minCover 1.5 gives num = 98.5.
            if (row == 1)
            {
                num = num1 - minCover;
                // Only in row 1, and only when the first part is a Structure whose PartType is not
                // 101, the cell in column PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB gets a "j=" formula
                // text built from cell addresses. For PipeCrown and PipeTop that text also
                // includes the inner diameter, and for PipeTop the wall thickness as well.
                if (parts.First() is Structure && (int)parts.First().PartType != 101)
                {
                    if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeFlowLine)
                    {
                        cells[row, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Formula = "j=" + cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + "/" + cells[row, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Address;
                    }
                    else if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeCrown)
                    {
                        cells[row, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Formula = "j=" + cells[row, 27].Address + "/" + cells[row, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Address + "/" + pipe.InnerDiameterOrWidth;
                    }
                    else if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeTop)
                    {
                        cells[row, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Formula = "j=" + cells[row, 28].Address + "/" + cells[row, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Address + "/" + pipe.InnerDiameterOrWidth + "/" + ((Part)pipe).WallThickness;
                    }
                }
            }
            else
            {
                // Setting a cell's Formula to its own Value text replaces the previous row's live
                // start and end cells with constants at their current numbers. Those numbers then
                // stay fixed while that row's end is shifted below.
                if (adjustPrevious)
                {
                    cells[row - 1, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Formula = cells[row - 1, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value.ToString();
                    cells[row - 1, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Formula = cells[row - 1, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Value.ToString();
                    cells[row - 1, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Formula = "s=(" + cells[row - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address + "+" + cells[row - 1, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + "-" + cells[row - 1, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].Address + ")/";

                    // This is the smaller of two gaps: the new target top minus this row's start
                    // top (column 28), and the target top minus the previous row's end top (column
                    // 31). For example, num1 100, minCover 1.5, column 28 at 98.0 and previous
                    // column 31 at 98.2 give min(0.5, 0.3) = 0.3, which is added to the previous
                    // row's end column for the active method.
                    var mmnjsi = Math.Min(num1 - minCover - (double)cells[row, 28].Value, num1 - (double)cells[row - 1, 31].Value - minCover);
                    if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeCrown)
                    {
                        cells[row - 1, 30].Value = (double)cells[row - 1, 30].Value + mmnjsi;
                    }
                    else if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeTop)
                    {
                        cells[row - 1, 31].Value = (double)cells[row - 1, 31].Value + mmnjsi;
                    }
                    else
                    {
                        cells[row - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Value = (double)cells[row - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Value + mmnjsi;

                    }


                }
                // Later rows keep the start top already in column 28, which is the start invert
                // plus the inner diameter plus the wall thickness.
                num = (double)cells[row, 28].Value;
            }

            cells[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Formula = "s=(" + cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address + "+" + cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + "-" + cells[row, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].Address + ")/";

            // The start and end method cells are unlocked and their cell comments cleared before
            // the values below overwrite them.
            var ddddRange = cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK];
            ddddRange.Locked = false;
            ddddRange.ClearComments();

            var ddddRange2 = cells[row, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM];
            ddddRange2.Locked = false;
            ddddRange2.ClearComments();

            // num is a pipe-top elevation, so it is converted to the active method's reference.
            // With num 98.5, wall 0.1 and inner 0.6, PipeCrown stores 98.4, PipeTop stores 98.5,
            // and the flow-line branch stores 97.8. The chained assignment writes the same number
            // to both cells.
            if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeCrown)
            {
                cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value = cells[row, 27].Value = num - ((Part)pipe).WallThickness;


            }
            else if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeTop)
            {
                cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value = cells[row, 28].Value = num;
            }
            else
            {
                cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value = cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Value = num - pipe.InnerDiameterOrWidth - ((Part)pipe).WallThickness;
            }

            // pojjo is the pipe's position in `parts`, and the pipe for the next row is read two
            // entries further on.
            var pojjo = parts.FindIndex(tiytu => tiytu == pipe);
            // A value in column 25 of the next row means another pipe row follows. In that case
            // this row's end is moved by the smaller gap to both this pipe's end surface and the
            // next pipe's start surface, instead of being set outright.
            if (cells[row + 1, 25].Value != null)
            {
                var pip = parts[pojjo + 2] as Pipe;
                double num9 = 0;
                if (EDNJFJPOJKPJIEBMOGFMAJLJAEOHHEJKBIGM(parts, pip))
                {
                    num9 = TIN.FindElevationAtXY(pip.StartPoint.X, pip.StartPoint.Y);
                }
                else
                {
                    num9 = TIN.FindElevationAtXY(pip.EndPoint.X, pip.EndPoint.Y);
                }
                // For example, num2 99, minCover 1.5 and column 31 at 97.2 give 0.3, while num9
                // 99.4 with the next row's column 28 at 97.7 gives 0.2. The end column then grows
                // by 0.2. A negative result lowers it.
                var mmkjdfunikei = Math.Min(num2 - minCover - (double)cells[row, 31].Value, num9 - minCover - (double)cells[row + 1, 28].Value);
                if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeCrown)
                {
                    // These writes store doubles, like the other branches, so later (double)
                    // casts on these cells read the value directly.
                    cells[row, 30].Value = (double)cells[row, 30].Value + mmkjdfunikei;


                }
                else if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeTop)
                {
                    cells[row, 31].Value = (double)cells[row, 31].Value + mmkjdfunikei;
                }
                else
                {
                    cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Value = (double)cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Value + mmkjdfunikei;
                }
            }

            else
            {
                // With no following row, the end is placed exactly minCover below the surface at
                // num2. For example, num2 99, minCover 1.5, wall 0.1 and inner 0.6 give crown
                // 97.4, top 97.5 and invert 96.8.
                if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeCrown)
                {
                    cells[row, 30].Value = num2 - minCover - ((Part)pipe).WallThickness;
                }
                else if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeTop)
                {
                    cells[row, 31].Value = num2 - minCover;
                }
                else
                {
                    cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Value = num2 - minCover - pipe.InnerDiameterOrWidth - ((Part)pipe).WallThickness;
                }
            }
            bool NaN_valume = false;
            List<double> num7 = new List<double>();
            // Passing two segments makes GetCoverDepthsAlongPipe return a single sample at the
            // pipe's midpoint.
            if (UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.PipeCenter)
            {
                // Elevations are read from the top columns 28 and 31, so cover is measured to the
                // outside top of the pipe. When flag2 is false, the two columns swap and the slope
                // sign flips, so the sampling runs from the pipe's own StartPoint.
                var list3 = flag2 ? GetCoverDepthsAlongPipe(pipe, (double)cells[row, 28].Value, (double)cells[row, 31].Value, 2, TIN, (double)cells[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Value, out NaN_valume) : GetCoverDepthsAlongPipe(pipe, (double)cells[row, 31].Value, (double)cells[row, 28].Value, 2, TIN, (double)cells[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Value * -1, out NaN_valume);
                if (list3 != null && list3.Count > 0)
                {
                    num7.AddRange(list3);
                }
            }
            if (UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.PipeInterval)
            {
                var count = 0;
                if (UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.PipeInterval)
                {
                    // The sample count is the 2D center-to-center length divided by the interval,
                    // truncated. For example, 25 / 10 gives 2, which yields one interior sample.
                    count = (int)(pipe.Length2DCenterToCenter / UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.Interval);
                }

                var list3 = flag2 ? GetCoverDepthsAlongPipe(pipe, (double)cells[row, 28].Value, (double)cells[row, 31].Value, count, TIN, (double)cells[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Value, out NaN_valume) : GetCoverDepthsAlongPipe(pipe, (double)cells[row, 31].Value, (double)cells[row, 28].Value, count, TIN, (double)cells[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Value * -1, out NaN_valume);
                if (list3 != null && list3.Count > 0)
                {
                    num7.AddRange(list3);
                }
            }
            // The shallowest sample decides. For example, samples 1.8, 1.2 and 1.6 against
            // minCover 1.5 give a deficit of 0.3, and both ends of this row drop by 0.3 in the
            // columns of the active method. Math.Abs is only reached when num11 is below minCover,
            // so the amount subtracted is positive.
            if (num7.Count > 0)
            {
                var num11 = num7.Min();
                if (num11 < minCover)
                {
                    if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeCrown)
                    {
                        cells[row, 27].Value = (double)cells[row, 27].Value - Math.Abs(minCover - num11);
                        cells[row, 30].Value = (double)cells[row, 30].Value - Math.Abs(minCover - num11);
                    }
                    else if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeTop)
                    {
                        cells[row, 28].Value = (double)cells[row, 28].Value - Math.Abs(minCover - num11);
                        cells[row, 31].Value = (double)cells[row, 31].Value - Math.Abs(minCover - num11);
                    }
                    else
                    {
                        cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Value = (double)cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Value - Math.Abs(minCover - num11);
                        cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Value = (double)cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Value - Math.Abs(minCover - num11);

                    }
                    // The previous row shares this row's start node, so its end is frozen to
                    // constants, unlocked, and lowered by the same deficit. Row 1 has no previous
                    // row to change.
                    if (row > 1)
                    {
                        var does = cells[row - 1, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK];
                        does.Locked = false;
                        does.ClearComments();

                        var does2 = cells[row - 1, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM];
                        does2.Locked = false;
                        does2.ClearComments();

                        cells[row - 1, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Formula = cells[row - 1, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value.ToString();
                        cells[row - 1, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Formula = cells[row - 1, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Value.ToString();
                        cells[row - 1, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Formula = "s=(" + cells[row - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address + "+" + cells[row - 1, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + "-" + cells[row - 1, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].Address + ")/";
                        if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeCrown)
                        {
                            cells[row - 1, 30].Value = (double)cells[row - 1, 30].Value - Math.Abs(minCover - num11);


                        }
                        else if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeTop)
                        {
                            cells[row - 1, 31].Value = (double)cells[row - 1, 31].Value - Math.Abs(minCover - num11);
                        }
                        else
                        {
                            cells[row - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Value = (double)cells[row - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Value - Math.Abs(minCover - num11);
                        }
                    }
                }
            }
            num7.Clear();
        }

        /// <summary>
        /// Returns the surface elevation minus the pipe elevation at segments - 1 evenly spaced
        /// interior points, with startElevation at the pipe's StartPoint. A null result means
        /// sampling failed. NaN999 is set only when the failure is a PointNotOnEntityException.
        /// </summary>
        private static List<double> GetCoverDepthsAlongPipe(Pipe pipe, double startElevation, double endElevation, int segments, Autodesk.Civil.DatabaseServices.Surface surface, double slope, out bool NaN999)
        {
            NaN999 = false;
            try
            {
                Polyline3d polyline3d = new Polyline3d();
                var num = 0.0;
                var startParam = 0.0;
                // For sub-entity type 257, a two-vertex 3D polyline is built from startElevation
                // to endElevation. Its Z values then give the pipe elevation at each sample
                // directly.
                if ((int)pipe.SubEntityType == 257)
                {
                    var point3dCollection = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                    var point3d = new Autodesk.AutoCAD.Geometry.Point3d(pipe.StartPoint.X, pipe.StartPoint.Y, startElevation);
                    var point3d2 = new Autodesk.AutoCAD.Geometry.Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, endElevation);
                    point3dCollection.Add(point3d);
                    point3dCollection.Add(point3d2);
                    polyline3d = new Polyline3d(Poly3dType.SimplePoly, point3dCollection, false);
                    num = polyline3d.EndParam / segments;
                }
                else
                {
                    // For other pipes, the parameter span of Curve2d is split into equal steps,
                    // and the elevation comes from the slope instead of from Z.
                    startParam = pipe.Curve2d.GetParameterOf(pipe.Curve2d.StartPoint);

                    num = (pipe.Curve2d.GetParameterOf(pipe.Curve2d.EndPoint) - startParam) / segments;
                }

                var list = new List<double>();
                // The loop starts at 1 and stops before `segments`, so the pipe ends are never
                // sampled. With 0 or 1 segments the list stays empty; dividing a double by zero
                // does not throw here.
                for (var j = 1; j < segments; j++)
                {
                    if ((int)pipe.SubEntityType == 257)
                    {
                        var pointAtParameter = polyline3d.GetPointAtParameter(j * num);
                        // The result is negative when the pipe point lies above the surface.
                        var num2 = surface.FindElevationAtXY(pointAtParameter.X, pointAtParameter.Y) - pointAtParameter.Z;
                        list.Add(num2);
                    }
                    else
                    {
                        var point2dAtParamt = pipe.Curve2d.EvaluatePoint(startParam + j * num);
                        var num3 = surface.FindElevationAtXY(point2dAtParamt.X, point2dAtParamt.Y);
                        var length2 = pipe.Curve2d.GetLength(pipe.Curve2d.GetParameterOf(pipe.Curve2d.StartPoint), pipe.Curve2d.GetParameterOf(point2dAtParamt));
                        // slope is in percent. For example, slope -2 over a curve length of 10
                        // gives a pipe elevation 0.2 below startElevation.
                        var num4 = slope / 100 * length2;
                        var num5 = startElevation + num4;
                        var num6 = num3 - num5;
                        list.Add(num6);
                    }
                }
                return list;
            }
            catch (Autodesk.Civil.PointNotOnEntityException)
            {
                NaN999 = true;

            }
            catch
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Writes one pipe's data into `row` with its start and end inverts as given. Columns 27
        /// and 30 receive the invert plus the inner diameter, and columns 28 and 31 add the wall
        /// thickness on top of that. Every number is passed through
        /// HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN with 8 and written as text.
        /// </summary>
        private static void FillPipeRow(IWorksheet worksheet, PipeMethod method, Pipe pipe, int row, double startInvert, double endInvert)
        {
            IRange range = worksheet.Cells;
            range[row, HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB].Formula = ((Autodesk.Civil.DatabaseServices.Entity)pipe).Name;
            range[row, DAPAFAOJAKKIIDJELBIBBFOFDMGGEAPKJGOP].Formula = ((Autodesk.Civil.DatabaseServices.Entity)pipe).Description;
            // If reading PartSizeName throws, the error is swallowed and that cell keeps whatever
            // it held.
            try
            {
                range[row, BHNHNOEKNLAHNIOHAKHOPCMFEHKPDBLNLMEO].Formula = ((Part)pipe).PartSizeName;
            }
            catch
            {
            }
            range[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(startInvert, 8).ToString();
            range[row, 27].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(startInvert + pipe.InnerDiameterOrWidth, 8).ToString();
            range[row, 28].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(startInvert + pipe.InnerDiameterOrWidth + ((Part)pipe).WallThickness, 8).ToString();
            // The method cell copies the formula text of the start column matching the method. If
            // the method is none of the three, the cell is left untouched.
            if (method == PipeMethod.PipeFlowLine)
            {
                range[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Formula = range[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula;
            }
            else if (method == PipeMethod.PipeCrown)
            {
                range[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Formula = range[row, 27].Formula;
            }
            else if (method == PipeMethod.PipeTop)
            {
                range[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Formula = range[row, 28].Formula;
            }
            // The slope is stored as a signed percentage, negative when the start invert is
            // higher. For example, |Slope| 0.02 with start 100 and end 99.8 gives -2.
            var num = Math.Abs(pipe.Slope);
            if (startInvert > endInvert)
            {
                range[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(num * -100, 8).ToString();
            }
            else
            {
                range[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(num * 100, 8).ToString();
            }
            range[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(endInvert, 8).ToString();
            range[row, 30].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(endInvert + pipe.InnerDiameterOrWidth, 8).ToString();
            range[row, 31].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(endInvert + pipe.InnerDiameterOrWidth + ((Part)pipe).WallThickness, 8).ToString();
            // The end method cell follows the same rule as the start, using columns
            // ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ, 30 or 31.
            if (method == PipeMethod.PipeFlowLine)
            {
                range[row, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Formula = range[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Formula;
            }
            else if (method == PipeMethod.PipeCrown)
            {
                range[row, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Formula = range[row, 30].Formula;
            }
            else if (method == PipeMethod.PipeTop)
            {
                range[row, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Formula = range[row, 31].Formula;
            }
            range[row, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(pipe.Length2D, 8).ToString();
            // The inner diameter is multiplied by DGOJFCFLLIEGBLGAIIPHOAHHJGOHDDIGNJEN before it
            // is stored.
            range[row, KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(pipe.InnerDiameterOrWidth * DGOJFCFLLIEGBLGAIIPHOAHHJGOHDDIGNJEN, 8).ToString();
            range[row, OJJLBHKNDOBJMFAJGFHIIBJOCGJLJJLLNIJO].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(pipe.MinimumCover, 8).ToString();
            range[row, LDNOJLMCFJJOKBKFCEGNMMIMOCMNBECCAEDM].Formula = HGAMEJHNINBBPEEICMGAKOAJOFNNDFMNGKNN(pipe.MaximumCover, 8).ToString();
            // The rule set style name is appended after a double-quote character to the text
            // already in the cell, rather than replacing it.
            range[row, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ].Formula = range[row, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ].Formula + "\"" + ((Part)pipe).RuleSetStyleName;
        }
    }
}
