/*
 * Lays out a pipe-design worksheet with SpreadsheetGear: it shades fixed columns by design method,
 * aligns cells, sets header text, shows or hides and sizes columns, and freezes the panes. It also
 * draws section borders from the visible columns, offers a rounding helper, and sets a shared unit
 * factor from the active Civil 3D drawing. Every method addresses columns through integer index
 * members shared across this partial class. The border pass reads each column's Hidden flag when
 * it runs, so its output depends on the visibility already applied, such as the toggle in
 * FormatSpreadsheetGear.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.Civil3D.DataService.CivilObjectData;
using SpreadsheetGear;

namespace TELBEZO.CIM.PipeDesigner
{
    partial class SpreadsheetGearFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FormatSpreadsheetGear(DesignMethod designMethod, StructureMethod structureDesignMethod, IWorksheet sheet, List<Part> selectedObjects, bool print = false)
        {
            // Define used range lines
            IRange range = sheet.Cells;
            // RowCount of the used range also serves as the last row bound. Row 0 is the header,
            // so data rows run from 1 to usedRange - 1; for 10 used rows, rows 1 through 9 are
            // shaded.
            int usedRange = sheet.UsedRange.RowCount;

            // Shaded range lines
            range[1, DMJDODAILCBONILCOPOKNBKGDMNNJEABCLNJ, usedRange - 1, DMJDODAILCBONILCOPOKNBKGDMNNJEABCLNJ].Interior.Color = Colors.LightGray;
            range[1, ANDAOBMLGDOKAMLANNIPMBMPLLBOBKAJAFDA, usedRange - 1, ANDAOBMLGDOKAMLANNIPMBMPLLBOBKAJAFDA].Interior.Color = Colors.LightGray;
            range[1, BLPOAJALAIJCMMEHNNDCEHOJLDGKDPNGLIBO, usedRange - 1, BLPOAJALAIJCMMEHNNDCEHOJLDGKDPNGLIBO].Interior.Color = Colors.LightGray;
            range[1, ACFLEDHGLHGBGOOADEHANOIIBOCEJHNOJPFG, usedRange - 1, ACFLEDHGLHGBGOOADEHANOIIBOCEJHNOJPFG].Interior.Color = Colors.LightGray;
            range[1, MICHKPFMJJJEEBNKBLIHAIKJMKMJMPEDONIM, usedRange - 1, MICHKPFMJJJEEBNKBLIHAIKJMKMJMPEDONIM].Interior.Color = Colors.LightGray;
            range[1, HPHAPBDEPBDOGPAPCFGMOLGPCPKJGODJGHIG, usedRange - 1, HPHAPBDEPBDOGPAPCFGMOLGPCPKJGODJGHIG].Interior.Color = Colors.LightGray;
            range[1, BHNHNOEKNLAHNIOHAKHOPCMFEHKPDBLNLMEO, usedRange - 1, BHNHNOEKNLAHNIOHAKHOPCMFEHKPDBLNLMEO].Interior.Color = Colors.LightGray;
            range[1, OJJLBHKNDOBJMFAJGFHIIBJOCGJLJJLLNIJO, usedRange - 1, OJJLBHKNDOBJMFAJGFHIIBJOCGJLJJLLNIJO].Interior.Color = Colors.LightGray;
            range[1, LDNOJLMCFJJOKBKFCEGNMMIMOCMNBECCAEDM, usedRange - 1, LDNOJLMCFJJOKBKFCEGNMMIMOCMNBECCAEDM].Interior.Color = Colors.LightGray;
            range[1, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ, usedRange - 1, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ].Interior.Color = Colors.LightGray;
            range[1, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP, usedRange - 1, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Interior.Color = Colors.LightGray;
            range[1, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN, usedRange - 1, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].Interior.Color = Colors.LightGray;
            range[1, KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC, usedRange - 1, KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC].Interior.Color = Colors.LightGray;
            // Both crown-based design methods shade the same two extra columns; the structure
            // method picks at most one of the invert or sump columns.
            if (designMethod == DesignMethod.SlopesStructureCrowns || designMethod == DesignMethod.SlopesMatchCrowns)
            {
                if (structureDesignMethod == StructureMethod.StructureInvert)
                {
                    range[1, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO, usedRange - 1, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Interior.Color = Colors.LightGray;
                }
                else if (structureDesignMethod == StructureMethod.StructureSump)
                {
                    range[1, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB, usedRange - 1, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Interior.Color = Colors.LightGray;
                }
                range[1, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK, usedRange - 1, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Interior.Color = Colors.LightGray;
                range[1, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM, usedRange - 1, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Interior.Color = Colors.LightGray;
            }
            else if (designMethod == DesignMethod.Elevations)
            {
                if (structureDesignMethod == StructureMethod.StructureSump)
                {
                    range[1, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB, usedRange - 1, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Interior.Color = Colors.LightGray;
                }
                else if (structureDesignMethod == StructureMethod.StructureInvert)
                {
                    range[1, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO, usedRange - 1, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Interior.Color = Colors.LightGray;
                }
                range[1, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD, usedRange - 1, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Interior.Color = Colors.LightGray;
                range[1, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP, usedRange - 1, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Interior.Color = Colors.LightGray;

            }
            //General Formatting for All Spreadsheets
            range[0, 0].EntireRow.Interior.Color = Colors.White;
            // Only the header row is centered here, from column 0 to the
            // MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP column; data rows are aligned by the loop
            // below.
            range[0, 0, 0, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].HorizontalAlignment = HAlign.Center;


            // This recomputes the same last data row index as usedRange - 1 above.
            int UsedRange = sheet.UsedRange.RowCount - 1;
            //Align the station numbers, and profile numbers to the center
            for (int i = 0; i < 24; i++)
            {
                // Only the four listed columns are left-aligned; every other column in 0 to 23 is
                // centered. The same 24-column limit bounds the last border group in
                // ApplyBorderFormatting.
                if (i == DMJDODAILCBONILCOPOKNBKGDMNNJEABCLNJ || i == BHNHNOEKNLAHNIOHAKHOPCMFEHKPDBLNLMEO || i == BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ || i == MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP)
                {
                    range[1, i, UsedRange, i].HorizontalAlignment = HAlign.Left;
                }
                else
                {
                    range[1, i, UsedRange, i].HorizontalAlignment = HAlign.Center;
                }
            }

            //Result Section Formatting
            range[0, BBDFHMKHLMHFFIPPBCMJKOLDLAKGOIHJMKHJ].Formula = Localization.GetString(1886);

            // The header text above is written before this call and before the optional print
            // step, while the verification column is still in its previous hidden state.
            KOLOPKNDIIMDJLKEOILJNJCMLBCGPJIKKKFL(sheet);
            if (print)
            {
                // This runs only when the caller passes print = true; the default is false.
                GKOKICENFGOAIPPOBKLGMKLDGMIGBIABOLFL(sheet);
            }

            //Hide the varification column if the project is not slopes to match crowns
            if (designMethod == DesignMethod.SlopesMatchCrowns)
            {
                // The column's Hidden flag is set on both paths, so a sheet formatted twice with
                // different design methods ends with the state of the latest call.
                range[1, BBDFHMKHLMHFFIPPBCMJKOLDLAKGOIHJMKHJ].EntireColumn.Hidden = false;
            }
            else
            {
                range[1, BBDFHMKHLMHFFIPPBCMJKOLDLAKGOIHJMKHJ].EntireColumn.Hidden = true;
            }

            // Width and wrap are applied only to visible columns. Row 1 is tested and row 0 is
            // written, but both resolve to the same EntireColumn.
            if (range[1, FGJKNPFECAIKGCOFKAJCPPMFLMAJIIFPBDAD].EntireColumn.Hidden == false)
            {                
                sheet.Cells[0,FGJKNPFECAIKGCOFKAJCPPMFLMAJIIFPBDAD].EntireColumn.ColumnWidth = 15;
                sheet.Cells[0,FGJKNPFECAIKGCOFKAJCPPMFLMAJIIFPBDAD].EntireColumn.WrapText = true;
            }

            if (range[1, DMJDODAILCBONILCOPOKNBKGDMNNJEABCLNJ].EntireColumn.Hidden == false)
            {
                // Widths differ per column: 15, 25, 15, 20, 25 and 30 in the order of these
                // blocks.
                sheet.Cells[0,DMJDODAILCBONILCOPOKNBKGDMNNJEABCLNJ].EntireColumn.ColumnWidth = 25;
                sheet.Cells[0,DMJDODAILCBONILCOPOKNBKGDMNNJEABCLNJ].EntireColumn.WrapText = true;
            }

            if (range[1, DAPAFAOJAKKIIDJELBIBBFOFDMGGEAPKJGOP].EntireColumn.Hidden == false)
            {
                sheet.Cells[0,DAPAFAOJAKKIIDJELBIBBFOFDMGGEAPKJGOP].EntireColumn.ColumnWidth = 15;
                sheet.Cells[0,DAPAFAOJAKKIIDJELBIBBFOFDMGGEAPKJGOP].EntireColumn.WrapText = true;
            }

            if (range[1, BHNHNOEKNLAHNIOHAKHOPCMFEHKPDBLNLMEO].EntireColumn.Hidden == false)
            {
                sheet.Cells[0,BHNHNOEKNLAHNIOHAKHOPCMFEHKPDBLNLMEO].EntireColumn.ColumnWidth = 20;
                sheet.Cells[0,BHNHNOEKNLAHNIOHAKHOPCMFEHKPDBLNLMEO].EntireColumn.WrapText = true;
            }

            if (range[1, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ].EntireColumn.Hidden == false)
            {
                sheet.Cells[0,BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ].EntireColumn.ColumnWidth = 25;
                sheet.Cells[0,BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ].EntireColumn.WrapText = true;
            }

            if (range[1, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].EntireColumn.Hidden == false)
            {
                sheet.Cells[0,MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].EntireColumn.ColumnWidth = 30;
                sheet.Cells[0,MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].EntireColumn.WrapText = true;
            }

            //Hide Civil Object Data columns
            range[1,24].EntireColumn.Hidden = true;
            // Columns 24 and 25 lie just past the 0 to 23 span handled by the alignment loop, so
            // they get no alignment before being hidden.
            range[1,25].EntireColumn.Hidden = true;

            // Selecting the first data cell leaves the cursor in the first row below the header.
            sheet.Cells[1,0].Select();

            //define where the top of the sheet should be fixed; it should be below the title
            sheet.WindowInfo.FreezePanes = true;

        }

        /// <summary>
        /// Draws the section borders based on the contents of the SGSheet
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyBorderFormatting(IWorksheet sheet, IRange range)
        {
            // border formatting
            range[0, JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP, 0, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Borders[BordersIndex.EdgeTop].Weight = BorderWeight.Medium;
            // The top edge covers only the header row, and the bottom edge only the last used row.
            // Both span the JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP to
            // MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP columns.
            range[0, JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP, 0, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Borders[BordersIndex.EdgeTop].Color = Colors.Black;
            range[sheet.UsedRange.RowCount - 1, JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP, sheet.UsedRange.RowCount - 1, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Borders[BordersIndex.EdgeBottom].Weight = BorderWeight.Thick;
            range[sheet.UsedRange.RowCount - 1, JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP, sheet.UsedRange.RowCount - 1, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Borders[BordersIndex.EdgeBottom].Color = Colors.Black;

            // Columns fall into three groups split at HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB and
            // BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ, with the last group ending before column 24.
            // In each group, the first visible column gets a medium black left edge and all other
            // columns a thin light blue one.
            bool firstVisibleColumn = false;
            bool lastVisibleColumn;
            //draws lines between sections (Start/End Station, Rim/Cover, Diameter, Connections, etc)
            for (int column = JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP; column < HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB; column++)
            {
                // Once the flag is set, later columns in the group fall to the else branch even if
                // visible. Hidden columns before the first visible one also get the thin light
                // blue edge.
                if (range[0, column].EntireColumn.Hidden == false && firstVisibleColumn == false)
                {
                    range[0, column, sheet.UsedRange.RowCount - 1, column].Borders[BordersIndex.EdgeLeft].Weight = BorderWeight.Medium;
                    range[0, column, sheet.UsedRange.RowCount - 1, column].Borders[BordersIndex.EdgeLeft].Color = Colors.Black;
                    firstVisibleColumn = true;
                }
                else
                {
                    range[0, column, sheet.UsedRange.RowCount - 1, column].Borders[BordersIndex.EdgeLeft].Weight = BorderWeight.Thin;
                    range[0, column, sheet.UsedRange.RowCount - 1, column].Borders[BordersIndex.EdgeLeft].Color = Colors.LightBlue;
                }

            }
            //draws a black line, on the far right hand side of the sheet
            if (range[0, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].EntireColumn.Hidden == false)
            {
                // When the MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP column is visible, it carries the
                // thick right border and the BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ column's right
                // edge stays thin.
                range[0, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP, sheet.UsedRange.RowCount - 1, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Thick;
                range[0, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP, sheet.UsedRange.RowCount - 1, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Borders[BordersIndex.EdgeRight].Color = Colors.Black;
                range[0, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ, sheet.UsedRange.RowCount - 1, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Thin;
                range[0, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ, sheet.UsedRange.RowCount - 1, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ].Borders[BordersIndex.EdgeRight].Color = Colors.LightBlue;
            }
            else
            {
                // When it is hidden, the thick closing border moves to the
                // BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ column instead.
                range[0, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ, sheet.UsedRange.RowCount - 1, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Thick;
                range[0, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ, sheet.UsedRange.RowCount - 1, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ].Borders[BordersIndex.EdgeRight].Color = Colors.Black;
                range[0, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP, sheet.UsedRange.RowCount - 1, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Thin;
                range[0, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP, sheet.UsedRange.RowCount - 1, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Borders[BordersIndex.EdgeRight].Color = Colors.LightBlue;
            }


            //draws lines between sections (Start/End Station, Rim/Cover, Diameter, Connections, etc)
            lastVisibleColumn = false;
            // The lastVisibleColumn flag is reused here as "a visible column has been found in
            // this group" and is reset before each group.
            for (int i = HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB; i < BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ; i++)
            {
                if (range[0, i].EntireColumn.Hidden == false && lastVisibleColumn == false)
                {
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeLeft].Weight = BorderWeight.Medium;
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeLeft].Color = Colors.Black;
                    lastVisibleColumn = true;
                }
                else
                {
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeLeft].Weight = BorderWeight.Thin;
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeLeft].Color = Colors.LightBlue;
                }
            }
            //sets final column to black if prev columns are hidden
            if (lastVisibleColumn == false)
            {
                // If every column of the middle group is hidden, this scans back from just before
                // the group. The first visible column found gets a medium black right edge in
                // place of the missing left edge. The scan stops above
                // JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP and never checks that column itself.
                for (int j = HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB - 1; j > JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP; j--)
                {
                    if (range[0, j].EntireColumn.Hidden == false && lastVisibleColumn == false)
                    {
                        range[0, j, sheet.UsedRange.RowCount - 1, j].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Medium;
                        range[0, j, sheet.UsedRange.RowCount - 1, j].Borders[BordersIndex.EdgeRight].Color = Colors.Black;
                        lastVisibleColumn = true;
                        break;
                    }
                }
            }
            //draws lines between sections (Start/End Station, Rim/Cover, Diameter, Connections, etc)
            lastVisibleColumn = false;
            for (int i = BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ; i < 24; i++)
            {
                if (range[0, i].EntireColumn.Hidden == false && lastVisibleColumn == false)
                {
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeLeft].Weight = BorderWeight.Medium;
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeLeft].Color = Colors.Black;
                    lastVisibleColumn = true;
                }
                else
                {
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeLeft].Weight = BorderWeight.Thin;
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeLeft].Color = Colors.LightBlue;
                }
            }
            //sets final column to black if prev columns are hidden
            if (lastVisibleColumn == false)
            {
                // Unlike the scan above, this lower bound is inclusive, so the first column of the
                // middle group can receive the fallback edge.
                for (int j = BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ - 1; j >= HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB; j--)
                {
                    if (range[0, j].EntireColumn.Hidden == false && lastVisibleColumn == false)
                    {
                        range[0, j, sheet.UsedRange.RowCount - 1, j].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Medium;
                        range[0, j, sheet.UsedRange.RowCount - 1, j].Borders[BordersIndex.EdgeRight].Color = Colors.Black;
                        lastVisibleColumn = true;
                        break;
                    }
                }
            }

            // The test reads one fixed column, not column i, so every column in this span gets a
            // thin light blue right edge or none does. It runs only when the
            // HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB column is visible. That cannot happen when the
            // whole middle group is hidden, so it never overwrites the black fallback edge drawn
            // there.
            for (int i = JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP; i < HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB; i++)
            {
                if (range[0, HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB].EntireColumn.Hidden == false)
                {
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Thin;
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeRight].Color = Colors.LightBlue;
                }
            }
            // This is the same fixed-column test for the middle group, keyed on
            // BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ. When that column is hidden, the two branches
            // below look at each column's neighbours instead.
            for (int i = HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB; i < BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ; i++)
            {
                if (range[0, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ].EntireColumn.Hidden == false)
                {
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Thin;
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeRight].Color = Colors.LightBlue;
                }
                else if (i < 18 && range[0, i + 1].EntireColumn.Hidden == false)
                {
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Thin;
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeRight].Color = Colors.LightBlue;
                }
                else if (i < 17 && i + 1 == BBDFHMKHLMHFFIPPBCMJKOLDLAKGOIHJMKHJ && range[0, i + 2].EntireColumn.Hidden == false)
                {
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeRight].Weight = BorderWeight.Thin;
                    range[0, i, sheet.UsedRange.RowCount - 1, i].Borders[BordersIndex.EdgeRight].Color = Colors.LightBlue;
                }
            }
        }

        /// <summary>
        /// A general Math.Round shortener
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double RoundValue(double TBtoRound, int Places = 8)
        {
            // MidpointRounding.AwayFromZero sends exact halves outward: RoundValue(2.5, 0) gives 3
            // and RoundValue(-2.5, 0) gives -3, where the default banker's rounding would give 2
            // and -2. Math.Round accepts only 0 to 15 places and throws
            // ArgumentOutOfRangeException outside that range.
            return Math.Round(TBtoRound, Places, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Method to quickly check measurement units used in drawings for accurate math value displays
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CheckDrawingUnits()
        {
            // The unit enum is turned into text and compared with localized strings, so the match
            // depends on the enum's name text equalling those entries.
            string TypeOfUnits = CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits.ToString();
            
            // Only two unit names change the shared field, to 12 or 1000. Any other unit leaves it
            // at whatever value it already held.
            if(TypeOfUnits == Localization.GetString(3524))
            {
                DGOJFCFLLIEGBLGAIIPHOAHHJGOHDDIGNJEN = 12;
            }
            else if(TypeOfUnits == Localization.GetString(3536))
            {
                DGOJFCFLLIEGBLGAIIPHOAHHJGOHDDIGNJEN = 1000;
            }
        }
    }
}
