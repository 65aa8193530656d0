/*
 * Sets up the fixed texts, comparison symbols and colors for the model comparison report, and
 * writes formatted rows and double-line borders into a SpreadsheetGear worksheet. The static
 * constructor fills these shared static fields once, before any instance member runs.
 * WriteComparisonRow reads those fields and the UserSettings.Default flags on every call to decide
 * what to write and how to color it. Each row puts its label in a merged block ending at column 4,
 * the left result in column 5, the symbol in column 6 and the right result in merged columns 7–8.
 * SetRangeBorders draws borders separately, over any rectangle the caller chooses.
 */
using System;
using SpreadsheetGear;
namespace TELBEZO.RET.ModelCompare
{
    internal partial class ModelCompare
    {
        static ModelCompare()
        {
            // The three report titles are format strings whose {0} is filled in by the caller.
            AGJJJOOOFPEKCFJDLLPALMFEMNENCMOAMAGM = "Project Dashboard model comparison report - {0}";
            CNKIEBNNLCNHLCDHFHPKCNNIHODIIHHHCFKA = "Project Dashboard join model comparison report - {0}";
            CFLEKKBDIOOBBLEFBHAPOLEAEMMAHHKLALAA = "Project Dashboard join model reverse comparison report - {0}";
            PIGIGCJBHIGLEBMBHMDIPENHPMMELAMCGMOA = "The model comparison report completed successfully.";
            KOFNKAPBMEPGJOMJDCAJNEMANIPDFGDMPILP = "The model comparison report does not compare because an error.";
            MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE = "The model comparison report completed successfully, but with no changes found.";
            // This is a format template with two placeholders; WriteComparisonRow compares cell
            // values against the template text itself, not a formatted copy.
            IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO = "Error in ExportScript \r\n Message: {0} \r\n StackTrace: {1}";
            LHDANAABHOABLJMIGEENFEKDFJNFDFKKNICN = System.Drawing.Color.DarkSlateGray;
            OODIHBFBOHMCJNMBAABILKKDIAAJPEAKCFAI = System.Drawing.Color.Gray;
            // The row writer matches these symbols by exact string equality when picking cell and
            // font colors, so each must stay distinct from the others.
            MISMATCH_SYMBOL = "**";
            MATCH_SYMBOL = "::";
            OLD_ELEMENT_MISSING_IN_MODEL = "++";
            NEW_ELEMENT_IN_MODEL = "--";
            GREATER_SYMBOL = "##";
            LESS_SYMBOL = ">>";
            NUMERIC_TOLERANCE = 0.00000001;
            FBGFDHNFIIBMCHANLADGJGONBEMLDEELAOJC = System.Drawing.Color.DarkRed;
            NEW_ELEMENT_IN_MODEL_FORE_COLOR = System.Drawing.Color.DarkBlue;
            IPEMLDIDLDHHFHOKFOPKABLAEDIDJMCJECHM = System.Drawing.Color.Red;
            NIJGBHLDPLOBFGMPEDHKONBPHCFGPKCIAHIK = System.Drawing.Color.OrangeRed;
            NEW_ELEMENT_IN_MODEL_BACK_COLOR = System.Drawing.Color.LightBlue;
            MISMATCH_BACK_COLOR = System.Drawing.Color.Yellow;
            MATCH_BACK_COLOR = System.Drawing.Color.LightGreen;
            // Starts cleared so a new comparison is not cancelled from the outset.
            ProgressCancelRequested = false;
        }

