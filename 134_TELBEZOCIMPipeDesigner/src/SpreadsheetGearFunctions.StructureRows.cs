/*
 * Fills one worksheet row per structure and builds the cell formulas that tie a structure row to
 * the row above it. FormatStationText turns a structure's station into text by splitting or
 * padding the digits around resource strings. WriteStructureRow writes a structure's literal
 * values into a row. WritePipeFormulas then overwrites some of those cells with formulas picked by
 * the design, structure and pipe methods. All three methods read and write the shared column
 * constants, and WritePipeFormulas also reads the LinkedCells collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using SpreadsheetGear;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using MessageBox = System.Windows.Forms.MessageBox;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices;
using Structure = Autodesk.Civil.DatabaseServices.Structure;
using Part = Autodesk.Civil.DatabaseServices.Part;
using Pipe = Autodesk.Civil.DatabaseServices.Pipe;


namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class SpreadsheetGearFunctions
    {
        /// <summary>
        /// Rounds the station to 8 places and formats it with a resource format string. It then
        /// uses dlimit.Length + 2 as the split point. For example, a formatted text of 12345.67
        /// with a dlimit of length 3 splits into 123 and 45.67, with a resource string inserted
        /// between them. Any exception is swallowed, so the result may be empty or only partly
        /// built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string FormatStationText(Structure str)
        {
            string text = "";
            try
            {
                // Only the length of this string is used: the setting's enum name with its first
                // nine characters removed.
                var dlimit = CivilApplication.ActiveDocument.Settings.GetSettings<SettingsPipeNetwork>().Station.StationDelimiterPosition.Value.ToString().Substring(9);
                text = RoundHalfAway(str.Station, 8).ToString(StringResources.MenuStrings.GetString(3564));
                if (text.Length > dlimit.Length + 2)
                {
                    var factor1 = text.Substring(0, text.Length - dlimit.Length - 2);
                    var factor2 = text.Substring(text.Length - dlimit.Length - 2);
                    text = factor1 + StringResources.MenuStrings.GetString(3578) + factor2;
                }
                else if (text.Length == dlimit.Length + 2)
                {
                    text = StringResources.MenuStrings.GetString(3584) + text;
                }
                else
                {
                    // The count is fixed before the loop, so the padding string is prepended
                    // exactly this many times whatever its length.
                    var iterations = (dlimit.Length + 2) - text.Length;
                    for (int i = 0; i < iterations; i++)
                    {
                        text = StringResources.MenuStrings.GetString(2942) + text;
                    }
                    text = StringResources.MenuStrings.GetString(3584) + text;
                }
            }
            catch { }
            return text;
        }

        /// <summary>
        /// Writes one structure's values into row count. The rim elevation goes to LengthColumn,
        /// the sump elevation to FirstLockedColumn, Up to DepthColumn2 and InvertOfInbound to
        /// DistanceColumn. Each number is rounded to 8 places and stored as plain text.
        /// WritePipeFormulas may later replace several of these cells with formulas.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteStructureRow(IWorksheet mf1, Structure p, int count, double InvertOfInbound, double Up, string location)
        {
            IRange cells = mf1.Cells;
            cells[count, NameColumn].Formula = p.Name;
            cells[count, DescriptionColumn].Formula = p.Description;
            // A failure reading the part size, the location or the offset only skips that one
            // cell, so the rest of the row is still written.
            try
            {
                cells[count, LastDataColumn].Formula = p.PartSizeName;
            }
            catch { }
            cells[count, FirstLockedColumn].Formula = RoundHalfAway(p.SumpElevation, 8).ToString();
            cells[count, LengthColumn].Formula = RoundHalfAway(p.RimElevation, 8).ToString();
            cells[count, DepthColumn2].Formula = RoundHalfAway(Up, 8).ToString();
            cells[count, DistanceColumn].Formula = RoundHalfAway(InvertOfInbound, 8).ToString();
            try
            {
                cells[count, InvertColumn].Formula = location;
            }
            catch { }
            try
            {
                cells[count, OffsetColumn].Formula = RoundHalfAway(p.Offset, 8).ToString();
            }
            catch { }
            cells[count, PipeRangeEndColumn].Formula = StringResources.MenuStrings.GetString(3592) + p.RuleSetStyleName;
        }

        /// <summary>
        /// Replaces values in row count with formulas that reference the previous row's
        /// BottomAlignmentColumn and this row's LinkColumn. StructureMethod picks which of
        /// FirstLockedColumn or DepthColumn2 is derived, and the other acts as an input. Row 1 has
        /// no row above it, so it gets no chained formula.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WritePipeFormulas(IWorksheet mf1, List<Part> p, int j, int count, int nop, DesignMethod DM, StructureMethod NS, PipeMethod cm)
        {
            IRange cells = mf1.Cells;
            if (DM == DesignMethod.SlopesMatchInverts || DM == DesignMethod.SlopesMatchCrowns)
            {
                if (count > 1)
                {
                    if (NS == StructureMethod.StructureInvert)
                    {
                        // For the invert method, DepthColumn2 is derived from FirstLockedColumn.
                        // The sump branch below is the mirror of this: FirstLockedColumn is
                        // derived from DepthColumn2.
                        cells[count, DepthColumn2].Formula = StringResources.MenuStrings.GetString(3618) + cells[count - 1, BottomAlignmentColumn].Address + Common.GetAdditionOperator() + cells[count, LinkColumn].Address + StringResources.MenuStrings.GetString(3632) + cells[count, FirstLockedColumn].Address;
                    }
                    else if (NS == StructureMethod.StructureSump)
                    {
                        cells[count, FirstLockedColumn].Formula = StringResources.MenuStrings.GetString(3618) + cells[count - 1, BottomAlignmentColumn].Address + Common.GetAdditionOperator() + cells[count, LinkColumn].Address + StringResources.MenuStrings.GetString(3632) + cells[count, DepthColumn2].Address;
                    }
                }
            }
            else if (DM == DesignMethod.Elevations)
            {
                // On the first row, a cell is derived from the other only when the other cell is
                // already in LinkedCells, and only when there is more than one pipe.
                if (count == 1 && nop > 1)
                {
                    if (LinkedCells.Contains(cells[count, FirstLockedColumn]))
                        cells[count, DepthColumn2].Formula = StringResources.MenuStrings.GetString(3640) + cells[count, LinkColumn].Address + StringResources.MenuStrings.GetString(3646) + cells[count, FirstLockedColumn].Address;
                    if (LinkedCells.Contains(cells[count, DepthColumn2]))
                        cells[count, FirstLockedColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[count, LinkColumn].Address + StringResources.MenuStrings.GetString(3646) + cells[count, DepthColumn2].Address;
                }
                if (count > 1)
                {
                    if (NS == StructureMethod.StructureSump)
                    {
                        cells[count, FirstLockedColumn].Formula = StringResources.MenuStrings.GetString(3618) + cells[count - 1, BottomAlignmentColumn].Address + Common.GetAdditionOperator() + cells[count, LinkColumn].Address + StringResources.MenuStrings.GetString(3632) + cells[count, DepthColumn2].Address;
                    }
                    else if (NS == StructureMethod.StructureInvert)
                    {
                        cells[count, DepthColumn2].Formula = StringResources.MenuStrings.GetString(3618) + cells[count - 1, BottomAlignmentColumn].Address + Common.GetAdditionOperator() + cells[count, LinkColumn].Address + StringResources.MenuStrings.GetString(3632) + cells[count, FirstLockedColumn].Address;
                    }
                    // This applies up to row nop. It requires that parts j-1 and j+1 be Pipe
                    // objects, because pm and nn are used without a null check.
                    if (count > 1 && count <= nop)
                    {
                        var pm = p[j - 1] as Pipe;
                        var nn = p[j + 1] as Pipe;
                        // When the inbound and outbound pipes have equal inner sizes, the drop
                        // formula references only the columns chosen by the pipe method.
                        // Otherwise, the crown and top methods append a numeric size difference.
                        if (pm.InnerDiameterOrWidth == nn.InnerDiameterOrWidth)
                        {
                            if (cm == PipeMethod.PipeInvert)
                            {
                                cells[count, DistanceColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[count - 1, BottomAlignmentColumn].Address + StringResources.MenuStrings.GetString(3646) + cells[count, LinkColumn].Address;
                            }
                            else if (cm == PipeMethod.PipeCrown)
                            {
                                cells[count, DistanceColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[count - 1, 30].Address + StringResources.MenuStrings.GetString(3646) + cells[count, 27].Address;
                            }
                            else if (cm == PipeMethod.PipeTop)
                            {
                                cells[count, DistanceColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[count - 1, 31].Address + StringResources.MenuStrings.GetString(3646) + cells[count, 28].Address;
                            }
                        }
                        else if (cm == PipeMethod.PipeInvert)
                        {
                            cells[count, DistanceColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[count - 1, BottomAlignmentColumn].Address + StringResources.MenuStrings.GetString(3646) + cells[count, LinkColumn].Address;
                        }
                        else if (cm == PipeMethod.PipeCrown)
                        {
                            // The difference is computed here in C# and written into the formula
                            // as a literal number. For example, inner sizes of 0.6 and 0.45 give
                            // 0.15.
                            cells[count, DistanceColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[count - 1, 30].Address + StringResources.MenuStrings.GetString(3646) + cells[count, 27].Address + StringResources.MenuStrings.GetString(3652) + (RoundHalfAway(pm.InnerDiameterOrWidth, 8) - RoundHalfAway(nn.InnerDiameterOrWidth, 8)).ToString()
                                + StringResources.MenuStrings.GetString(794);
                        }
                        else if (cm == PipeMethod.PipeTop)
                        {
                            // The top method appends two literal differences: the inner size
                            // difference and the wall thickness difference between the two pipes.
                            cells[count, DistanceColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[count - 1, 31].Address + StringResources.MenuStrings.GetString(3646) + cells[count, 28].Address + StringResources.MenuStrings.GetString(3652) + (RoundHalfAway(pm.InnerDiameterOrWidth, 8) - RoundHalfAway(nn.InnerDiameterOrWidth, 8)).ToString()
                                + StringResources.MenuStrings.GetString(3660) + (RoundHalfAway(pm.WallThickness, 8) - RoundHalfAway(nn.WallThickness, 8)).ToString()
                                + StringResources.MenuStrings.GetString(794);
                        }
                    }
                }
            }
            // This formula is written for every row and every method. It combines the rim cell
            // (LengthColumn) with the sump cell (FirstLockedColumn).
            cells[count, DepthColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[count, LengthColumn].Address + StringResources.MenuStrings.GetString(3646) + cells[count, FirstLockedColumn].Address;
            if (count > 1)
            {
                // Combines the previous row's CoordinateColumn with this row's CoordinateColumn.
                // Row 1 has no previous row, so it is skipped.
                cells[count, ReferenceColumn].Formula = StringResources.MenuStrings.GetString(3670) + cells[count - 1, CoordinateColumn].Address + StringResources.MenuStrings.GetString(3646) + cells[count, CoordinateColumn].Address + StringResources.MenuStrings.GetString(3694);
                cells[count, ReferenceColumn].VerticalAlignment = VAlign.Top;
            }
        }
    }
}
