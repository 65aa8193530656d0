/*
 * Builds a design table of structures and pipes in the active SpreadsheetGear worksheet from the
 * part-property list, in list order. Under a workbook-set lock it unprotects and wipes the sheet,
 * writes the headers, then walks the list once. A structure writes row i without advancing it, and
 * the next pipe writes into the same row and then advances i, so a row pairs a structure with the
 * pipe after it. Helper routines then add per-column formulas, colors, connection data and
 * borders, and for some editions user-edited invert or sump formulas kept in EditedCells and
 * EditedFormulas are put back. Finally the header row is locked, the sheet is protected again, and
 * any exception is logged rather than rethrown.
 */
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Civil.DatabaseServices.Styles;
using static TELBEZO.CIM.PipeDesigner.DesignMethodDescriptions.DesignMethodValueDescriptions;
using static TELBEZO.CIM.PipeDesigner.DesignMethodDescriptions;
using System.Reflection;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class SpreadsheetGearFunctions
    {
        /// <summary>
        /// Main function to create the spreadsheet based off of the selected parts in the AutoCAD drawing
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ProcessCApartsElevations(WorkbookView view, List<Part> parts, List<PartProperties> PartProps, DesignMethod method, ConstantMethod constant, StructureMethod smethod, PipeMethod p, bool tracefeet, decimal v1constant, decimal Constant, bool isRepeat = false)
        {
            if (view == null)
            {
                // Both null checks throw an ArgumentException whose message is only the declaring
                // class name; GetCurrentMethod reports this method because the NoInlining
                // attribute keeps it from being folded into a caller.
                throw new ArgumentException(MethodBase.GetCurrentMethod().DeclaringType.FullName);
            }
            if (PartProps == null)
            {
                throw new ArgumentException(MethodBase.GetCurrentMethod().DeclaringType.FullName);
            }

            IWorksheet worksheet = null;

            IWorkbook workbook = view.ActiveWorkbook; //We get the current workbook

            
            // The lock is taken before the try, so the finally block releases exactly this lock
            // even when filling the sheet throws partway through.
            workbook.WorkbookSet.GetLock();

            try
            {
                view.ActiveWorkbookWindowInfo.ActiveWorksheet.WindowInfo.DisplayHeadings = false; //Hides the column and row headings in the spreadsheet
                view.ActiveWorkbookWindowInfo.DisplayHorizontalScrollBar = true; //Unhides the horizontal scroll bar at the bottom
                view.ActiveWorkbookWindowInfo.DisplayWorkbookTabs = false; //Hides the default tabs that spreadsheetgear creates

                worksheet = workbook.ActiveWorksheet; //Gets the active worksheet
                // UsedRange is captured before the sheet is cleared, so rng keeps the previous
                // table's size; the unlock below and the edited-formula loops near the end both
                // use that old row count.
                IRange rng = worksheet.UsedRange; //Gets the number of rows and columns used in the current spreadsheet

                // The sheet must be unprotected before cells can be unlocked, cleared and
                // rewritten; it is protected again at the end of the try block.
                worksheet.Unprotect("telbezo"); //Unlocks the protected cells in the spreadsheet
                worksheet.Cells[0, 0, rng.RowCount - 1, rng.ColumnCount - 1].Locked = false; //Unlocks the cells
                worksheet.UsedRange.Clear(); //Clears the used portion of the spreadsheet
                worksheet.Cells.ClearContents(); //Clears the contents of the used portion of the spreadsheet
                worksheet.Cells.ClearFormats(); //Clears the formatting of the used portion of the spreadsheet

                IRange cells = worksheet.Cells;

                // Headers occupy row 0 and depend on the pipe method, which is why data rows start
                // at 1.
                SetHeaders(worksheet, p);

                // i is the sheet row being filled; it advances only after a pipe, never after a
                // structure.
                int i = 1;

                // Only pipe entries are counted; the count is handed to SetHeaderIndex for each
                // structure.
                int partsCount = PartProps.Count(pp => pp.IsPipe());
                cells[(i), 0].EntireRow.RowHeight = 28.9;

                // Counter collects the rows of junction structures for this build, so rows from an
                // earlier build are dropped first.
                Counter.Clear();

                foreach (PartProperties partProps in PartProps)
                {
                    if (partProps.IsStructure())
                    {

                        // Top alignment is set over the structure's span of the shared row; the
                        // pipe that later writes this row sets bottom alignment on its own span.
                        cells[(i), CONSTNAME, (i), CONSTPIPENAME].VerticalAlignment = VAlign.Top;
                        cells[(i), CONSTCOMMENTS, (i), CONSTVERTICALMINDEPTH].VerticalAlignment = VAlign.Top;


                        cells[(i), 0].EntireRow.RowHeight = 28.9;                       
                        cells[(i), CONSTNAME].Value = partProps.GetPartName();
                        cells[(i), CONSTDESCRIPTION].Value = partProps.Description;
                        cells[(i), CONSTSIZE].Value = partProps.GetSize();
                        cells[(i), CONSTINVERT].Value = RoundTo(partProps.Invert, 8); //rounding the invert to the number of decimals
                        // Like the invert and sump, the discharge invert is rounded to 8 decimals
                        // before it is stored.
                        cells[(i), CONSTDISCHARGEINVERT].Value = RoundTo(partProps.GetDownstreamInvert(), 8);
                        cells[(i), CONSTSUMP].Value = RoundTo(partProps.Sump, 8); //also rounding the sump number

                        // The first structure always takes its stored drop; later ones depend on
                        // the method and edition flags, and the first and last structures have
                        // this cell cleared again further down.
                        if (PartProps.First() == partProps)
                        {
                            cells[(i), CONSTDROP].Value = RoundTo(partProps.Drop, 8);
                        }
                       
                        else if (method == DesignMethod.ValleysMatchCrowns && MainForm.EngineeringArchitect)
                        {
                            // For ValleysMatchCrowns under EngineeringArchitect, the last
                            // structure keeps its stored drop, while an interior one derives its
                            // drop from the pipes on either side.
                            if (PartProps.Last() == partProps)
                            {
                                cells[(i), CONSTDROP].Value = RoundTo(partProps.Drop, 8);
                            }
                            else if (i > 1)
                            {
                                int currIndex = PartProps.IndexOf(partProps);
                                // Neighbours are taken by list position, so the entries directly
                                // before and after an interior structure are used as its incoming
                                // and outgoing pipes.
                                PartProperties previousPP = PartProps[currIndex - 1];
                                PartProperties nextPP = PartProps[currIndex + 1];

                                if (previousPP.DownstreamParcelPartHandle == nextPP.DownstreamParcelPartHandle || partProps.IsDrop2()) //If they are equal or a drop structyre is part of the method calculations, do this
                                {
                                    // Drop is the previous pipe's outlet invert minus the next
                                    // pipe's inlet invert, e.g. 101.20 − 100.95 = 0.25.
                                    cells[(i), CONSTDROP].Value = RoundTo(previousPP.Invert2 - nextPP.Invert1, 8);

                                }
                                else if(previousPP.Invert2 > nextPP.Invert1) // If the invert 2 of the pervious pipe is greater that the invert 1 of the next pipe, do this 
                                {
                                    // Example: previous Invert2 101.20, structure invert 100.90
                                    // and sump 0.10 give 101.20 − 101.00 = 0.20.
                                    cells[(i), CONSTDROP].Value = RoundTo(previousPP.Invert2 - (partProps.Invert + partProps.Sump), 8);

                                }
                                else //If the invert 2 of the previous pipe is less than the invert 1 of the next pipe, factor in the sump and the change between the invert 2 of the previous pipe and the invert of the next pipe
                                {
                                    // Example: Invert2 100.80, next Invert1 100.95, invert 100.50,
                                    // sump 0.10 give 100.80 − 100.60 = 0.20, plus (100.80 −
                                    // 100.95) = −0.15, so the drop is 0.05.
                                    cells[(i), CONSTDROP].Value = RoundTo(previousPP.Invert2 - (partProps.Invert + partProps.Sump) + (previousPP.Invert2 - nextPP.Invert1), 8);

                                }
                            }
                        }
                        else if (method == DesignMethod.SlopesMatchCrowns && (MainForm.EngineeringArchitect || MainForm.StAcademy && method == DesignMethod.SlopesMatchCrowns || method == DesignMethod.SlopesMatchCrowns && MainForm.NetworkSurveyor))
                        {
                            // The condition above holds only for SlopesMatchCrowns with at least
                            // one of EngineeringArchitect, StAcademy or NetworkSurveyor set; as in
                            // the previous branch, the last structure keeps its stored drop.
                            if (PartProps.Last() == partProps)
                            {
                                cells[(i), CONSTDROP].Value = RoundTo(partProps.Drop, 8);
                            }
                            else if (i > 1)
                            {
                                int currpipeOIndex = PartProps.IndexOf(partProps);
                                PartProperties prevpp = PartProps[currpipeOIndex - 1];
                                PartProperties nextpp = PartProps[currpipeOIndex + 1];

                                if (prevpp.DownstreamParcelPartHandle == nextpp.DownstreamParcelPartHandle)
                                {
                                    // When both neighbours share the same
                                    // DownstreamParcelPartHandle value, drop is crown to crown:
                                    // previous Crown2 minus next Crown1.
                                    cells[(i), CONSTDROP].Value = RoundTo(prevpp.Crown2 - nextpp.Crown1, 8);
                                }
                                else if (constant == ConstantMethod.DropConstant)
                                {
                                    // DropConstant writes v1constant as is, with no rounding,
                                    // converting the decimal to double through a current-culture
                                    // string round trip.
                                    cells[(i), CONSTDROP].Value = (double)double.Parse(v1constant.ToString());
                                }
                                else if (constant == ConstantMethod.FactorConstant)
                                {
                                    // FactorConstant starts from the crown difference and adds
                                    // terms built from the neighbours' DownstreamParcelPartHandle
                                    // difference, scaled by LengthFactor and Constant, rounded to
                                    // 8 decimals.
                                    cells[(i), CONSTDROP].Value = RoundTo(prevpp.Crown2 - nextpp.Crown1 + (((nextpp.DownstreamParcelPartHandle - prevpp.DownstreamParcelPartHandle) / LengthFactor) + ((prevpp.DownstreamParcelPartHandle - nextpp.DownstreamParcelPartHandle) / LengthFactor) * (double)Constant), 8); //Else create the drop constant
                                }
                            }

                        }
                        else
                        {
                            // Any other method or edition combination uses the structure's stored
                            // drop.
                            cells[(i), CONSTDROP].Value = RoundTo(partProps.Drop, 8);
                        }

                        cells[(i), CONSTSTATION].Value = partProps.Station;
                        cells[(i), CONSTOFFSETDISTANCE].Value = RoundTo(partProps.Offset, 8);

                        // The factor column is computed only for SlopesMatchCrowns; 0 is written
                        // first and overwritten on every path below.
                        if(method == DesignMethod.SlopesMatchCrowns)
                        {
                            cells[i, CONSTFACTOR].VerticalAlignment = VAlign.Top;
                            cells[i, CONSTFACTOR].Value = 0d;

                            // result stays at 1 only when the neighbours differ and constant is
                            // neither DropConstant nor FactorConstant.
                            double result = 1;
                            if (i > 1 && PartProps.Last() != partProps)
                            {
                                if (MainForm.EngineeringArchitect == true || MainForm.NetworkSurveyor == true || MainForm.StAcademy == true)
                                {
                                    int currpipeOIndex = PartProps.IndexOf(partProps);
                                    PartProperties prevpp = PartProps[currpipeOIndex - 1];
                                    PartProperties nextpp = PartProps[currpipeOIndex + 1];

                                    if (prevpp.DownstreamParcelPartHandle != nextpp.DownstreamParcelPartHandle)
                                    {
                                        // Whether or not the drop column is locked, DropConstant
                                        // derives the factor from the drop and v1constant, and
                                        // FactorConstant takes Constant directly.
                                        if (cells[(i), CONSTDROP].EntireColumn.Locked)
                                        {
                                            if (constant == ConstantMethod.DropConstant)
                                            {
                                                // The factor is LengthFactor times the drop-based
                                                // difference, divided by the neighbours'
                                                // DownstreamParcelPartHandle difference; the
                                                // enclosing inequality check keeps that divisor
                                                // nonzero.
                                                result = LengthFactor * (prevpp.Crown2 - (double)v1constant + partProps.Drop - prevpp.Crown2) / (nextpp.DownstreamParcelPartHandle - prevpp.DownstreamParcelPartHandle); //Create the factor
                                            }
                                            else if (constant == ConstantMethod.FactorConstant)
                                            {
                                                result = double.Parse(Constant.ToString());
                                            }
                                        }
                                        else if (constant == ConstantMethod.DropConstant) //Do the same on the else except for the second part
                                        {
                                            result = LengthFactor * (prevpp.Crown2 - (double)v1constant + partProps.Drop - prevpp.Crown2) / (nextpp.DownstreamParcelPartHandle - prevpp.DownstreamParcelPartHandle); //Create the factor
                                        }
                                        else if (constant == ConstantMethod.FactorConstant)
                                        {
                                            result = double.Parse(Constant.ToString());
                                        }
                                    }
                                    else
                                    {
                                        // Neighbours with equal DownstreamParcelPartHandle values
                                        // take Constant as the factor.
                                        result = double.Parse(Constant.ToString());
                                    }

                                    cells[(i), CONSTFACTOR].Value = RoundTo(result, 8);
                                }
                                else
                                {
                                    // Without any of the three edition flags, the stored factor is
                                    // shown instead.
                                    cells[(i), CONSTFACTOR].Value = RoundTo(partProps.Factor, 8);
                                }

                                
                            }
                            
                            else
                            {
                                // Structures before the first pipe row, and the last structure,
                                // get Constant; for the first and last list entries this is
                                // cleared again below.
                                cells[(i), CONSTFACTOR].Value = (double)double.Parse(Constant.ToString());
                            }
                        }
                        else
                        {
                            cells[(i), CONSTFACTOR].Value = RoundTo(partProps.Factor, 8);
                        }                      
                        

                        // Only the last structure writes a comment, because every other structure
                        // shares its row with a pipe that writes its own comment into this column.
                        if (PartProps.Last().Equals(partProps))
                        {
                            cells[i, CONSTCOMMENTS].Value = partProps.GetComment();
                        }

                        int currIndex2 = PartProps.IndexOf(partProps);
                        // SetHeaderIndex receives both the list index and the sheet row, because
                        // the two differ once pipes and structures share rows.
                        SetHeaderIndex(worksheet, parts, currIndex2, i, partsCount, method, smethod, p);

                        // A negative sump on the last structure is folded into its invert. For
                        // example, invert 100.50 with sump −0.20 becomes invert 100.30 with sump
                        // 0, and the previous list entry is given the same invert and a zero sump.
                        // Values are read back from the cells, so the rounded figures are used.
                        if (cells[i, CONSTSUMP].Value != null && PartProps.Last() == partProps)
                        {
                            double sumpNumber = double.Parse((cells[i, CONSTSUMP].Value).ToString());

                            if (sumpNumber < 0)
                            {

                                double normalizedSumpNumber = Math.Abs(sumpNumber);
                                double invert = double.Parse((cells[i, CONSTINVERT].Value).ToString());
                                invert -= normalizedSumpNumber;

                                int pipeIndex2 = PartProps.IndexOf(partProps);
                                // With a single entry there is no previous entry to update, so
                                // only the cells are changed.
                                if (PartProps.Count > 1)
                                {
                                    PartProperties prevpp2 = PartProps[pipeIndex2 - 1];
                                    prevpp2.Invert = invert;
                                    prevpp2.Sump = 0;
                                }


                                cells[i, CONSTINVERT].Value = RoundTo(invert, 8);
                                cells[i, CONSTSUMP].Value = 0;
                            }

                            
                        }


                        // The handle's numeric value is stored as text with General format so it
                        // appears as written; structures use column 24 and pipes use column 25 of
                        // the same row.
                        cells[i, 24].NumberFormat = "General";
                        cells[i, 24].Value = ((long)partProps.PARTHANDLE.OldIdPtr).ToString();


                        // The first and last entries lose drop, factor and the second comment
                        // column, overriding whatever was written above.
                        if (PartProps.First().Equals(partProps) || PartProps.Last().Equals(partProps))
                        {
                            cells[i, CONSTDROP].ClearContents();
                            cells[i, CONSTFACTOR].ClearContents();
                            cells[i, CONSTCOMMENTS1].ClearContents();
                        }

                        // Rows whose structure is a junction are recorded in Counter for the later
                        // column and color routines.
                        Autodesk.Civil.DatabaseServices.Structure referensStructure = GetReferensStructure(partProps);
                        //START Counter for the Structure

                        if (referensStructure.PartType == PartType.StructJunction)
                        {
                            Counter.Add(i);
                        }

                        //END Counter for the Structure
                        SETEXTRADATA(worksheet, parts, referensStructure, i, method, tracefeet, partProps.Sump, partProps.Drop, partProps);
                    }
                    else //else it must be a pipe
                    {
                        // The pipe sets bottom alignment over its span of the row it shares with
                        // the preceding structure.
                        cells[(i), CONSTPIPENAME, (i), CONSTCOMMENTS].VerticalAlignment = VAlign.Bottom;
                        cells[(i), CONSTCOMMENTS, (i), CONSTVERTICALMINDEPTH].VerticalAlignment = VAlign.Top;
                        
                        cells[i, CONSTPIPENAME].Value = partProps.GetPartName();
                        cells[i, CONSTDESCRIPTION1].Value = partProps.GetDownstreamParcelName();
                        cells[i, CONSTDESCRIPTION2].Value = partProps.GetUpstreamParcelName();


                        // Under Elevations every pipe fills the elevation columns; under other
                        // methods only a pipe that is the first list entry does, and the rest are
                        // left empty here. The pipe method picks invert, crown or top values.
                        if (method == DesignMethod.Elevations || PartProps.First() == partProps)
                        {
                            if (p == PipeMethod.PipeInvert)
                            {
                                cells[i, CONSTELEVATION1].Value = partProps.Invert1;
                                cells[i, CONSTELEVATION2].Value = partProps.Invert2;
                            }
                            else if (p == PipeMethod.PipeCrown)
                            {
                                cells[i, CONSTELEVATION1].Value = partProps.Crown1;
                                cells[i, CONSTELEVATION2].Value = partProps.Crown2;
                            }
                            else if (p == PipeMethod.PipeTop)
                            {
                                cells[i, CONSTELEVATION1].Value = partProps.Top1;
                                cells[i, CONSTELEVATION2].Value = partProps.Top2;
                            }
                        }
                       

                        // Slope and distance are rounded to 8 decimals like the other numeric
                        // cells.
                        cells[i, CONSTSLOPE].Value = RoundTo(partProps.Slope, 8);
                        cells[i, CONSTDISTANCE].Value = RoundTo(partProps.Distance, 8);
                        cells[i, CONSTVELOCITY].Value = RoundTo(partProps.DownstreamParcelPartHandle, 8);
                        cells[i, CONSTFLOWQUANTITY].Value = RoundTo(partProps.ParcelLength(), 8);
                        cells[i, CONSTDIAMETER].Value = RoundTo(partProps.ParcelArea(), 8);
                                           
                        cells[i, CONSTCOMMENTS].Value = partProps.GetComment();

                        // Invert, crown and top values for both pipe ends are written: inlet
                        // values at CONSTINVERT1, 27 and 28, outlet values at CONSTINVERT2, 30 and
                        // 31.
                        cells[i, CONSTINVERT1].Value = RoundTo(partProps.Invert1, 8);
                        cells[i, 27].Value = RoundTo(partProps.Crown1, 8);
                        cells[i, 28].Value = RoundTo(partProps.Top1, 8);
                        cells[i, CONSTINVERT2].Value = RoundTo(partProps.Invert2, 8);
                        cells[i, 30].Value = RoundTo(partProps.Crown2, 8);
                        cells[i, 31].Value = RoundTo(partProps.Top2, 8);

                        Autodesk.Civil.DatabaseServices.Pipe pipe = GetPipe(partProps);

                        // pipesprofileCheck works on the same row and the drawing pipe resolved
                        // just above.
                        pipesprofileCheck(worksheet, i, parts, method, p, pipe);

                        // The sump cell checked here belongs to the structure written earlier on
                        // this shared row, so its negative sump is folded into its invert, and the
                        // list entry before this pipe receives the lowered invert and a zero sump.
                        if (cells[i, CONSTSUMP].Value != null)
                        {
                            double sumpNumber = double.Parse((cells[i, CONSTSUMP].Value).ToString());


                            if (sumpNumber < 0)
                            {
                                double normalizedSumpNumber = Math.Abs(sumpNumber);
                                double norm = double.Parse((cells[i, CONSTINVERT].Value).ToString());
                                norm -= normalizedSumpNumber;

                                int pipeIndex2 = PartProps.IndexOf(partProps);
                                PartProperties prevpp2 = PartProps[pipeIndex2 - 1];


                                prevpp2.Invert = norm;
                                prevpp2.Sump = 0;

                                cells[i, CONSTINVERT].Value = RoundTo(norm, 8);
                                cells[i, CONSTSUMP].Value = 0;
                            }
                        }

                        cells[i, 25].NumberFormat = "General";
                        cells[i, 25].Value = ((long)partProps.PARTHANDLE.OldIdPtr).ToString();

                        // Each pipe row gets a light-blue bottom edge, which marks where one
                        // structure-and-pipe pair ends.
                        cells[i, 0].EntireRow.Borders[BordersIndex.EdgeBottom].Color = Colors.LightBlue;

                        // PIPECOLUMNFUNCTIONS receives the unrounded inlet and outlet inverts from
                        // the part properties, not the rounded cell values.
                        PIPECOLUMNFUNCTIONS(worksheet, parts, pipe, i, method, tracefeet, partProps.Invert1, partProps.Invert2, partProps);

                        // Advancing here, and only here, makes the next structure start a new row.
                        i++;
                    }
                }


                // Column-level functions run once, after every row is written; isRepeat is passed
                // through to them.
                COLUMNFUNCTIONS(method, smethod, worksheet, parts, isRepeat);


                // Borders are colored over the whole used range first, and SETCELLCOLORS then
                // applies its fills on top.
                worksheet.UsedRange.Borders.Color = Colors.LightBlue;
                SETCELLCOLORS(worksheet, cells);

                IRange rowheight = worksheet.UsedRange.EntireRow;
                IRange collength = worksheet.UsedRange.EntireColumn;

                // Connection and destination information is added after colors, so it sees the
                // finished table.
                CONNECTINGDESTINATIONINFO(worksheet, parts, method, smethod);


                // Restoring edited formulas runs only when EngineeringArchitect, StandardEdition
                // and PremiumEdition are all false.
                if (!MainForm.EngineeringArchitect && (!MainForm.StandardEdition && !MainForm.PremiumEdition))
                {
                    // With StructureSump, an edited invert is put back as the input and the sump
                    // becomes a derived, locked formula.
                    if (smethod == StructureMethod.StructureSump)
                    {
                        // Row 0 is skipped as the header; the upper bound is the row count
                        // captured before the sheet was cleared.
                        for (int k = 1; k < rng.RowCount; k++)
                        {
                            // EditedCells and EditedFormulas are parallel lists, so the index of
                            // the cell gives the position of its saved formula.
                            if (EditedCells.Contains(cells[k, CONSTINVERT]))
                            {
                                // Each restored row unprotects the sheet and protects it again
                                // before the next row.
                                workbook.ActiveWorksheet.Unprotect("telbezo");
                                int SpindexinfoG = EditedCells.IndexOf(cells[k, CONSTINVERT]);
                                cells[k, CONSTINVERT].Locked = false;
                                cells[k, CONSTINVERT].Formula = EditedFormulas[SpindexinfoG].ToString();
                                cells[k, CONSTINVERT].Interior.Color = Colors.White;

                                // The first row has no previous pipe, so its sump formula is built
                                // only when an inlet invert is present.
                                if (k == 1)
                                {
                                    if (cells[k, CONSTINVERT1].ValueType != SpreadsheetGear.ValueType.Empty)
                                    {
                                        cells[k, CONSTSUMP].Formula = "=" + cells[k, CONSTINVERT1].Address + "+" + cells[k, CONSTINVERT].Address;
                                    }

                                }
                                else
                                {
                                    // The formula joins the previous row's outlet invert and this
                                    // row's inlet invert with the locale's list separator, then
                                    // adds the restored invert.
                                    cells[k, CONSTSUMP].Formula = "=" + cells[k - 1, CONSTINVERT2].Address + Common.GetListSeparator() + cells[k, CONSTINVERT1].Address + "+" + cells[k, CONSTINVERT].Address;
                                }


                                // Reading Value makes SpreadsheetGear evaluate the new sump
                                // formula. If the result is negative, the invert is lowered by
                                // that amount, which replaces the restored invert formula with a
                                // constant.
                                double result = double.Parse(cells[k, CONSTSUMP].Value.ToString());

                                if (result < 0)
                                {
                                    double newsumpfix = Math.Abs(result);

                                    double oldinvfix = double.Parse(cells[k, CONSTINVERT].Value.ToString());
                                    oldinvfix -= newsumpfix;

                                    cells[k, CONSTINVERT].Value = RoundTo(oldinvfix, 8);

                                }
                                // The derived sump is grayed and locked so only the invert stays
                                // editable.
                                cells[k, CONSTSUMP].Interior.Color = Colors.LightGray;
                                cells[k, CONSTSUMP].Locked = true;
                                workbook.ActiveWorksheet.Protect("telbezo");
                            }
                        }

                    }
                    else if (smethod == StructureMethod.StructureInvert) //If the selected declartion is adopt structure invert
                    {
                        // StructureInvert mirrors the sump case: an edited sump is restored, and
                        // the invert is derived from it and locked.
                        for (int k = 1; k < rng.RowCount; k++)
                        {
                            if (EditedCells.Contains(cells[k, CONSTSUMP]))
                            {
                                workbook.ActiveWorksheet.Unprotect("telbezo");
                                int SpindexinfoF = EditedCells.IndexOf(cells[k, CONSTSUMP]);
                                cells[k, CONSTSUMP].Locked = false;
                                cells[k, CONSTSUMP].Formula = EditedFormulas[SpindexinfoF].ToString();
                                cells[k, CONSTSUMP].Interior.Color = Colors.White;

                                if (k == 1)
                                {
                                    if (cells[k, CONSTINVERT1].ValueType != SpreadsheetGear.ValueType.Empty)
                                    {
                                        // On the first row the invert is the inlet invert plus the
                                        // restored sump, and only when an inlet invert is present.
                                        cells[k, CONSTINVERT].Formula = "=" + cells[k, CONSTINVERT1].Address + "+" + cells[k, CONSTSUMP].Address;
                                    }
                                }
                                else
                                {
                                    cells[k, CONSTINVERT].Formula = "=" + cells[k - 1, CONSTINVERT2].Address + Common.GetListSeparator() + cells[k, CONSTINVERT1].Address + "+" + cells[k, CONSTSUMP].Address;
                                }

                                // No negative-result adjustment is made here; the derived invert
                                // is only grayed and locked.
                                cells[k, CONSTINVERT].Interior.Color = Colors.LightGray;
                                cells[k, CONSTINVERT].Locked = true;
                                workbook.ActiveWorksheet.Protect("telbezo");
                            }

                        }
                    }

                    // Under Elevations with more than one entry, row 1 is handled again for both
                    // kinds of edit, regardless of the structure method.
                    if ((method == DesignMethod.Elevations && PartProps.Count > 1))
                    {
                        if (EditedCells.Contains(cells[1, CONSTINVERT]))
                        {
                            workbook.ActiveWorksheet.Unprotect("telbezo");
                            int SpindexinfoD = EditedCells.IndexOf(cells[1, CONSTINVERT]);
                            cells[1, CONSTINVERT].Locked = false;
                            cells[1, CONSTINVERT].Formula = EditedFormulas[SpindexinfoD].ToString();
                            cells[1, CONSTINVERT].Interior.Color = Colors.White;


                            // Row 1 has no previous pipe, so the sump is the inlet invert plus the
                            // restored invert.
                            cells[1, CONSTSUMP].Formula = "=" + cells[1, CONSTINVERT1].Address + "+" + cells[1, CONSTINVERT].Address;

                            double result = double.Parse(cells[1, CONSTSUMP].Value.ToString());

                            if (result < 0)
                            {
                                double newsumpfix = Math.Abs(result);

                                double oldinvfix = double.Parse(cells[1, CONSTINVERT].Value.ToString());
                                oldinvfix -= newsumpfix;
                                cells[1, CONSTINVERT].Value = RoundTo(oldinvfix, 8);
                            }
                            cells[1, CONSTSUMP].Interior.Color = Colors.LightGray;
                            cells[1, CONSTSUMP].Locked = true;
                            workbook.ActiveWorksheet.Protect("telbezo");
                        }

                        // If both cells of row 1 were edited, this block runs last, so the sump
                        // stays the input and the invert becomes the derived cell.
                        if (EditedCells.Contains(cells[1, CONSTSUMP]))
                        {
                            workbook.ActiveWorksheet.Unprotect("telbezo");
                            int SpindexinfoE = EditedCells.IndexOf(cells[1, CONSTSUMP]);
                            cells[1, CONSTSUMP].Locked = false;
                            cells[1, CONSTSUMP].Formula = EditedFormulas[SpindexinfoE].ToString();
                            cells[1, CONSTSUMP].Interior.Color = Colors.White;


                            cells[1, CONSTINVERT].Formula = "=" + cells[1, CONSTINVERT1].Address + "+" + cells[1, CONSTSUMP].Address;

                            cells[1, CONSTINVERT].Interior.Color = Colors.LightGray;
                            cells[1, CONSTINVERT].Locked = true;
                            workbook.ActiveWorksheet.Protect("telbezo");
                        }
                    }
                }

                // The edit lists are emptied so a later build does not apply these formulas again.
                EditedCells.Clear();
                EditedFormulas.Clear();
                // Border colors are applied after the restores, so restored cells receive the
                // final border styling too.
                BORDERCOLORSADBVBORDERDATA(workbook, cells);

                workbook.ActiveWorksheet.Unprotect("telbezo");

                // The header row is locked while the sheet is unprotected, then protection makes
                // it read-only.
                worksheet.Cells[0, 0].EntireRow.Locked = true;

                workbook.ActiveWorksheet.Protect("telbezo");               
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed; the caller gets no error, and the sheet
                // may be left partly filled and unprotected.
                Common.ErrorLogFunction(ex, MethodBase.GetCurrentMethod().DeclaringType.FullName); //Extra logging for returning the class and file/method error
            }
            finally 
            {
                // Releasing the lock here balances the GetLock taken before the try.
                workbook.WorkbookSet.ReleaseLock();
            }

        }
    }
}
