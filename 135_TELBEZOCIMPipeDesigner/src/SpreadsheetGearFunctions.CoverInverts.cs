/*
 * Lowers a pipe run's starting elevation in a SpreadsheetGear range until the current pipe and the
 * pipe after it keep at least minCover below the pipe's reference surface. The pipe's direction
 * decides which end is upstream, and ground is read there and at the downstream end. On row 1 a
 * start value is seeded into row 1 of the range, in one of two columns chosen by whether the first
 * part is a non-junction structure. Then the downstream end, points sampled along the pipe, and
 * the next pipe's upstream end are each checked, and any cover shortfall is subtracted from that
 * row-1 value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Linq;
using Autodesk.Civil.BuildingSite;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.GraphicsSystem;
using Autodesk.AutoCAD.Windows;
using TELBEZO.Authentication.Shared;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using TELBEZO.Analytics.Client;
using SpreadsheetGear;

namespace TELBEZO.CIM.PipeDesigner
{
    partial class SpreadsheetGearFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AdjustInvertsForCover(Pipe pipe, double minCover, IRange range, int row, Transaction transaction, List<Autodesk.Civil.DatabaseServices.Part> parts, double offset = 0)
        {
            ae s = new ae(){pipe = pipe}; //Pipe being processed.
            ObjectId surfaceId = s.pipe.RefSurfaceId;
            // A pipe with no reference surface leaves the range untouched.
            if (surfaceId == ObjectId.Null) return;
            Autodesk.Civil.DatabaseServices.Surface surface = transaction.GetObject(surfaceId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface;

            double upstreamGround = 0;
            double downstreamGround = 0;
            // The returned flag decides whether StartPoint or EndPoint is the upstream end, and
            // whether the sampling calls below get their elevations swapped.
            bool isForward = EDNJFJPOJKPJIEBMOGFMAJLJAEOHHEJKBIGM(parts, s.pipe);
            if (isForward)
            {
                upstreamGround = surface.FindElevationAtXY(s.pipe.StartPoint.X, s.pipe.StartPoint.Y);
                downstreamGround = surface.FindElevationAtXY(s.pipe.EndPoint.X, s.pipe.EndPoint.Y);
            }
            else
            {
                downstreamGround = surface.FindElevationAtXY(s.pipe.StartPoint.X, s.pipe.StartPoint.Y);
                upstreamGround = surface.FindElevationAtXY(s.pipe.EndPoint.X, s.pipe.EndPoint.Y);
            }

            double upstreamElevation = 0;
            double downstreamElevation = 0;
            // The first row, or the Elevations design method, places the upstream end at minimum
            // cover below ground, e.g. ground 100 and minCover 1.2 give 98.8. Any other row parses
            // column 28 of this row as text instead.
            if (row == 1 || MainForm.CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM == DesignMethod.Elevations)
            {
                upstreamElevation = upstreamGround - minCover;
            }
            else
            {
                upstreamElevation = Double.Parse(((object)range[row, 28].Value).ToString());
            }
            // The downstream target always comes from ground, whatever the design method.
            downstreamElevation = downstreamGround - minCover;

            if (row == 1)
            {
                // This test on the first part recurs in every adjustment below, so later
                // reductions hit the same column seeded here.
                if (parts.First() is Structure && ((Structure)parts.First()).PartType != PartType.StructJunction)
                {
                    // The seed subtracts inner diameter, wall thickness and the row's value in a
                    // second column from the cover elevation.
                    range[1, SpreadsheetGearFunctions.PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Value = upstreamElevation - s.pipe.InnerDiameterOrWidth - s.pipe.WallThickness - (double)range[row, SpreadsheetGearFunctions.LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Value;
                }
                else
                {
                    // The pipe method picks the reference point. With 98.8, a 0.6 inner diameter
                    // and 0.05 wall, crown gives 98.75, top gives 98.8, and any other method gives
                    // 98.15.
                    if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeCrown)
                    {
                        range[1, SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value = upstreamElevation - s.pipe.WallThickness;

                    }
                    else if (MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO == PipeMethod.PipeTop)
                    {
                        range[1, SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value = upstreamElevation;
                    }
                    else
                    {
                        range[1, SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value = upstreamElevation - s.pipe.InnerDiameterOrWidth - s.pipe.WallThickness;
                    }
                }
            }

            // The offset is stored negated in this row and passed negated to the forward sampling
            // calls.
            double negatedOffset = offset * -1;
            range[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Value = (double)negatedOffset;

            // Downstream cover is measured against column 31 of this row. For example, ground 99
            // against 98.2 gives 0.8; with minCover 1.2 the seed drops by 0.4.
            double downstreamCover = downstreamGround - (double)range[row, 31].Value;
            if (downstreamCover < minCover)
            {
                if (parts.First() is Structure && ((Structure)parts.First()).PartType != PartType.StructJunction)
                {
                    range[1, SpreadsheetGearFunctions.PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Value = (double)range[1, SpreadsheetGearFunctions.PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Value - Math.Abs(minCover - downstreamCover);
                }
                else
                {
                    range[1, SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value = (double)range[1, SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value - Math.Abs(minCover - downstreamCover);

                }
                // The local elevations drop by the same amount, so the sampling below checks the
                // lowered profile rather than the original one.
                upstreamElevation -= Math.Abs(minCover - downstreamCover);
                downstreamElevation -= Math.Abs(minCover - downstreamCover);
            }

            bool checkResult = false;
            List<double> covers = new List<double>();
            if (UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.PipeCenter)
            {
                // A count of 2 is passed here. For reverse pipes the two elevations are swapped
                // and the offset sign flipped back, so the call gets them in start-to-end order.
                List<double> centerCovers = isForward ? IBOPPBHPFOPLCBBCHOINDMGJLPFEDLIIIKEM(s.pipe, upstreamElevation, downstreamElevation, 2, surface, negatedOffset, out checkResult)
                    : IBOPPBHPFOPLCBBCHOINDMGJLPFEDLIIIKEM(s.pipe, downstreamElevation, upstreamElevation, 2, surface, negatedOffset * -1.0D, out checkResult);

                if (centerCovers != null && centerCovers.Count > 0)
                {
                    covers.AddRange(centerCovers);
                }
            }
            if (UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.PipeInterval)
            {
                // The count is the 2D length divided by the interval, truncated. A 45-unit pipe
                // with interval 10 gives 4.
                int intervalCount = (int)(s.pipe.Length2D / UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.Interval);
                List<double> intervalCovers = isForward ? IBOPPBHPFOPLCBBCHOINDMGJLPFEDLIIIKEM(s.pipe, upstreamElevation, downstreamElevation, intervalCount, surface, negatedOffset, out checkResult)
                    : IBOPPBHPFOPLCBBCHOINDMGJLPFEDLIIIKEM(s.pipe, downstreamElevation, upstreamElevation, intervalCount, surface, negatedOffset * -1.0D, out checkResult);

                if (intervalCovers != null && intervalCovers.Count > 0)
                {
                    covers.AddRange(intervalCovers);
                }
            }
            // Samples from both settings are pooled, and only the smallest is compared with
            // minCover. With neither setting on, the list stays empty and nothing changes.
            if (covers.Count > 0)
            {
                double lowestCover = covers.Min();
                if (lowestCover < minCover)
                {
                    if (parts.First() is Structure && ((Structure)parts.First()).PartType != PartType.StructJunction)
                    {
                        range[1, SpreadsheetGearFunctions.PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Value = (double)range[1, SpreadsheetGearFunctions.PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Value - Math.Abs(minCover - lowestCover);
                    }
                    else
                    {
                        range[1, SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value = (double)range[1, SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value - Math.Abs(minCover - lowestCover);
                    }
                    upstreamElevation -= Math.Abs(minCover - lowestCover);
                    downstreamElevation -= Math.Abs(minCover - lowestCover);
                }
            }


            // A value in column 25 of the next row marks a following pipe. That pipe is taken two
            // positions after this one in parts, and a non-pipe there skips the check.
            if (range[row + 1, 25].Value != null)
            {
                int pipeIndex = parts.FindIndex(s.ec);
                Pipe nextPipe = parts[pipeIndex + 2] as Pipe;
                if (nextPipe != null)
                {
                    bool nextIsForward = EDNJFJPOJKPJIEBMOGFMAJLJAEOHHEJKBIGM(parts, nextPipe);
                    double nextGround = 0;
                    // The next pipe's upstream end depends on its own direction, not on this
                    // pipe's.
                    if (nextIsForward)
                    {
                        nextGround = surface.FindElevationAtXY(nextPipe.StartPoint.X, nextPipe.StartPoint.Y);
                    }
                    else
                    {
                        nextGround = surface.FindElevationAtXY(nextPipe.EndPoint.X, nextPipe.EndPoint.Y);
                    }
                    // Cover at the next pipe is measured against column 28 of the next row, the
                    // column the Double.Parse branch reads for non-first rows.
                    double nextCover = nextGround - (double)range[row + 1, 28].Value;
                    if (nextCover < minCover)
                    {
                        if (parts.First() is Structure && ((Structure)parts.First()).PartType != PartType.StructJunction)
                        {
                            range[1, SpreadsheetGearFunctions.PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Value = (double)range[1, SpreadsheetGearFunctions.PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Value - Math.Abs(minCover - nextCover);
                            // After the structure-column reduction the method stops here. The
                            // other case falls through to reduce the invert-side column instead.
                            return;
                        }
                        range[1, SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value = (double)range[1, SpreadsheetGearFunctions.OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Value - Math.Abs(minCover - nextCover);
                    }
                }
            }
        }
    }
}