        /// <summary>
        /// Writes one report row at the given row index. Level sets how far the label is indented,
        /// and symbol decides the coloring even when the symbol itself is not shown.
        /// </summary>
        private void WriteComparisonRow(IWorksheet worksheet, int row, int level, string text, string leftResult, string symbol, string rightResult, double fontSize, bool bold, SpreadsheetGear.Drawing.Color backColor)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }
            // Indentation is capped at two columns. For example, level 0 puts the label in column
            // 1 merged through 4, level 1 in column 2 merged through 4, and level 5 in column 3
            // merged through 4.
            int indent = Math.Min(level, 2);
            worksheet.Cells[row, 1 + indent, row, 4].Merge();
            // The right result is merged across columns 7 and 8, so it gets twice the width of the
            // left result.
            worksheet.Cells[row, 7, row, 8].Merge();
            worksheet.Cells[row, 1 + indent].Font.Bold = bold;
            worksheet.Cells[row, 1 + indent, row, 4].Interior.Color = backColor;
            worksheet.Cells[row, 1 + indent, row, 8].Font.Size = fontSize;
            // Leading columns are merged only when there are two or more of them. With indent 1,
            // column 1 is a single cell and needs no merge.
            if (indent > 1)
            {
                worksheet.Cells[row, 1, row, indent].Merge();
            }
            worksheet.Cells[row, 1 + indent].Value = text;
            worksheet.Cells[row, 5].Value = leftResult;
            // When this setting is off, column 6 stays empty. The background below still uses the
            // symbol parameter, but the font coloring further down reads column 6 and so finds
            // nothing to match.
            if (UserSettings.Default.ShowComparisonSymbolsInReport)
            {
                worksheet.Cells[row, 6].Value = symbol;
            }
            worksheet.Cells[row, 7].Value = rightResult;
            // Comparison-based background takes precedence, and level-based background is used
            // only when it is off. A symbol that matches none of the known symbols leaves the
            // background unchanged.
            if (UserSettings.Default.ColoredCellBackgroundBasedOnComparison)
            {
                if (string.Equals(symbol, NEW_ELEMENT_IN_MODEL))
                {
                    // The explicit cast converts the System.Drawing color into SpreadsheetGear's
                    // color type.
                    worksheet.Cells[row, 5, row, 7].Interior.Color = (SpreadsheetGear.Drawing.Color)NEW_ELEMENT_IN_MODEL_BACK_COLOR;
                }
                else if (string.Equals(symbol, OLD_ELEMENT_MISSING_IN_MODEL))
                {
                    worksheet.Cells[row, 5, row, 7].Interior.Color = (SpreadsheetGear.Drawing.Color)NIJGBHLDPLOBFGMPEDHKONBPHCFGPKCIAHIK;
                }
                else if (string.Equals(symbol, MISMATCH_SYMBOL) || string.Equals(symbol, GREATER_SYMBOL) || string.Equals(symbol, LESS_SYMBOL))
                {
                    worksheet.Cells[row, 5, row, 7].Interior.Color = (SpreadsheetGear.Drawing.Color)MISMATCH_BACK_COLOR;
                }
                else if (string.Equals(symbol, MATCH_SYMBOL))
                {
                    worksheet.Cells[row, 5, row, 7].Interior.Color = (SpreadsheetGear.Drawing.Color)MATCH_BACK_COLOR;
                }
            }
            else if (UserSettings.Default.ColoredCellBackgroundBasedOnLevel)
            {
                // Because indent is 0 to 2, rowColors must have at least three entries once any
                // level of 2 or more is written.
                worksheet.Cells[row, 1 + indent, row, 7].Interior.Color = (SpreadsheetGear.Drawing.Color)rowColors[indent];
            }
            if (UserSettings.Default.ColoredComparisonSymbolsAndTextInReport)
            {
                // These checks read the values back from the cells and compare them to the stored
                // status strings. Only an exact match of the whole text gets colored.
                if (object.Equals(worksheet.Cells[row, 5].Value, MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE))
                {
                    worksheet.Cells[row, 5].Font.Color = (SpreadsheetGear.Drawing.Color)LHDANAABHOABLJMIGEENFEKDFJNFDFKKNICN;
                }
                else if (object.Equals(worksheet.Cells[row, 5].Value, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO))
                {
                    worksheet.Cells[row, 5].Font.Color = (SpreadsheetGear.Drawing.Color)OODIHBFBOHMCJNMBAABILKKDIAAJPEAKCFAI;
                }
                if (object.Equals(worksheet.Cells[row, 7].Value, MMPNDIDJJFAJOFBLPBIFAJLOBOLEBFBJEOGE))
                {
                    worksheet.Cells[row, 7].Font.Color = (SpreadsheetGear.Drawing.Color)LHDANAABHOABLJMIGEENFEKDFJNFDFKKNICN;
                }
                else if (object.Equals(worksheet.Cells[row, 7].Value, IEEBNDHCKMHLMHGEEFNCJBFCGLIHFJDLEGEO))
                {
                    worksheet.Cells[row, 7].Font.Color = (SpreadsheetGear.Drawing.Color)OODIHBFBOHMCJNMBAABILKKDIAAJPEAKCFAI;
                }
                if (object.Equals(worksheet.Cells[row, 6].Value, NEW_ELEMENT_IN_MODEL))
                {
                    worksheet.Cells[row, 6].Font.Color = (SpreadsheetGear.Drawing.Color)NEW_ELEMENT_IN_MODEL_FORE_COLOR;
                }
                else if (object.Equals(worksheet.Cells[row, 6].Value, OLD_ELEMENT_MISSING_IN_MODEL))
                {
                    worksheet.Cells[row, 6].Font.Color = (SpreadsheetGear.Drawing.Color)FBGFDHNFIIBMCHANLADGJGONBEMLDEELAOJC;
                }
                else if (object.Equals(worksheet.Cells[row, 6].Value, MISMATCH_SYMBOL) || object.Equals(worksheet.Cells[row, 6].Value, GREATER_SYMBOL) || object.Equals(worksheet.Cells[row, 6].Value, LESS_SYMBOL))
                {
                    worksheet.Cells[row, 6].Font.Color = (SpreadsheetGear.Drawing.Color)IPEMLDIDLDHHFHOKFOPKABLAEDIDJMCJECHM;
                }
            }
        }

        /// <summary>
        /// Applies double-line borders in one color to the rectangle from (firstRow, firstColumn)
        /// to (lastRow, lastColumn). The three flags act independently, and with all of them false
        /// the range is left unchanged.
        /// </summary>
        private void SetRangeBorders(IWorksheet worksheet, int firstRow, int firstColumn, int lastRow, int lastColumn, bool outline, bool insideVertical, bool insideHorizontal, SpreadsheetGear.Drawing.Color borderColor)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException(nameof(worksheet));
            }
            // All of the border settings below are applied through this single range object.
            IRange range = worksheet.Cells[firstRow, firstColumn, lastRow, lastColumn];
            if (outline)
            {
                range.Borders[BordersIndex.EdgeRight].LineStyle = LineStyle.Double;
                range.Borders[BordersIndex.EdgeLeft].LineStyle = LineStyle.Double;
                range.Borders[BordersIndex.EdgeBottom].LineStyle = LineStyle.Double;
                range.Borders[BordersIndex.EdgeTop].LineStyle = LineStyle.Double;
                range.Borders[BordersIndex.EdgeRight].Color = borderColor;
                range.Borders[BordersIndex.EdgeLeft].Color = borderColor;
                range.Borders[BordersIndex.EdgeBottom].Color = borderColor;
                range.Borders[BordersIndex.EdgeTop].Color = borderColor;
            }
            // Inside lines are separate from the outline, so a grid needs outline, insideVertical
            // and insideHorizontal all set.
            if (insideVertical)
            {
                range.Borders[BordersIndex.InsideVertical].LineStyle = LineStyle.Double;
                range.Borders[BordersIndex.InsideVertical].Color = borderColor;
            }
            if (insideHorizontal)
            {
                range.Borders[BordersIndex.InsideHorizontal].LineStyle = LineStyle.Double;
                range.Borders[BordersIndex.InsideHorizontal].Color = borderColor;
            }
        }
    }
}
