/*
 * Writes the spreadsheet formulas for one pipe's row in a SpreadsheetGear worksheet. On the start
 * side it links LinkColumn, columns 27 and 28 and StartDepthColumn; on the end side it links
 * BottomAlignmentColumn, columns 30 and 31 and EndDepthColumn. In the slope design methods, each
 * row from the second on also reads the row above. The pipe method picks which column on each side
 * is the driver, and the other two columns on that side are derived from it with the pipe's inner
 * diameter and wall thickness. Formula text is built from MenuStrings resources fetched by index
 * plus cell addresses, and later blocks overwrite earlier ones, so the order of the blocks decides
 * what each cell finally holds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using Autodesk.Civil.DatabaseServices;
namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class SpreadsheetGearFunctions
    {
        /// <summary>
        /// Called once per pipe row. The row argument is the worksheet row to write, and parts is
        /// the ordered part list that holds the pipe; parts[0] decides how row 1 is handled.
        /// NoInlining keeps the JIT from inlining this method into its callers. Formulas refer to
        /// other cells by address and recalculate with the sheet; only the HGL steps read a .Value
        /// and freeze it at write time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WritePipeRowFormulas(IWorksheet worksheet, int row , List < Part > parts , DesignMethod designMethod, PipeMethod pipeMethod, Pipe pipe)
        {
            IRange cells;
            cells = worksheet.Cells;

            if (designMethod == DesignMethod.SlopesMatchInverts || designMethod == DesignMethod.SlopesMatchCrowns)
            {
                // Row 1 with a leading structure that is not HGL has no row above to chain from.
                // Its start driver is therefore built from FirstLockedColumn and DepthColumn2 on
                // the same row. The HGL exclusion means this step never writes LinkColumn for an
                // HGL start, which the later HGL steps rely on.
                if (parts[0] is Structure && parts[0].PartType != PartType.HGL && row == 1)
                {
                    if (pipeMethod == PipeMethod.PipeInvert)
                    {
                        // String 3640 opens each formula built in this method and string 3578
                        // joins terms. Both are fetched from MenuStrings by index, so the formula
                        // text depends on that resource table.
                        cells[row, LinkColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, FirstLockedColumn].Address + StringResources.MenuStrings.GetString(3578) + cells[row, DepthColumn2].Address;
                    }
                    else if (pipeMethod == PipeMethod.PipeCrown) {
                        // The crown variant writes column 27 instead of LinkColumn and appends the
                        // inner diameter as a literal number. The top variant below writes column
                        // 28 and also appends the wall thickness.
                        cells[row, 27].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, FirstLockedColumn].Address + StringResources.MenuStrings.GetString(3578) + cells[row, DepthColumn2].Address + StringResources.MenuStrings.GetString(3578) + pipe.InnerDiameterOrWidth;
                    }
                    else if (pipeMethod == PipeMethod.PipeTop) {
                        cells[row, 28].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, FirstLockedColumn].Address + StringResources.MenuStrings.GetString(3578) + cells[row, DepthColumn2].Address + StringResources.MenuStrings.GetString(3578) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3578) + pipe.WallThickness;
                    }
                }
            }

            if (designMethod == DesignMethod.SlopesMatchInverts) {
                // From row 2 on, the start driver reads the previous row's matching end driver
                // plus this row's DistanceColumn, so each pipe continues from where the row above
                // ended. For PipeCrown on row 3, for example, column 27 refers to row 2's column
                // 30.
                if (row > 1)
                {
                    if (pipeMethod == PipeMethod.PipeInvert)
                    {
                        cells[row, LinkColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row - 1, BottomAlignmentColumn].Address + StringResources.MenuStrings.GetString(3646) + cells[row, DistanceColumn].Address;
                    }
                    else if (pipeMethod == PipeMethod.PipeCrown)
                    {
                        // The entry two places before this pipe in parts is read as the previous
                        // pipe: for a pipe at index 4, that is parts[2]. Both pipes' inner
                        // diameters go into the formula, so a size change between rows takes part
                        // in the start value.
                        int pipeIndex = parts.IndexOf(pipe);
                        Pipe previousPipe = parts[pipeIndex - 2] as Pipe;
                        cells[row, 27].Formula = StringResources.MenuStrings.GetString(3640) + cells[row - 1, 30].Address + StringResources.MenuStrings.GetString(3646) + cells[row, DistanceColumn].Address + StringResources.MenuStrings.GetString(3912) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3646) + previousPipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(794);
                    }
                    else if (pipeMethod == PipeMethod.PipeTop)
                    {
                        int pipeIndex = parts.IndexOf(pipe);
                        Pipe previousPipe = parts[pipeIndex - 2] as Pipe;
                        // The top variant also brings in both pipes' wall thicknesses, after the
                        // diameters and after string 3922. It closes with string 794, as the crown
                        // variant does.
                        cells[row, 28].Formula = StringResources.MenuStrings.GetString(3640) + cells[row - 1, 31].Address + StringResources.MenuStrings.GetString(3646) + cells[row, DistanceColumn].Address + StringResources.MenuStrings.GetString(3912) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3646) + previousPipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3922) + pipe.WallThickness + StringResources.MenuStrings.GetString(3646) + previousPipe.WallThickness + StringResources.MenuStrings.GetString(794);
                    }
                }

                // The end driver is derived from this row's start driver, CoordinateColumn and
                // ConnectionColumn. The next row's start formula reads this cell, so the chain
                // runs from row to row through it.
                if (pipeMethod == PipeMethod.PipeInvert) {
                    cells[row, BottomAlignmentColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, LinkColumn].Address + StringResources.MenuStrings.GetString(3578) + cells[row, CoordinateColumn].Address + StringResources.MenuStrings.GetString(3934) + cells[row, ConnectionColumn].Address;
                }
                else if (pipeMethod == PipeMethod.PipeCrown) {
                    // Crown and top use column 30 or 31 as the end driver, built from column 27 or
                    // 28, which matches the start driver chosen for the same pipe method.
                    cells[row, 30].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 27].Address + StringResources.MenuStrings.GetString(3578) + cells[row, CoordinateColumn].Address + StringResources.MenuStrings.GetString(3934) + cells[row, ConnectionColumn].Address;
                }
                else if (pipeMethod == PipeMethod.PipeTop) {
                    cells[row, 31].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 28].Address + StringResources.MenuStrings.GetString(3578) + cells[row, CoordinateColumn].Address + StringResources.MenuStrings.GetString(3934) + cells[row, ConnectionColumn].Address;
                }
            }
            else if (designMethod == DesignMethod.SlopesMatchCrowns)
            {

                // The row chaining matches the inverts branch. In addition, the start formula
                // takes this row's ValueResetColumn and the previous and current rows'
                // CapacityColumn, separated by strings 3952 and 3646.
                if (row > 1)
                {
                    int pipeIndex = parts.IndexOf(pipe);
                    Pipe previousPipe = parts[pipeIndex - 2] as Pipe;

                    if (pipeMethod == PipeMethod.PipeInvert)
                    {
                        // FlowColumn goes in through ToString(), so its number enters the formula
                        // as literal text after string 3960, not as a cell address.
                        cells[row, LinkColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row - 1, BottomAlignmentColumn].Address + StringResources.MenuStrings.GetString(3646) + cells[row, DistanceColumn].Address + StringResources.MenuStrings.GetString(3578) + cells[row, ValueResetColumn].Address + StringResources.MenuStrings.GetString(3952) + cells[row - 1, CapacityColumn].Address + StringResources.MenuStrings.GetString(3646) + cells[row, CapacityColumn].Address + StringResources.MenuStrings.GetString(3960) + FlowColumn.ToString();
                    }
                    else if (pipeMethod == PipeMethod.PipeCrown) {
                        cells[row, 27].Formula = StringResources.MenuStrings.GetString(3640) + cells[row - 1, 30].Address + StringResources.MenuStrings.GetString(3646) + cells[row, DistanceColumn].Address + StringResources.MenuStrings.GetString(3578) + cells[row, ValueResetColumn].Address + StringResources.MenuStrings.GetString(3952) + cells[row - 1, CapacityColumn].Address + StringResources.MenuStrings.GetString(3646) + cells[row, CapacityColumn].Address + StringResources.MenuStrings.GetString(3960) + FlowColumn.ToString() + StringResources.MenuStrings.GetString(3912) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3646) + previousPipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(794);
                    }
                    else if (pipeMethod == PipeMethod.PipeTop) {
                        cells[row, 28].Formula = StringResources.MenuStrings.GetString(3640) + cells[row - 1, 31].Address + StringResources.MenuStrings.GetString(3646) + cells[row, DistanceColumn].Address + StringResources.MenuStrings.GetString(3578) + cells[row, ValueResetColumn].Address + StringResources.MenuStrings.GetString(3952) + cells[row - 1, CapacityColumn].Address + StringResources.MenuStrings.GetString(3646) + cells[row, CapacityColumn].Address + StringResources.MenuStrings.GetString(3960) + FlowColumn.ToString() + StringResources.MenuStrings.GetString(3912) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3646) + previousPipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3922) + pipe.WallThickness + StringResources.MenuStrings.GetString(3646) + previousPipe.WallThickness + StringResources.MenuStrings.GetString(794);
                    }
                }

                // These end-side formulas are the same as in the inverts branch; only the
                // start-side formulas above differ between the two slope methods.
                if (pipeMethod == PipeMethod.PipeInvert) {
                    cells[row, BottomAlignmentColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, LinkColumn].Address + StringResources.MenuStrings.GetString(3578) + cells[row, CoordinateColumn].Address + StringResources.MenuStrings.GetString(3934) + cells[row, ConnectionColumn].Address;
                }
                else if (pipeMethod == PipeMethod.PipeCrown) {
                    cells[row, 30].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 27].Address + StringResources.MenuStrings.GetString(3578) + cells[row, CoordinateColumn].Address + StringResources.MenuStrings.GetString(3934) + cells[row, ConnectionColumn].Address;
                }
                else if (pipeMethod == PipeMethod.PipeTop) {
                    cells[row, 31].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 28].Address + StringResources.MenuStrings.GetString(3578) + cells[row, CoordinateColumn].Address + StringResources.MenuStrings.GetString(3934) + cells[row, ConnectionColumn].Address;
                }

            }
            else if (designMethod == DesignMethod.Elevations) {
                // Elevations reverses the slope methods' dependency. Here CoordinateColumn becomes
                // an output, computed from the row's end driver, start driver and
                // ConnectionColumn, instead of feeding BottomAlignmentColumn.
                cells[row, CoordinateColumn].Formula = StringResources.MenuStrings.GetString(3968) + cells[row, BottomAlignmentColumn].Address + StringResources.MenuStrings.GetString(3646) + cells[row, LinkColumn].Address + StringResources.MenuStrings.GetString(3960) + cells[row, ConnectionColumn].Address + StringResources.MenuStrings.GetString(3978);
            }

            // This second pass for the slope methods ties StartDepthColumn and EndDepthColumn to
            // the driver cells. It also fills the two non-driver columns on each side, so it must
            // run after the drivers have been written above.
            if (designMethod == DesignMethod.SlopesMatchInverts || designMethod == DesignMethod.SlopesMatchCrowns)
            {
                if (pipeMethod == PipeMethod.PipeInvert)
                {
                    // When a pipe comes first in parts, row 1 got no structure formula in the
                    // first pass, so the driver takes its start from StartDepthColumn. In every
                    // other case the dependency runs the other way, and StartDepthColumn mirrors
                    // the driver.
                    if (parts[0] is Pipe && row == 1)
                    {
                        cells[row, LinkColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, StartDepthColumn].Address;

                    }
                    else if (parts[0].PartType == PartType.HGL && row == 1) {
                        // For an HGL first part on row 1, StartDepthColumn receives LinkColumn's
                        // current value as a constant, not a reference. No earlier step in this
                        // method writes LinkColumn in this case, so the constant is whatever the
                        // cell held on entry. Because it is a constant, the final HGL block can
                        // make LinkColumn refer to StartDepthColumn without creating a circular
                        // reference.
                        cells[row, StartDepthColumn].Formula = cells[row, LinkColumn].Value.ToString();

                    }
                    else {
                            cells[row, StartDepthColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, LinkColumn].Address;

                    }
                    // For PipeInvert, LinkColumn drives. Column 27 combines it with the inner
                    // diameter, and column 28 with the diameter and then the wall thickness, with
                    // string 3578 between each pair of terms.
                    cells[row, 27].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, LinkColumn].Address + StringResources.MenuStrings.GetString(3578) + pipe.InnerDiameterOrWidth;
                    cells[row, 28].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, LinkColumn].Address + StringResources.MenuStrings.GetString(3578) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3578) + pipe.WallThickness;
                    // EndDepthColumn mirrors BottomAlignmentColumn here. The non-slope branch
                    // below reverses this, so that EndDepthColumn drives the end side.
                    cells[row, EndDepthColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, BottomAlignmentColumn].Address;
                    cells[row, 30].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, BottomAlignmentColumn].Address + StringResources.MenuStrings.GetString(3578) + pipe.InnerDiameterOrWidth;
                    cells[row, 31].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, BottomAlignmentColumn].Address + StringResources.MenuStrings.GetString(3578) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3578) + pipe.WallThickness;
                }
                else if (pipeMethod == PipeMethod.PipeCrown) {
                    if (parts[0] is Pipe && row == 1)
                    {
                        cells[row, 27].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, StartDepthColumn].Address;
                    }
                    else if (parts[0].PartType == PartType.HGL && row == 1)
                    {
                        // This is the same frozen-value step as for PipeInvert, applied to column
                        // 27, the driver for crowns. Column 27 is also left unwritten in this case
                        // before this line.
                        cells[row, StartDepthColumn].Formula = cells[row, 27].Value.ToString();
                    }
                    else {
                        cells[row, StartDepthColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 27].Address;
                    }
                    // Column 27 drives. LinkColumn joins it to the inner diameter through string
                    // 3646, and column 28 joins it to the wall thickness through string 3578. The
                    // end side repeats this pattern around column 30.
                    cells[row, LinkColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 27].Address + StringResources.MenuStrings.GetString(3646) + pipe.InnerDiameterOrWidth;
                    cells[row, 28].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 27].Address + StringResources.MenuStrings.GetString(3578) + pipe.WallThickness;
                    cells[row, EndDepthColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 30].Address;
                    cells[row, BottomAlignmentColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 30].Address + StringResources.MenuStrings.GetString(3646) + pipe.InnerDiameterOrWidth;
                    cells[row, 31].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 30].Address + StringResources.MenuStrings.GetString(3578) + pipe.WallThickness;
                }
                else if (pipeMethod == PipeMethod.PipeTop) {
                    if (parts[0] is Pipe && row == 1)
                    {
                        cells[row, 28].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, StartDepthColumn].Address;
                    }
                    else if (parts[0].PartType == PartType.HGL && row == 1)
                    {
                        // This is the same frozen-value step for PipeTop, applied to column 28.
                        cells[row, StartDepthColumn].Formula = cells[row, 28].Value.ToString();
                    }
                    else {
                        cells[row, StartDepthColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 28].Address;
                    }
                    // Column 28 drives. LinkColumn is reached from it through string 3646 with
                    // both the diameter and the wall thickness, and column 27 with the wall
                    // thickness only. Columns 31, BottomAlignmentColumn and 30 mirror this on the
                    // end side.
                    cells[row, LinkColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 28].Address + StringResources.MenuStrings.GetString(3646) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3646) + pipe.WallThickness;
                    cells[row, 27].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 28].Address + StringResources.MenuStrings.GetString(3646) + pipe.WallThickness;
                    cells[row, EndDepthColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 31].Address;
                    cells[row, BottomAlignmentColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 31].Address + StringResources.MenuStrings.GetString(3646) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3646) + pipe.WallThickness;
                    cells[row, 30].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 31].Address + StringResources.MenuStrings.GetString(3646) + pipe.WallThickness;
                }
            }
            else {
                // Any design method other than the two slope methods lands here, Elevations
                // included. StartDepthColumn and EndDepthColumn drive the start and end drivers,
                // and no formula in this branch reads the row above.
                if (pipeMethod == PipeMethod.PipeInvert)
                {
                    cells[row, LinkColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, StartDepthColumn].Address;
                    cells[row, 27].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, LinkColumn].Address + StringResources.MenuStrings.GetString(3578) + pipe.InnerDiameterOrWidth;
                    cells[row, 28].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, LinkColumn].Address + StringResources.MenuStrings.GetString(3578) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3578) + pipe.WallThickness;
                    // Here BottomAlignmentColumn reads EndDepthColumn, the reverse of the slope
                    // branch, where EndDepthColumn mirrors BottomAlignmentColumn.
                    cells[row, BottomAlignmentColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, EndDepthColumn].Address;
                    cells[row, 30].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, BottomAlignmentColumn].Address + StringResources.MenuStrings.GetString(3578) + pipe.InnerDiameterOrWidth;
                    cells[row, 31].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, BottomAlignmentColumn].Address + StringResources.MenuStrings.GetString(3578) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3578) + pipe.WallThickness;
                }
                else if (pipeMethod == PipeMethod.PipeCrown)
                {
                    // LinkColumn refers to column 27 before column 27's formula is written on the
                    // next line. References resolve by address when the sheet calculates, so the
                    // order of writes within this group does not change the result.
                    cells[row, LinkColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 27].Address + StringResources.MenuStrings.GetString(3646) + pipe.InnerDiameterOrWidth;
                    cells[row, 27].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, StartDepthColumn].Address;
                    cells[row, 28].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 27].Address + StringResources.MenuStrings.GetString(3578) + pipe.WallThickness;
                    cells[row, BottomAlignmentColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 30].Address + StringResources.MenuStrings.GetString(3646) + pipe.InnerDiameterOrWidth;
                    cells[row, 30].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, EndDepthColumn].Address;
                    cells[row, 31].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 30].Address + StringResources.MenuStrings.GetString(3578) + pipe.WallThickness;
                }
                else if (pipeMethod == PipeMethod.PipeTop) {
                    cells[row, LinkColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 28].Address + StringResources.MenuStrings.GetString(3646) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3646) + pipe.WallThickness;
                    cells[row, 27].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 28].Address + StringResources.MenuStrings.GetString(3646) + pipe.WallThickness;
                    cells[row, 28].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, StartDepthColumn].Address;
                    cells[row, BottomAlignmentColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 31].Address + StringResources.MenuStrings.GetString(3646) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3646) + pipe.WallThickness;
                    cells[row, 30].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 31].Address + StringResources.MenuStrings.GetString(3646) + pipe.WallThickness;
                    cells[row, 31].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, EndDepthColumn].Address;
                }
            }

            // This is the last step for a leading HGL part on row 1, under any design method. The
            // start-side columns are rewritten to derive from StartDepthColumn, which overrides
            // the slope-method formulas above. End-side cells are left as written. For non-slope
            // methods these three formulas equal the ones the branch above already wrote, so only
            // the slope methods change.
            if (parts[0].PartType == PartType.HGL && row == 1)
            {
                if (pipeMethod == PipeMethod.PipeInvert)
                {
                    // Under a slope method, StartDepthColumn now holds the constant captured
                    // earlier. The row-1 start side therefore stays fixed at the value the driver
                    // cell held when this method was entered, while later rows still chain from
                    // this row's end driver.
                    cells[row, LinkColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, StartDepthColumn].Address;
                    cells[row, 27].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, LinkColumn].Address + StringResources.MenuStrings.GetString(3578) + pipe.InnerDiameterOrWidth;
                    cells[row, 28].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, LinkColumn].Address + StringResources.MenuStrings.GetString(3578) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3578) + pipe.WallThickness;
                }
                else if (pipeMethod == PipeMethod.PipeCrown) {
                    cells[row, LinkColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 27].Address + StringResources.MenuStrings.GetString(3646) + pipe.InnerDiameterOrWidth;
                    cells[row, 27].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, StartDepthColumn].Address;
                    cells[row, 28].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 27].Address + StringResources.MenuStrings.GetString(3578) + pipe.WallThickness;

                }
                else if (pipeMethod == PipeMethod.PipeTop) {
                    // For PipeTop, LinkColumn and column 27 again derive from column 28, and
                    // column 28 itself now reads StartDepthColumn. This completes the same HGL
                    // pattern as the invert and crown cases.
                    cells[row, LinkColumn].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 28].Address + StringResources.MenuStrings.GetString(3646) + pipe.InnerDiameterOrWidth + StringResources.MenuStrings.GetString(3646) + pipe.WallThickness;
                    cells[row, 27].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, 28].Address + StringResources.MenuStrings.GetString(3646) + pipe.WallThickness;
                    cells[row, 28].Formula = StringResources.MenuStrings.GetString(3640) + cells[row, StartDepthColumn].Address;
                }
            }
        }
    }
}
