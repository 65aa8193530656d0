/*
 * Writes the spreadsheet formulas that link a pipe's start and end values for one row of a pipe
 * run held in a SpreadsheetGear worksheet. The design method picks how the row's start is found.
 * It can be chained to the previous row's end in two of the methods, or taken from the column
 * OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK in Elevations. The pipe method picks which start and end
 * columns drive the others. Formula text is joined from pieces returned by
 * fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA, cell addresses, and
 * pipe dimensions written in as literal numbers. A last pass rewrites the start formulas of row 1
 * when the run opens with a vertical bend.
 */
namespace TELBEZO.CIM.PipeDesigner
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.Civil;
    using Autodesk.Civil.DatabaseServices;
    using Autodesk.Civil.Settings;
    using SpreadsheetGear;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal partial class SpreadsheetGearFunctions
    {
        /// <summary>
        /// Fills one row by running blocks in a fixed order: start setup, chaining and end
        /// formulas, the size-shape block, then the vertical-bend pass. A later write to a cell
        /// replaces the earlier formula, so the later blocks decide what each cell finally holds.
        /// parts must be non-empty for every call, because parts[0] is read at the end without a
        /// guard. NoInlining stops the JIT from inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPipeElevationFormulas(IWorksheet worksheet, Int32 row, List<Part> parts, DesignMethod designMethod, PipeMethod pipeMethod, Pipe currentPipe)
        {
            // SpreadsheetGear indexes Cells from zero at the sheet's top left corner. Row 1 here
            // is therefore the second worksheet row, and the numeric columns are zero-based
            // offsets.
            IRange cells = worksheet.Cells;

            // Start setup for the two chained design methods only. Elevations never enters this
            // block.
            if (designMethod == DesignMethod.InvertElesAgainstString || designMethod == DesignMethod.SlopesMatchCrowns)
            {
                // Runs only for row 1 of a run whose first part is a Structure that is not a
                // vertical bend. parts[0] is read before row is tested, so an empty list throws
                // ArgumentOutOfRangeException here on any row.
                if (parts[0] is Structure && parts[0].PartType != PartType.VerticalBend
                    && row == 1)
                {
                    // The pipe method picks the start cell that gets the formula:
                    // EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP for CenterLineOnly, column 27 for
                    // PipeCrown and column 28 for PipeTop. All three combine
                    // PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB and
                    // LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO from the same row.
                    if (pipeMethod == PipeMethod.CenterLineOnly)
                    {
                        cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Address
                            + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + cells[row, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Address;
                    }
                    else if (pipeMethod == PipeMethod.PipeCrown)
                    {
                        // Adds the current pipe's InnerDiameterOrWidth as a third term. The number
                        // goes in as text through ToString, so the formula keeps the value from
                        // this call and does not follow a later size change until it is written
                        // again.
                        cells[row, 27].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Address
                            + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + cells[row, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Address
                            + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.InnerDiameterOrWidth.ToString(); //invert will be calculated based on pipe crown/ coord on pipe wall
                    }
                    else if (pipeMethod == PipeMethod.PipeTop)
                    {
                        // Adds WallThickness as a fourth literal term after InnerDiameterOrWidth,
                        // so this formula differs from the PipeCrown one only by the wall
                        // thickness term.
                        cells[row, 28].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Address
                            + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + cells[row, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Address
                            + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.InnerDiameterOrWidth.ToString()
                            + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.WallThickness.ToString(); //invert will be calculated based on pipe top/ coord on pipe wall
                    }
                }
            }

            // Each later row starts from the previous row's end. Every row, the first included,
            // then gets its end computed from its own start.
            if (designMethod == DesignMethod.InvertElesAgainstString)
            {
                // Row 1 has no previous row, so its start comes from the Structure block above or
                // from OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK in the size-shape block.
                if (row > 1)
                {
                    if (pipeMethod == PipeMethod.CenterLineOnly)
                    {
                        // The start is built from ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ of row - 1
                        // and CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD of this row. For example, row 3
                        // reads the end of row 2. A change in one row therefore carries through
                        // every later row on recalculation.
                        cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address
                            + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + cells[row, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Address;
                    }
                    else if (pipeMethod == PipeMethod.PipeCrown)
                    {
                        // Finds the first position of currentPipe in parts and takes the previous
                        // pipe from two places back, which assumes exactly one other part sits
                        // between consecutive pipes. For parts = [Structure, Pipe A, Structure,
                        // Pipe B], B is at index 3 and parts[1], pipe A, becomes the previous
                        // pipe.
                        Int32 IndexCurrPipe = parts.IndexOf(currentPipe);//check for pipe couplings
                        // If currentPipe is missing (IndexOf gives -1) or sits at index 0 or 1,
                        // the index is negative and the list throws ArgumentOutOfRangeException.
                        // If the part two places back is not a Pipe, the as cast yields null and
                        // reading its InnerDiameterOrWidth below throws NullReferenceException.
                        Pipe apPrevPipe = parts[IndexCurrPipe - 2] as Pipe;

                        // Chains column 27 of this row to column 30 of row - 1 and to
                        // CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD. It then appends a term holding
                        // both the current and the previous pipe's InnerDiameterOrWidth as literal
                        // numbers, so a size change between the two pipes enters the start value.
                        cells[row, 27].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row - 1, 30].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + cells[row, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4012) + currentPipe.InnerDiameterOrWidth.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + apPrevPipe.InnerDiameterOrWidth.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(794); //invert will be calculated based on pipe crown/ coord on pipe wall
                    }
                    else if (pipeMethod == PipeMethod.PipeTop)
                    {
                        // Same lookup as the PipeCrown case, with the same precondition on where
                        // currentPipe sits and on the type of the part two places back.
                        Int32 IndexCurrPipe = parts.IndexOf(currentPipe);//check for pipe couplings
                        Pipe apPrevPipe = parts[IndexCurrPipe - 2] as Pipe;

                        // Same chain as PipeCrown but on columns 28 and 31 of row - 1. It also
                        // appends a second pair of literal terms from both pipes' WallThickness
                        // after the InnerDiameterOrWidth pair.
                        cells[row, 28].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row - 1, 31].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + cells[row, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4012) + currentPipe.InnerDiameterOrWidth.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + apPrevPipe.InnerDiameterOrWidth.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4022) + currentPipe.WallThickness.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + apPrevPipe.WallThickness.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(794); //invert will be calculated based on pipe top/ coord on pipe wall
                    }
                }

                //Invert elevation/slope value setup
                if (pipeMethod == PipeMethod.CenterLineOnly)
                {
                    // The end ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ comes from this row's start
                    // plus CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP and
                    // BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN. In the Elevations branch the
                    // dependency runs the other way: CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP is
                    // computed from the end, the start and BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN.
                    cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address +
                        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + cells[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Address
                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4034) + cells[row, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].Address;
                }
                else if (pipeMethod == PipeMethod.PipeCrown)
                {
                    // PipeCrown keeps its end on column 30, derived from start column 27 with the
                    // same two row terms. The size-shape block later derives
                    // ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ and column 31 from column 30.
                    cells[row, 30].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 27].Address +
                        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + cells[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Address
                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4034) + cells[row, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].Address; // invert will be calculated based on pipe crown/ coord on pipe wall
                }
                else if (pipeMethod == PipeMethod.PipeTop)
                {
                    // PipeTop does the same on end column 31 from start column 28. The size-shape
                    // block then derives the other end cells from column 31.
                    cells[row, 31].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 28].Address +
                        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + cells[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Address
                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4034) + cells[row, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].Address; // invert will be calculated based on pipe top/ coord on pipe wall
                }
            }
            else if (designMethod == DesignMethod.SlopesMatchCrowns)
            {
                // Chains rows the same way as InvertElesAgainstString but with more terms in each
                // start formula.
                if (row > 1)
                {
                    // The lookup runs before the pipe method is tested. For every pipe method
                    // here, currentPipe must therefore sit at index 2 or later with a Pipe two
                    // places before it, or the same exceptions as in the InvertElesAgainstString
                    // branch follow.
                    Int32 IndexCurrPipe = parts.IndexOf(currentPipe);//check for pipe couplings as they are added to the array of parts
                    Pipe apPrevPipe = parts[IndexCurrPipe - 2] as Pipe;

                    if (pipeMethod == PipeMethod.CenterLineOnly)
                    {
                        // Besides the previous end and CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD, the
                        // start adds this row's BBDFHMKHLMHFFIPPBCMJKOLDLAKGOIHJMKHJ and a term
                        // from KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC of row - 1 and of this row. It
                        // also adds the value DGOJFCFLLIEGBLGAIIPHOAHHJGOHDDIGNJEN has at this
                        // moment, written in as literal text.
                        cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row - 1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + cells[row, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + cells[row, BBDFHMKHLMHFFIPPBCMJKOLDLAKGOIHJMKHJ].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4052) + cells[row - 1, KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + cells[row, KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4060) + DGOJFCFLLIEGBLGAIIPHOAHHJGOHDDIGNJEN.ToString();
                    }
                    else if (pipeMethod == PipeMethod.PipeCrown)
                    {
                        // PipeCrown form of the same chain, reading column 30 of row - 1, then
                        // adding the current and previous InnerDiameterOrWidth term.
                        cells[row, 27].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row - 1, 30].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + cells[row, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + cells[row, BBDFHMKHLMHFFIPPBCMJKOLDLAKGOIHJMKHJ].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4052) + cells[row - 1, KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + cells[row, KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4060) + DGOJFCFLLIEGBLGAIIPHOAHHJGOHDDIGNJEN.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4012) + currentPipe.InnerDiameterOrWidth.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + apPrevPipe.InnerDiameterOrWidth.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(794); // invert will be calculated based on pipe crown/ coord on pipe wall
                    }
                    else if (pipeMethod == PipeMethod.PipeTop)
                    {
                        // PipeTop form, reading column 31 of row - 1 and appending both the
                        // InnerDiameterOrWidth pair and the WallThickness pair.
                        cells[row, 28].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row - 1, 31].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + cells[row, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + cells[row, BBDFHMKHLMHFFIPPBCMJKOLDLAKGOIHJMKHJ].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4052) + cells[row - 1, KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + cells[row, KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC].Address
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4060) + DGOJFCFLLIEGBLGAIIPHOAHHJGOHDDIGNJEN.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4012) + currentPipe.InnerDiameterOrWidth.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + apPrevPipe.InnerDiameterOrWidth.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4022) + currentPipe.WallThickness.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + apPrevPipe.WallThickness.ToString()
                                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(794); // invert will be calculated based on pipe top/ coord on pipe wall
                    }
                }

                //Invert elevation/slope value setup
                if (pipeMethod == PipeMethod.CenterLineOnly)
                {
                    // Same end formula as the InvertElesAgainstString branch. The two chained
                    // design methods differ only in how the start of rows after the first is
                    // built.
                    cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address +
                        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + cells[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Address
                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4034) + cells[row, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].Address;
                }
                else if (pipeMethod == PipeMethod.PipeCrown)
                {
                    // End column 30 follows start column 27, as in the other chained method.
                    cells[row, 30].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 27].Address +
                        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + cells[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Address
                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4034) + cells[row, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].Address; // invert will be calculated based on pipe crown/ coord on pipe wall
                }
                else if (pipeMethod == PipeMethod.PipeTop)
                {
                    // End column 31 follows start column 28, as in the other chained method.
                    cells[row, 31].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 28].Address +
                        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + cells[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Address
                        + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4034) + cells[row, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].Address; // invert will be calculated based on pipe top/ coord on pipe wall
                }
            }
            else if (designMethod == DesignMethod.Elevations)
            {
                //Invert elevation/slope value setup
                cells[row, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4068) + cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address +
                    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address
                    + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4060) + cells[row, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].Address
                    + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4078);
            }

            //Pipe SizeShapeInformation
            if (designMethod == DesignMethod.InvertElesAgainstString || designMethod == DesignMethod.SlopesMatchCrowns)
            {
                // From the cells the pipe method treats as drivers, fills the remaining start and
                // end cells with terms in InnerDiameterOrWidth and WallThickness.
                // OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK is linked on the start side and
                // KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM on the end side.
                if (pipeMethod == PipeMethod.CenterLineOnly)
                {
                    // When the run opens with a pipe, nothing above gave row 1 a start formula, so
                    // the start reads OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK. In the last branch the
                    // link runs the other way. The branches exclude each other, so the two cells
                    // never refer to each other in a loop.
                    if (parts[0] is Pipe && row == 1)
                    {
                        cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Address;
                    }
                    else if (parts[0].PartType == PartType.VerticalBend && row == 1)
                    {
                        // OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK gets the start cell's current Value
                        // as constant text, not as a reference, so it keeps that number even if
                        // the start changes. Nothing earlier in this method sets the start for
                        // this case, so its value must already be in the sheet. The vertical-bend
                        // pass at the end then points the start back at this cell.
                        cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Formula = cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Value.ToString();
                    }
                    else
                    {
                        // For row 1 after a Structure, and for every later row,
                        // OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK mirrors the start, so it shows the
                        // chained value.
                        cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address;
                    }

                    // Column 27 follows the start with an InnerDiameterOrWidth term. Column 28
                    // follows it with InnerDiameterOrWidth and WallThickness terms.
                    cells[row, 27].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.InnerDiameterOrWidth.ToString();
                    cells[row, 28].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.InnerDiameterOrWidth.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.WallThickness.ToString();
                    // KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM mirrors the end, as
                    // OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK mirrors the start.
                    cells[row, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address;
                    // The end side repeats the start pattern: columns 30 and 31 are derived from
                    // ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ.
                    cells[row, 30].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.InnerDiameterOrWidth.ToString();
                    cells[row, 31].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.InnerDiameterOrWidth.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.WallThickness.ToString();
                }
                else if (pipeMethod == PipeMethod.PipeCrown)
                {
                    // Here column 27 drives the start side and column 30 the end side. The other
                    // four cells are derived from them.
                    if (parts[0] is Pipe && row == 1)
                    {
                        cells[row, 27].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Address;
                    }
                    else if (parts[0].PartType == PartType.VerticalBend && row == 1)
                    {
                        // Same value snapshot as in CenterLineOnly, taken from column 27 for this
                        // pipe method.
                        cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Formula = cells[row, 27].Value.ToString();
                    }
                    else
                    {
                        cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 27].Address;
                    }

                    // The centre start is derived from column 27 with an InnerDiameterOrWidth
                    // term, and column 28 with a WallThickness term.
                    cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 27].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.InnerDiameterOrWidth.ToString();
                    cells[row, 28].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 27].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.WallThickness.ToString();
                    // End side: KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM mirrors column 30, and
                    // ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ and column 31 are derived from it the
                    // same way as on the start side.
                    cells[row, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 30].Address;
                    cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 30].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.InnerDiameterOrWidth.ToString();
                    cells[row, 31].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 30].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.WallThickness.ToString();
                }
                else if (pipeMethod == PipeMethod.PipeTop)
                {
                    // Here column 28 drives the start side and column 31 the end side.
                    if (parts[0] is Pipe && row == 1)
                    {
                        cells[row, 28].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Address;
                    }
                    else if (parts[0].PartType == PartType.VerticalBend && row == 1)
                    {
                        // Same value snapshot, taken from column 28.
                        cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Formula = cells[row, 28].Value.ToString();
                    }
                    else
                    {
                        cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 28].Address;
                    }

                    // The centre start needs both InnerDiameterOrWidth and WallThickness terms
                    // from column 28. Column 27 needs only the WallThickness term.
                    cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 28].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.InnerDiameterOrWidth.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.WallThickness.ToString();
                    cells[row, 27].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 28].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.WallThickness.ToString();
                    // The end side mirrors the start side, working from column 31.
                    cells[row, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 31].Address;
                    cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 31].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.InnerDiameterOrWidth.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.WallThickness.ToString();
                    cells[row, 30].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 31].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.WallThickness.ToString();
                }
            }
            else
            {
                // Elevations has no chaining. Each row's start follows
                // OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK and its end follows
                // KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM, so a row's values depend only on those two
                // cells and the pipe's dimensions.
                if (pipeMethod == PipeMethod.CenterLineOnly)
                {
                    // The start is a plain reference to OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK, and
                    // columns 27 and 28 follow it as in the chained methods.
                    cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Address;
                    cells[row, 27].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.InnerDiameterOrWidth.ToString();
                    cells[row, 28].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.InnerDiameterOrWidth.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.WallThickness.ToString();
                    // The end is a plain reference to KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM, and
                    // columns 30 and 31 follow it.
                    cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Address;
                    cells[row, 30].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.InnerDiameterOrWidth.ToString();
                    cells[row, 31].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.InnerDiameterOrWidth.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.WallThickness.ToString();
                }
                else if (pipeMethod == PipeMethod.PipeCrown)
                {
                    // The start cell refers to column 27 before column 27 is written. Write order
                    // does not change results, because each formula is evaluated on recalculation;
                    // only the last formula written to a cell counts.
                    cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 27].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.InnerDiameterOrWidth.ToString();
                    // Column 27 takes the row's given start from
                    // OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK.
                    cells[row, 27].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Address;
                    cells[row, 28].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 27].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.WallThickness.ToString();
                    cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 30].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.InnerDiameterOrWidth.ToString();
                    // Column 30 takes the row's given end from
                    // KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM. ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ
                    // and column 31 are derived from it.
                    cells[row, 30].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Address;
                    cells[row, 31].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 30].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.WallThickness.ToString();
                }
                else if (pipeMethod == PipeMethod.PipeTop)
                {
                    // The centre start is derived from column 28 with both InnerDiameterOrWidth
                    // and WallThickness terms, matching the PipeTop size-shape formulas of the
                    // chained methods.
                    cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 28].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.InnerDiameterOrWidth.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.WallThickness.ToString();
                    cells[row, 27].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 28].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.WallThickness.ToString();
                    // Column 28 takes the row's given start from
                    // OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK.
                    cells[row, 28].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Address;
                    cells[row, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 31].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.InnerDiameterOrWidth.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.WallThickness.ToString();
                    cells[row, 30].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 31].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.WallThickness.ToString();
                    // Column 31 takes the row's given end from
                    // KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM.
                    cells[row, 31].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Address;
                }
            }

            // Runs after every design method's blocks, so for row 1 behind a vertical bend its
            // formulas replace the start-side formulas written above, while the end-side cells
            // keep theirs. In the chained methods this makes the start follow the snapshot stored
            // in OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK. Because the end there is derived from the
            // start, the end follows that snapshot too.
            if (parts[0].PartType == PartType.VerticalBend && row == 1) // for vertical bend it will be replaced with first pipe, must be changed back
            {
                // These are the same start formulas the Elevations branch writes. For Elevations,
                // rewriting them leaves the result unchanged.
                if (pipeMethod == PipeMethod.CenterLineOnly)
                {
                    // The start reads OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK, replacing the
                    // reference written in the size-shape block. Columns 27 and 28 are rebuilt
                    // from it.
                    cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Address;
                    cells[row, 27].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.InnerDiameterOrWidth.ToString();
                    cells[row, 28].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.InnerDiameterOrWidth.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.WallThickness.ToString();

                }
                else if (pipeMethod == PipeMethod.PipeCrown)
                {
                    // Column 27 is again the driver, now read from
                    // OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK. The centre start and column 28 are
                    // derived from it as before.
                    cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 27].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.InnerDiameterOrWidth.ToString();
                    cells[row, 27].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Address;
                    cells[row, 28].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 27].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678) + currentPipe.WallThickness.ToString();

                }
                else if (pipeMethod == PipeMethod.PipeTop)
                {
                    // Column 28 is again the driver, now read from
                    // OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK. The centre start and column 27 are
                    // derived from it with the current pipe's dimensions.
                    cells[row, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 28].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.InnerDiameterOrWidth.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.WallThickness.ToString();
                    cells[row, 27].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, 28].Address + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3746) + currentPipe.WallThickness.ToString();
                    cells[row, 28].Formula = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3740) + cells[row, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Address;
                }
            }
        }
    }
}
