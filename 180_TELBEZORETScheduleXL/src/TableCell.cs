/*
 * Builds one cell of a table model from a SpreadsheetGear range, or from plain text, and holds the
 * text, font, colours, borders, alignment, size and merge span that later layout code reads. The
 * range constructor reads the cell's base formatting, then evaluates its conditional-format rules
 * through CheckFormat and lets matching rules overwrite colour, font and border values before they
 * are written into CellInterior and Borders. Merged cells point at a MergeParent, and Text,
 * Interior and Processed read through ThisCell, so every cell of a merge shares the parent's
 * values. Text is measured with GDI fonts, and the measured size is turned into the width and
 * height the cell needs at its font angle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using SpreadsheetGear;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ScheduleXL
{
    internal partial class TableCell
    {
        /// <summary>
        /// The row that owns this cell; both constructors set it and add the cell to that row's
        /// Cells list, so neighbour lookups work from then on.
        /// </summary>
        internal TableRow Row
        {
            get;
            private set;
        }

        /// <summary>
        /// Combined horizontal and vertical text alignment flags, one of left, centre or right
        /// joined with top, middle or bottom. Unlike Text, this is read from this cell itself, not
        /// from the merge parent.
        /// </summary>
        internal TextAlignFlags LayoutType
        {
            get;
            private set;
        }

        /// <summary>
        /// Raw text, never null after construction. Callers read it through Text, which goes to the
        /// merge parent, so a merged child's own copy is not what they see.
        /// </summary>
        private string CellText;

        /// <summary>
        /// Backing flag for Processed; only the merge parent's copy is read or written through that
        /// property.
        /// </summary>
        private bool ProcessedFlag;

        /// <summary>
        /// Line styles for the four edges, as stored by RevitLineStyle.AddStyle from the shared
        /// styles list.
        /// </summary>
        internal CellBorderStyle Borders;

        /// <summary>
        /// Cell that owns the merge this cell belongs to; null means the cell is not merged, which
        /// IsMerged and ThisCell rely on.
        /// </summary>
        internal TableCell MergeParent;

        /// <summary>
        /// Zero-based character positions in Text whose font is subscript, one entry per character.
        /// </summary>
        internal List<int> SubscriptIndexes;

        /// <summary>
        /// Zero-based character positions in Text whose font is superscript, one entry per
        /// character.
        /// </summary>
        internal List<int> SuperscriptIndexes;

        internal string Tag;

        /// <summary>
        /// Width of this single grid column, converted by ScheduleXL.PixelsToFeet in the range
        /// constructor.
        /// </summary>
        internal double Width;

        /// <summary>
        /// Row height, converted the same way; header cells with wrapped text can grow it in the
        /// constructor.
        /// </summary>
        internal double Height;

        /// <summary>
        /// Number of visible rows the merge spans; starts at 1 and has hidden rows taken off.
        /// </summary>
        internal int RowMerges;

        /// <summary>
        /// Number of visible columns the merge spans; starts at 1 and has hidden columns taken off.
        /// </summary>
        internal int ColumnMerges;

        /// <summary>
        /// Snapshot of Borders kept by StoreBorders, so edits to Borders after that call leave it
        /// as it was.
        /// </summary>
        internal CellBorderStyle SavedBorders;

        internal CellInteriorStyle CellInterior;

        /// <summary>
        /// Wrap flag taken from the range's WrapText, or false for a text-only cell.
        /// </summary>
        internal bool Wrap;

        internal List<SheetImage> Images;

        /// <summary>
        /// Text of the merge parent when merged, otherwise this cell's own text, so all cells of
        /// one merge report the same string.
        /// </summary>
        internal string Text
        {
            get
            {
                return ThisCell.CellText;
            }
        }

        /// <summary>
        /// Interior style of the merge parent when merged, otherwise this cell's own, matching how
        /// Text is resolved.
        /// </summary>
        internal CellInteriorStyle Interior
        {
            get
            {
                return ThisCell.CellInterior;
            }
        }

        /// <summary>
        /// Resolves to MergeParent when one is set and to this cell otherwise; the shared
        /// properties all go through it.
        /// </summary>
        internal TableCell ThisCell
        {
            get
            {
                return MergeParent ?? this;
            }
        }

        internal bool IsMerged
        {
            get
            {
                return MergeParent != null;
            }
        }

        /// <summary>
        /// Cells covered by the merge, the product of its spans; for example 2 rows by 3 columns
        /// gives 6, and an unmerged cell gives 1.
        /// </summary>
        internal int MergedCellCount
        {
            get
            {
                return ColumnMerges * RowMerges;
            }
        }

        /// <summary>
        /// Both get and set go through ThisCell, so marking any cell of a merge as processed marks
        /// the whole merge.
        /// </summary>
        internal bool Processed
        {
            get
            {
                return ThisCell.ProcessedFlag;
            }
            set
            {
                ThisCell.ProcessedFlag = value;
            }
        }

        /// <summary>
        /// For an unmerged cell this is just Width. For a merged cell it restarts at zero and adds
        /// the Width of every cell in this row that PairWithOtherCell reports as sharing this
        /// cell's MergeParent; cells of the merge in other rows are not counted.
        /// </summary>
        internal double EntireWidth
        {
            get
            {
                double result = Width;
                if (IsMerged)
                {
                    result = 0.0;
                    for (int i = 0; i < Row.CellCount; i++)
                    {
                        if (Row.GetCell(i).PairWithOtherCell(this))
                        {
                            result += Row.GetCell(i).Width;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Horizontal space the text needs once rotated by the font angle, from the measured width
        /// and height; see GetNeededWidth.
        /// </summary>
        internal double NeededWidth
        {
            get
            {
                double textWidth = GetTextWidth();
                double textHeight = GetTextHeight();
                double angle = FontAngleRadians;
                return GetNeededWidth(textWidth, textHeight, angle);
            }
        }

        /// <summary>
        /// Vertical space the rotated text needs, from the same measured width and height; see
        /// GetNeededHeight.
        /// </summary>
        internal double NeededHeight
        {
            get
            {
                double textWidth = GetTextWidth();
                double textHeight = GetTextHeight();
                double angle = FontAngleRadians;
                return GetNeededHeight(textWidth, textHeight, angle);
            }
        }

        /// <summary>
        /// FontAngle is stored in tenths of a degree, so dividing by 1800 and multiplying by pi
        /// gives radians; for example 450 becomes pi/4 and -900 becomes -pi/2. It reads this cell's
        /// own CellInterior, not the merge parent's.
        /// </summary>
        internal double FontAngleRadians
        {
            get
            {
                return Math.PI * CellInterior.FontAngle / 1800.0;
            }
        }

        /// <summary>
        /// Cell in the row above at the same position this cell has in its own row; null when the
        /// row or table is not set or this is the first row.
        /// </summary>
        internal TableCell CellAbove
        {
            get
            {
                if (Row != null && Row.Table != null)
                {
                    int rowIndex = Row.Table.Rows.IndexOf(Row);
                    if (rowIndex > 0)
                    {
                        return Row.Table.Rows[rowIndex - 1].GetCell(Row.Cells.IndexOf(this));
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Cell in the row below at the same position; null when the row or table is not set or
        /// this is the last row.
        /// </summary>
        internal TableCell CellBelow
        {
            get
            {
                if (Row != null && Row.Table != null)
                {
                    int rowIndex = Row.Table.Rows.IndexOf(Row);
                    if (rowIndex < Row.Table.RowCount - 1)
                    {
                        return Row.Table.Rows[rowIndex + 1].GetCell(Row.Cells.IndexOf(this));
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Previous cell in the same row, or null for the first cell or when the row is not set.
        /// </summary>
        internal TableCell LeftCell
        {
            get
            {
                if (Row != null)
                {
                    int cellIndex = Row.Cells.IndexOf(this);
                    if (cellIndex > 0)
                    {
                        return Row.Cells[cellIndex - 1];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Next cell in the same row, or null for the last cell or when the row is not set.
        /// </summary>
        internal TableCell RightCell
        {
            get
            {
                if (Row != null)
                {
                    int cellIndex = Row.Cells.IndexOf(this);
                    if (cellIndex < Row.CellCount - 1)
                    {
                        return Row.Cells[cellIndex + 1];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Builds a cell from a SpreadsheetGear range. Base colour, font and borders are read into
        /// locals first, so conditional formats can replace them before anything is written. Then
        /// come alignment, font, size, header height growth and merge spans. Border styles are
        /// registered in the shared styles list. When useFormatting is false, conditional formats
        /// are ignored.
        /// </summary>
        internal TableCell(TableRow row, IRange cell, List<RevitLineStyle> styles, bool useFormatting, bool isHeader)
        {
            // Every field is initialised before the cell joins the row, so neighbour lookups made
            // later in this constructor see a complete object.
            CellText = string.Empty;
            Borders = new CellBorderStyle();
            SubscriptIndexes = new List<int>();
            SuperscriptIndexes = new List<int>();
            Tag = string.Empty;
            RowMerges = 1;
            ColumnMerges = 1;
            CellInterior = new CellInteriorStyle();
            Images = new List<SheetImage>();
            Row = row;
            // The cell must be in Row.Cells before CellAbove or LeftCell are used below, because
            // those find it with IndexOf.
            Row.Cells.Add(this);

            CellText = cell.Text ?? string.Empty;

            SpreadsheetGear.Color interiorColor = cell.Interior.Color;
            IFont font = cell.Font;
            bool fontBold = font.Bold;
            SpreadsheetGear.Color fontColor = font.Color;
            bool fontItalic = font.Italic;
            bool fontStrikethrough = font.Strikethrough;
            UnderlineStyle fontUnderline = font.Underline;

            IBorder rightBorder = cell.Borders[BordersIndex.EdgeRight];
            IBorder topBorder = cell.Borders[BordersIndex.EdgeTop];
            IBorder leftBorder = cell.Borders[BordersIndex.EdgeLeft];
            IBorder bottomBorder = cell.Borders[BordersIndex.EdgeBottom];

            bool bordersSet = false;
            // Conditional formats are only evaluated when requested and when the range has at
            // least one rule.
            if (useFormatting && cell.FormatConditions.Count > 0)
            {
                // Evaluation runs with contents protection off. The previous protection setting
                // and the workbook's modified flag are restored afterward, so reading the rules
                // leaves both as they were.
                bool modified = ((ISheet)cell.Worksheet).Workbook.IsModified;
                bool lockCells = cell.Worksheet.ProtectContents;
                cell.Worksheet.ProtectContents = false;
                // Rules are walked from the last index to the first, so lower-index rules are
                // applied later and overwrite earlier results. The walk starts at the first
                // matching non-colour-scale rule with StopIfTrue, so rules after it are skipped.
                int firstRule = cell.FormatConditions.Count - 1;
                // For example, with three rules where rule 1 has StopIfTrue and matches, firstRule
                // becomes 1: rules 1 and 0 are evaluated and rule 2 is skipped. With no such rule,
                // all rules are evaluated from the last one down.
                for (int k = 0; k < cell.FormatConditions.Count; k++)
                {
                    if (cell.FormatConditions[k].StopIfTrue && cell.FormatConditions[k].Type != FormatConditionType.ColorScale && CheckFormat(cell, k, out SpreadsheetGear.Color stopColor))
                    {
                        firstRule = k;
                        break;
                    }
                }
                for (int i = firstRule; i > -1; i--)
                {
                    if (CheckFormat(cell, i, out SpreadsheetGear.Color winningColor))
                    {
                        IFormatCondition format = cell.FormatConditions[i];
                        // A colour scale supplies its interpolated colour straight to the
                        // interior; it never changes the font or borders.
                        if (format.Type == FormatConditionType.ColorScale)
                        {
                            interiorColor = winningColor;
                        }
                        else
                        {
                            // Each property is replaced only when the rule defines it, so a rule
                            // that sets only bold keeps the colour chosen by earlier rules or the
                            // base format.
                            interiorColor = format.Interior.ColorDefined ? format.Interior.Color : interiorColor;

                            // This writes to local copies, not to the range's font object, so the
                            // conditional font is what is read again further down.
                            fontBold = format.Font.BoldDefined ? format.Font.Bold : fontBold;
                            fontColor = format.Font.ColorDefined ? format.Font.Color : fontColor;
                            fontItalic = format.Font.ItalicDefined ? format.Font.Italic : fontItalic;
                            fontStrikethrough = format.Font.StrikethroughDefined ? format.Font.Strikethrough : fontStrikethrough;
                            fontUnderline = format.Font.UnderlineDefined ? format.Font.Underline : fontUnderline;

                            // The rule's four edges are taken together when it defines any border
                            // colour, style or weight; bordersSet then makes the neighbours below
                            // share these edges.
                            if (format.Borders.ColorDefined || format.Borders.LineStyleDefined || format.Borders.WeightDefined)
                            {
                                rightBorder = format.Borders[BordersIndex.EdgeRight];
                                topBorder = format.Borders[BordersIndex.EdgeTop];
                                leftBorder = format.Borders[BordersIndex.EdgeLeft];
                                bottomBorder = format.Borders[BordersIndex.EdgeBottom];
                                bordersSet = true;
                            }
                        }
                    }
                }
                cell.Worksheet.ProtectContents = lockCells;
                ((ISheet)cell.Worksheet).Workbook.IsModified = modified;
            }

            // Text resolves through ThisCell, which is still this cell here, and each character is
            // asked for its own font, so the lists hold positions within that text.
            for (int i = 0; i < Text.Length; i++)
            {
                SpreadsheetGear.ICharacters localText = cell.GetCharacters(i, 1);
                if (localText.Font.SubscriptDefined && localText.Font.Subscript)
                {
                    SubscriptIndexes.Add(i);
                }
                if (localText.Font.SuperscriptDefined && localText.Font.Superscript)
                {
                    SuperscriptIndexes.Add(i);
                }
            }

            // Only red, green and blue are carried over to the Revit colour; alpha is dropped.
            CellInterior.InteriorColor = new Autodesk.Revit.DB.Color(interiorColor.R, interiorColor.G, interiorColor.B);
            // Each edge is converted to a line style and passed to AddStyle together with the
            // shared styles list; the value it returns is what the edge keeps.
            Borders.BottomStyle = RevitLineStyle.AddStyle(styles, RevitLineStyle.FromSpreadsheetGearBorder(bottomBorder));
            Borders.LeftStyle = RevitLineStyle.AddStyle(styles, RevitLineStyle.FromSpreadsheetGearBorder(leftBorder));
            Borders.RightStyle = RevitLineStyle.AddStyle(styles, RevitLineStyle.FromSpreadsheetGearBorder(rightBorder));
            Borders.TopStyle = RevitLineStyle.AddStyle(styles, RevitLineStyle.FromSpreadsheetGearBorder(topBorder));
            // Centre is the default when none of the alignment checks below picks left or right.
            CellInterior.HorizontalAlign = HorizontalAlignmentStyle.Center;

            // A conditional border on this cell would otherwise disagree with the edges its
            // neighbours already hold. The cell above gets this top edge as its bottom, and the
            // cell to the left gets this left edge as its right. Neighbours below and to the right
            // are not touched.
            if (bordersSet == true)
            {
                TableCell above = CellAbove;
                if (above != null)
                {
                    above.Borders.BottomStyle = Borders.TopStyle;
                }
                TableCell left = LeftCell;
                if (left != null)
                {
                    left.Borders.RightStyle = Borders.LeftStyle;
                }
            }

            // Fill and Justify are drawn as left-aligned.
            if (cell.HorizontalAlignment == HAlign.Left || cell.HorizontalAlignment == HAlign.Fill ||
                cell.HorizontalAlignment == HAlign.Justify)
            {
                CellInterior.HorizontalAlign = HorizontalAlignmentStyle.Left;
            }
            else if (cell.HorizontalAlignment == HAlign.Right)
            {
                CellInterior.HorizontalAlign = HorizontalAlignmentStyle.Right;
            }
            else if (cell.HorizontalAlignment == HAlign.General)
            {
                if (cell.ValueType == SpreadsheetGear.ValueType.Text || cell.ValueType == SpreadsheetGear.ValueType.Error)
                {
                    CellInterior.HorizontalAlign = HorizontalAlignmentStyle.Left;
                }
                else if (cell.ValueType == SpreadsheetGear.ValueType.Number)
                {
                    CellInterior.HorizontalAlign = HorizontalAlignmentStyle.Right;
                }
            }

            // Middle is the default unless the range is top- or bottom-aligned.
            CellInterior.VerticalAlign = VerticalAlignmentStyle.Middle;
            if (cell.VerticalAlignment == VAlign.Top)
            {
                CellInterior.VerticalAlign = VerticalAlignmentStyle.Top;
            }
            else if (cell.VerticalAlignment == VAlign.Bottom)
            {
                CellInterior.VerticalAlign = VerticalAlignmentStyle.Bottom;
            }

            // The flags mirror the interior alignment just chosen, so LayoutType and CellInterior
            // always agree.
            TextAlignFlags textAlign = TextAlignFlags.TEF_ALIGN_CENTER;
            if (CellInterior.HorizontalAlign == HorizontalAlignmentStyle.Left)
            {
                textAlign = TextAlignFlags.TEF_ALIGN_LEFT;
            }
            else if (CellInterior.HorizontalAlign == HorizontalAlignmentStyle.Right)
            {
                textAlign = TextAlignFlags.TEF_ALIGN_RIGHT;
            }
            TextAlignFlags vAlign = TextAlignFlags.TEF_ALIGN_MIDDLE;
            if (cell.VerticalAlignment == VAlign.Top)
            {
                vAlign = TextAlignFlags.TEF_ALIGN_TOP;
            }
            else if (cell.VerticalAlignment == VAlign.Bottom)
            {
                vAlign = TextAlignFlags.TEF_ALIGN_BOTTOM;
            }
            LayoutType = textAlign | vAlign;

            // The font name and size come from the range's own font, while bold, italic, underline
            // and colour use the values conditional formats may have changed.
            CellInterior.FontName = cell.Font.Name;
            CellInterior.Bold = fontBold;
            CellInterior.Italic = fontItalic;
            // Any underline style other than None, single or double, becomes a plain underline.
            CellInterior.Underline = fontUnderline != UnderlineStyle.None;
            CellInterior.FontColor = new Autodesk.Revit.DB.Color(fontColor.R, fontColor.G, fontColor.B);
            // The point size goes through ScheduleXL.PointsToScreen and then
            // ScheduleXL.SPointsToFeet before it is stored.
            CellInterior.FontSize = ScheduleXL.SPointsToFeet(ScheduleXL.PointsToScreen(cell.Font.Size));
            // Orientation is in degrees and stored in tenths; an orientation of 255 is stored as
            // -900, so 45 becomes 450.
            CellInterior.FontAngle = 10 * (cell.Orientation == 255 ? -90 : cell.Orientation);

            Width = ScheduleXL.PixelsToFeet(cell.Width);
            Height = ScheduleXL.PixelsToFeet(cell.Height);

            // Only header cells whose text wraps and is not blank get extra height.
            if (isHeader == true && cell.WrapText == true && !string.IsNullOrWhiteSpace(this.Text))
            {
                // Measuring just the first character gives the height of one line of text in this
                // font.
                double lineHeight = GetTextHeight(Text.Substring(0, 1));

                // Growth applies only when the cell is taller than one and a half lines. The added
                // height rises faster than the line count; for example, a height of 3 lines adds
                // 3^1.75, about 6.84, line heights times ScheduleXL.FreeBottommostLinePercentage.
                if (Height > lineHeight * 1.5)
                {
                    Height += Math.Pow(Height / lineHeight, 1.75) * lineHeight * ScheduleXL.FreeBottommostLinePercentage;
                }
            }

            // Spans start at the full merge area and have hidden rows and columns taken off, so a
            // 3-row merge with one hidden row gives RowMerges 2. A single-cell area keeps 1 by 1.
            RowMerges = cell.MergeArea.RowCount;
            ColumnMerges = cell.MergeArea.ColumnCount;
            if (cell.MergeArea.CellCount > 1)
            {
                // Rows are tested down the first column of the merge area and columns along its
                // first row; hiding is a whole-row or whole-column property, so one line of cells
                // is enough.
                for (int i = 0; i < cell.MergeArea.RowCount; i++)
                {
                    if (cell.MergeArea.Cells[i, 0].EntireRow.Hidden == true)
                    {
                        RowMerges--;
                    }
                }
                for (int i = 0; i < cell.MergeArea.ColumnCount; i++)
                {
                    if (cell.MergeArea.Cells[0, i].EntireColumn.Hidden == true)
                    {
                        ColumnMerges--;
                    }
                }
            }

            Wrap = cell.WrapText;
        }

        /// <summary>
        /// Builds a text-only cell spanning nColumns columns, with a white interior, centred text,
        /// no wrap and no range behind it. The cell is added to the row before its size is
        /// measured.
        /// </summary>
        public TableCell(TableRow row, string text, int nColumns)
        {
            CellText = string.Empty;
            Borders = new CellBorderStyle();
            SubscriptIndexes = new List<int>();
            SuperscriptIndexes = new List<int>();
            Tag = string.Empty;
            RowMerges = 1;
            ColumnMerges = 1;
            CellInterior = new CellInteriorStyle();
            Images = new List<SheetImage>();
            Row = row;
            Row.Cells.Add(this);

            CellText = text ?? string.Empty;

            CellInterior.InteriorColor = new Autodesk.Revit.DB.Color(255, 255, 255);
            CellInterior.HorizontalAlign = HorizontalAlignmentStyle.Center;
            CellInterior.VerticalAlign = VerticalAlignmentStyle.Middle;
            // When a row below exists, this cell's bottom edge takes that cell's top edge so the
            // shared line matches; otherwise the bottom stays at the default style.
            if (CellBelow != null)
            {
                Borders.BottomStyle = CellBelow.Borders.TopStyle;
            }

            this.LayoutType = TextAlignFlags.TEF_ALIGN_MIDDLE | TextAlignFlags.TEF_ALIGN_CENTER;

            // The measured text width is split evenly over the spanned columns so their widths add
            // up to it; for example, a text width of 3.0 over 3 columns gives 1.0 per column.
            Width = GetTextWidth() / nColumns;
            Height = GetTextHeight();

            RowMerges = 1;
            ColumnMerges = nColumns;
            Wrap = false;
        }

        /// <summary>
        /// Reports whether conditional-format rule i applies to the cell. For colour scales it also
        /// returns the interpolated colour, and winningColor is the default colour otherwise. Any
        /// exception during evaluation, such as a formula result that cannot be cast, is caught and
        /// leaves the result false. Databar and icon set rules never match.
        /// </summary>
        private bool CheckFormat(IRange cell, int i, out SpreadsheetGear.Color winningColor)
        {
            bool result = false;
            IWorksheet worksheet = cell.Worksheet;
            IFormatCondition format = cell.FormatConditions[i];
            winningColor = default(SpreadsheetGear.Color);
            try
            {
                double thisCellDouble;
                switch (format.Type)
                {
                    case FormatConditionType.AboveAverageCondition:
                        IAboveAverage aboveAverage = format.AboveAverage;
                        // Only numeric cells are compared. The average covers the rule's whole
                        // AppliesTo range, not just this cell.
                        if (aboveAverage != null && ParseDouble(cell, out thisCellDouble))
                        {
                            double average = (double)worksheet.EvaluateValue("AVERAGE(" + format.AppliesTo.Address + ")");
                            double stdev = 0.0;
                            // The standard deviation is computed only for the two StdDev variants;
                            // the other variants leave it at 0.
                            if (aboveAverage.AboveBelow == AboveBelow.AboveStdDev || aboveAverage.AboveBelow == AboveBelow.BelowStdDev)
                            {
                                stdev = (double)worksheet.EvaluateValue("STDEV(" + format.AppliesTo.Address + ")");
                            }
                            // For example, with an average of 10, a standard deviation of 2 and
                            // NumStdDev 1, AboveStdDev matches only values above 12 and
                            // BelowStdDev only values below 8.
                            result = thisCellDouble > average && aboveAverage.AboveBelow == AboveBelow.AboveAverage ||
                                thisCellDouble < average && aboveAverage.AboveBelow == AboveBelow.BelowAverage ||
                                thisCellDouble >= average && aboveAverage.AboveBelow == AboveBelow.EqualAboveAverage ||
                                thisCellDouble <= average && aboveAverage.AboveBelow == AboveBelow.EqualBelowAverage ||
                                thisCellDouble > average + stdev * aboveAverage.NumStdDev && aboveAverage.AboveBelow == AboveBelow.AboveStdDev ||
                                thisCellDouble < average - stdev * aboveAverage.NumStdDev && aboveAverage.AboveBelow == AboveBelow.BelowStdDev;
                        }
                        break;
                    case FormatConditionType.BlanksCondition:
                        result = cell.ValueType == SpreadsheetGear.ValueType.Empty;
                        break;
                    case FormatConditionType.CellValue:
                        // With no operator, a logical cell matches when its value is true.
                        if (format.Operator == FormatConditionOperator.None && ParseBool(cell, out bool boolValue))
                        {
                            result = boolValue;
                        }
                        else if (format.Operator != FormatConditionOperator.None && ParseDouble(cell, out thisCellDouble))
                        {
                            // Formula1 is evaluated without its leading equals sign, and only a
                            // numeric result is compared; any other result leaves the rule
                            // unmatched.
                            object formula1Value = worksheet.EvaluateValue(format.Formula1.TrimStart(new char[] { '=' }));
                            if (formula1Value is double)
                            {
                                double value = (double)formula1Value;
                                double value2 = 0.0;
                                // A missing or non-numeric Formula2 leaves the upper bound at 0,
                                // which only Between and NotBetween use.
                                if (!string.IsNullOrWhiteSpace(format.Formula2))
                                {
                                    object formula2Value = worksheet.EvaluateValue(format.Formula2.TrimStart(new char[] { '=' }));
                                    if (formula2Value is double)
                                    {
                                        value2 = (double)formula2Value;
                                    }
                                }
                                // Comparisons allow a tolerance of 1E-14. Between is inclusive at
                                // both ends, so with bounds 1 and 5 the value 5 matches. Equal
                                // accepts any difference up to 1E-14.
                                result = (format.Operator == FormatConditionOperator.Between && thisCellDouble > value - (1E-14) && thisCellDouble < value2 + (1E-14)) ||
                                    (format.Operator == FormatConditionOperator.Equal && Math.Abs(thisCellDouble - value) <= (1E-14)) ||
                                    (format.Operator == FormatConditionOperator.Greater && thisCellDouble > value + (1E-14)) ||
                                    (format.Operator == FormatConditionOperator.GreaterEqual && thisCellDouble >= value - (1E-14)) ||
                                    (format.Operator == FormatConditionOperator.Less && thisCellDouble < value - (1E-14)) ||
                                    (format.Operator == FormatConditionOperator.LessEqual && thisCellDouble <= value + (1E-14)) ||
                                    (format.Operator == FormatConditionOperator.NotBetween && (thisCellDouble < value - (1E-14) || thisCellDouble > value2 + (1E-14))) ||
                                    (format.Operator == FormatConditionOperator.NotEqual && Math.Abs(thisCellDouble - value) > (1E-14));
                            }
                        }
                        break;
                    case FormatConditionType.Expression:
                        // An expression rule matches only when its formula evaluates to the
                        // boolean true; a non-boolean result leaves it unmatched.
                        if (format.Operator == FormatConditionOperator.None)
                        {
                            object formulaValue = worksheet.EvaluateValue(format.Formula1.TrimStart(new char[] { '=' }));
                            if (formulaValue is bool)
                            {
                                bool boolFormulaValue = (bool)formulaValue;
                                result = boolFormulaValue;
                            }
                        }
                        break;
                    case FormatConditionType.ColorScale:
                        IColorScale colorScale = format.ColorScale;
                        if (colorScale != null && ParseDouble(cell, out thisCellDouble))
                        {
                            // Values and colours are filled in pairs in criterion order, so index
                            // k of one list always matches index k of the other. Criteria of any
                            // type not handled below add nothing.
                            List<double> colorScaleValues = new List<double>();
                            List<SpreadsheetGear.Color> colorScaleColors = new List<SpreadsheetGear.Color>();
                            for (int j = 0; j < colorScale.ColorScaleCriteria.Count; j++)
                            {
                                IColorScaleCriterion colorScaleCriterion = colorScale.ColorScaleCriteria[j];
                                if (colorScaleCriterion.Type == ConditionValueTypes.Number)
                                {
                                    colorScaleValues.Add((double)colorScaleCriterion.Value);
                                    colorScaleColors.Add(colorScaleCriterion.FormatColor.Color);
                                }
                                else if (colorScaleCriterion.Type == ConditionValueTypes.HighestValue || colorScaleCriterion.Type == ConditionValueTypes.AutomaticMax)
                                {
                                    // Highest and automatic-maximum points both use the maximum of
                                    // the AppliesTo range.
                                    colorScaleValues.Add((double)worksheet.EvaluateValue("MAX(" + format.AppliesTo.Address + ")"));
                                    colorScaleColors.Add(colorScaleCriterion.FormatColor.Color);
                                }
                                else if (colorScaleCriterion.Type == ConditionValueTypes.LowestValue || colorScaleCriterion.Type == ConditionValueTypes.AutomaticMin)
                                {
                                    colorScaleValues.Add((double)worksheet.EvaluateValue("MIN(" + format.AppliesTo.Address + ")"));
                                    colorScaleColors.Add(colorScaleCriterion.FormatColor.Color);
                                }
                                else if (colorScaleCriterion.Type == ConditionValueTypes.Formula)
                                {
                                    colorScaleValues.Add((double)worksheet.EvaluateValue(string.Format("{0}", colorScaleCriterion.Value).TrimStart(new char[] { '=' })));
                                    colorScaleColors.Add(colorScaleCriterion.FormatColor.Color);
                                }
                                else if (colorScaleCriterion.Type == ConditionValueTypes.Percent)
                                {
                                    // Percent is taken as a share of the span from the range
                                    // minimum to the maximum. For example, 50 with 0 to 200 gives 100.
                                    double percentMin = (double)worksheet.EvaluateValue("MIN(" + format.AppliesTo.Address + ")");
                                    colorScaleValues.Add(percentMin + (double)colorScaleCriterion.Value / 100.0 * ((double)worksheet.EvaluateValue("MAX(" + format.AppliesTo.Address + ")") - percentMin));
                                    colorScaleColors.Add(colorScaleCriterion.FormatColor.Color);
                                }
                                else if (colorScaleCriterion.Type == ConditionValueTypes.Percentile)
                                {
                                    // Percentile criteria pass the criterion value divided by 100
                                    // to PERCENTILE, so 90 becomes 0.9.
                                    colorScaleValues.Add((double)worksheet.EvaluateValue(string.Format("PERCENTILE({0}, {1})", format.AppliesTo.Address, (double)colorScaleCriterion.Value / 100.0)));
                                    colorScaleColors.Add(colorScaleCriterion.FormatColor.Color);
                                }
                            }
                            try
                            {
                                // A value below the first point takes the first colour and one
                                // above the last point takes the last colour. Between them, a
                                // two-point scale blends the two ends, and a longer scale blends
                                // within the segment below or above point 1. If no point was
                                // added, First throws and the rule is unmatched.
                                if (thisCellDouble < colorScaleValues.First())
                                {
                                    winningColor = colorScaleColors.First();
                                }
                                else if (thisCellDouble > colorScaleValues.Last())
                                {
                                    winningColor = colorScaleColors.Last();
                                }
                                else if (colorScaleValues.Count == 2)
                                {
                                    winningColor = InterpolateColors(colorScaleValues.First(), colorScaleColors.First(), colorScaleValues.Last(), colorScaleColors.Last(), thisCellDouble);
                                }
                                else if (thisCellDouble < colorScaleValues[1])
                                {
                                    winningColor = InterpolateColors(colorScaleValues.First(), colorScaleColors.First(), colorScaleValues[1], colorScaleColors[1], thisCellDouble);
                                }
                                else
                                {
                                    winningColor = InterpolateColors(colorScaleValues[1], colorScaleColors[1], colorScaleValues.Last(), colorScaleColors.Last(), thisCellDouble);
                                }
                                result = true;
                            }
                            catch
                            {
                                result = false;
                            }
                        }
                        break;
                    case FormatConditionType.Databar:
                        break;
                    case FormatConditionType.ErrorsCondition:
                        result = cell.ValueType == SpreadsheetGear.ValueType.Error;
                        break;
                    case FormatConditionType.IconSets:
                        break;
                    case FormatConditionType.NoBlanksCondition:
                        result = cell.ValueType != SpreadsheetGear.ValueType.Empty;
                        break;
                    case FormatConditionType.NoErrorsCondition:
                        result = cell.ValueType != SpreadsheetGear.ValueType.Error;
                        break;
                    case FormatConditionType.TextString:
                        if (format.TextOperator != ContainsOperator.None)
                        {
                            if (!string.IsNullOrEmpty(format.Formula1))
                            {
                                // When Formula1 is set, its result decides the match and must be a
                                // boolean; any other result throws and the rule is unmatched.
                                result = (bool)worksheet.EvaluateValue(format.Formula1.TrimStart(new char[] { '=' }));
                            }
                            else
                            {
                                string findText = format.Text;
                                // Without a formula, this cell's Text is matched against the
                                // rule's text ignoring case: begins-with and ends-with use
                                // invariant culture, while contains and does-not-contain compare
                                // lower-cased copies.
                                result = format.TextOperator == ContainsOperator.BeginsWith && Text.StartsWith(findText, StringComparison.InvariantCultureIgnoreCase)
                                    || format.TextOperator == ContainsOperator.Contains && Text.ToLower().Contains(format.Text.ToLower())
                                    || format.TextOperator == ContainsOperator.DoesNotContain && !Text.ToLower().Contains(format.Text.ToLower())
                                    || format.TextOperator == ContainsOperator.EndsWith && Text.EndsWith(findText, StringComparison.InvariantCultureIgnoreCase);
                            }
                        }
                        break;
                    case FormatConditionType.TimePeriod:
                        if (ParseDouble(cell, out thisCellDouble) && format.DateOperator != TimePeriods.None)
                        {
                            // Only cells formatted as a date or date-time are treated as dates;
                            // the serial number is converted by the workbook.
                            if (cell.NumberFormatType == NumberFormatType.Date || cell.NumberFormatType == NumberFormatType.DateTime)
                            {
                                DateTime thisCellDate = cell.Worksheet.Workbook.NumberToDateTime(thisCellDouble);
                                // Periods are measured against the local clock at the moment of
                                // the call. Weeks start on Sunday: on a Wednesday, lastWeekStart
                                // is the Sunday three days earlier, which is the start of the
                                // current week despite its name.
                                DateTime now = DateTime.Now;
                                DateTime today = new DateTime(now.Year, now.Month, now.Day);
                                DateTime lastWeekStart = today.AddDays(-(int)today.DayOfWeek);
                                DateTime thisMonthStart = new DateTime(now.Year, now.Month, 1);
                                // Last7Days compares against the current time, not midnight, so a
                                // date later today does not match.
                                result = (format.DateOperator == TimePeriods.Last7Days && thisCellDate <= now && thisCellDate >= now.AddDays(-7)) // in the last seven days
                                    || (format.DateOperator == TimePeriods.LastMonth && thisCellDate < thisMonthStart && thisCellDate >= thisMonthStart.AddMonths(-1)) // last month
                                    || (format.DateOperator == TimePeriods.LastWeek && thisCellDate < lastWeekStart && thisCellDate >= lastWeekStart.AddDays(-7)) // last week
                                    || (format.DateOperator == TimePeriods.NextMonth && thisCellDate < thisMonthStart.AddMonths(2) && thisCellDate >= thisMonthStart.AddMonths(1)) // next month
                                    || (format.DateOperator == TimePeriods.NextWeek && thisCellDate < lastWeekStart.AddDays(14) && thisCellDate >= lastWeekStart.AddDays(7)) // next week
                                    || (format.DateOperator == TimePeriods.ThisMonth && thisCellDate < thisMonthStart.AddMonths(1) && thisCellDate >= thisMonthStart) // this month
                                    || (format.DateOperator == TimePeriods.ThisWeek && thisCellDate < lastWeekStart.AddDays(7) && thisCellDate >= lastWeekStart) // this week
                                    || (format.DateOperator == TimePeriods.Today && thisCellDate < today.AddDays(1) && thisCellDate >= today) // today
                                    || (format.DateOperator == TimePeriods.Tomorrow && thisCellDate < today.AddDays(2) && thisCellDate >= today.AddDays(1)) // tomorrow
                                    || (format.DateOperator == TimePeriods.Yesterday && thisCellDate < today && thisCellDate >= today.AddDays(-1)); // yesterday
                            }
                        }
                        break;
                    case FormatConditionType.Top10:
                        ITop10 top10 = format.Top10;
                        if (top10 != null && ParseDouble(cell, out thisCellDouble))
                        {
                            // Every numeric cell in the AppliesTo range is collected, sorted
                            // ascending, and reversed for a top rule, so the wanted values come
                            // first.
                            List<double> values = new List<double>();
                            for (int r = 0; r < format.AppliesTo.RowCount; r++)
                            {
                                for (int c = 0; c < format.AppliesTo.ColumnCount; c++)
                                {
                                    if (ParseDouble(format.AppliesTo.Cells[r, c], out double val))
                                    {
                                        values.Add(val);
                                    }
                                }
                            }
                            values.Sort();
                            if (top10.TopBottom == TopBottom.Top)
                            {
                                values.Reverse();
                            }
                            int count = top10.Rank;
                            // In percent mode the count uses integer division: 10 values with a
                            // rank of 25 give 2.
                            if (top10.Percent)
                            {
                                count = (values.Count * top10.Rank) / 100;
                            }
                            // Values past the count are dropped and the cell matches when its
                            // value equals one that is kept. With rank 3 and values 9, 8, 8, 8,
                            // the kept list is 9, 8, 8, so every 8 matches.
                            while (values.Count > count)
                            {
                                values.RemoveAt(values.Count - 1);
                            }
                            result = values.Contains(thisCellDouble);
                        }
                        break;
                    case FormatConditionType.UniqueValues:
                        IUniqueValues uniqueValues = format.UniqueValues;
                        if (uniqueValues != null)
                        {
                            // Counts how often each non-empty value appears in the AppliesTo
                            // range; text keys are lower-cased, so "A" and "a" count as one value.
                            System.Collections.Generic.Dictionary<object, int> duplicateDictionary = new System.Collections.Generic.Dictionary<object, int>();
                            for (int r = 0; r < format.AppliesTo.RowCount; r++)
                            {
                                for (int c = 0; c < format.AppliesTo.ColumnCount; c++)
                                {
                                    IRange appliesToCell = format.AppliesTo.Cells[r, c];
                                    if (appliesToCell.ValueType == SpreadsheetGear.ValueType.Empty)
                                    {
                                        continue;
                                    }
                                    object appliesToCellKey = GetUniqueValueKey(appliesToCell);
                                    if (duplicateDictionary.ContainsKey(appliesToCellKey))
                                    {
                                        duplicateDictionary[appliesToCellKey]++;
                                    }
                                    else
                                    {
                                        duplicateDictionary.Add(appliesToCellKey, 1);
                                    }
                                }
                            }
                            object cellKey = GetUniqueValueKey(cell);
                            // A unique rule matches a value counted exactly once, and a duplicate
                            // rule matches a value counted more than once; a value absent from the
                            // counts, such as an empty cell, never matches.
                            result = duplicateDictionary.ContainsKey(cellKey) &&
                                ((uniqueValues.DupeUnique == DupeUnique.Unique) == (duplicateDictionary[cellKey] == 1));
                        }
                        break;
                }
            }
            catch
            {

            }
            return result;
        }

        /// <summary>
        /// Linear blend of two colours by where x falls between x1 and x2, channel by channel, with
        /// fractions truncated. For example, x1 = 0 red, x2 = 100 green and x = 25 give weights
        /// 0.75 and 0.25, so red becomes 191 and green 63.
        /// </summary>
        private static SpreadsheetGear.Color InterpolateColors(double x1, SpreadsheetGear.Color color1, double x2, SpreadsheetGear.Color color2, double x)
        {
            double percent1 = (x2 - x) / (x2 - x1);
            double percent2 = (x - x1) / (x2 - x1);
            return SpreadsheetGear.Color.FromArgb(
                (int)(color1.A * percent1 + color2.A * percent2),
                (int)(color1.R * percent1 + color2.R * percent2),
                (int)(color1.G * percent1 + color2.G * percent2),
                (int)(color1.B * percent1 + color2.B * percent2));
        }

        /// <summary>
        /// Text values are lower-cased so duplicates are found without regard to case; any other
        /// value is used as the key unchanged.
        /// </summary>
        private static object GetUniqueValueKey(IRange cell)
        {
            object result;
            if (cell.ValueType == SpreadsheetGear.ValueType.Text)
            {
                result = ((string)cell.Value).ToLower();
            }
            else
            {
                result = cell.Value;
            }
            return result;
        }

        /// <summary>
        /// Only ranges holding a number succeed. The value's string form is parsed first, and if
        /// that fails the displayed Text of this cell is parsed instead.
        /// </summary>
        private bool ParseDouble(IRange range, out double value)
        {
            value = 0.0;
            return range.ValueType == SpreadsheetGear.ValueType.Number && (double.TryParse(range.Value.ToString(), out value) || double.TryParse(Text, out value));
        }

        /// <summary>
        /// Only ranges holding a logical value succeed, parsed from the value's string form with
        /// this cell's Text as a fallback.
        /// </summary>
        private bool ParseBool(IRange range, out bool value)
        {
            value = false;
            return range.ValueType == SpreadsheetGear.ValueType.Logical && (bool.TryParse(range.Value.ToString(), out value) || bool.TryParse(Text, out value));
        }

        /// <summary>
        /// True only when this cell is merged and has the same merge parent as otherCell;
        /// EntireWidth uses it to pick out cells of one merge.
        /// </summary>
        internal bool PairWithOtherCell(TableCell otherCell)
        {
            return IsMerged && MergeParent == otherCell.MergeParent;
        }

        /// <summary>
        /// Width of the box around a width-by-height text block rotated by the given angle. At 0
        /// this is just the width; at pi/2 the cosine term is 0 and the result is the height.
        /// </summary>
        internal static double GetNeededWidth(double width, double height, double rotateRadians)
        {
            return (width * Math.Cos(rotateRadians)) + Math.Abs(height * Math.Sin(rotateRadians));
        }

        /// <summary>
        /// Height of the same rotated box; at 0 this is the text height, and at pi/2 it is the text
        /// width.
        /// </summary>
        internal static double GetNeededHeight(double width, double height, double rotateRadians)
        {
            return Math.Abs(width * Math.Sin(rotateRadians)) + (height * Math.Cos(rotateRadians));
        }

        /// <summary>
        /// Empty text returns ScheduleXL.PixelSpoolingMinimumThreshold without measuring. Otherwise
        /// the measured pixel width is converted to points, scaled by ScheduleXL.TextWidthFactor,
        /// and divided by one minus twice ScheduleXL.HeaderMargin to leave a margin on both sides;
        /// with a margin of 0.1, a scaled width of 8 becomes 10.
        /// </summary>
        internal double GetTextWidth()
        {
            if (string.IsNullOrEmpty(Text))
            {
                return ScheduleXL.PixelSpoolingMinimumThreshold;
            }
            return ScheduleXL.ScreenToPoints(GetTextSize().Width) * ScheduleXL.TextWidthFactor / (1.0 - 2.0 * ScheduleXL.HeaderMargin);
        }

        private SizeF GetTextSize()
        {
            return GetTextSize(Text, GetThisFont());
        }

        private static SizeF GetTextSize(string textHere, System.Drawing.Font textFont)
        {
            SizeF result;
            if (string.IsNullOrEmpty(textHere))
            {
                // Empty text is measured as a fixed sample string, so the result still reflects
                // the font instead of being zero.
                result = TextRenderer.MeasureText("123456789098765432012345678909876543201234567890987654320", textFont);
            }
            else
            {
                result = TextRenderer.MeasureText(textHere, textFont);
            }
            return result;
        }

        internal double GetTextHeight()
        {
            return GetTextHeight(Text);
        }

        /// <summary>
        /// Works like GetTextWidth but uses the measured height, ScheduleXL.TextHeightFactor and
        /// ScheduleXL.VerticalMargin; the constructor calls it with a single character to get one
        /// line height.
        /// </summary>
        private double GetTextHeight(string textToSize)
        {
            if (string.IsNullOrEmpty(textToSize))
            {
                return ScheduleXL.PixelSpoolingMinimumThreshold;
            }
            return ScheduleXL.ScreenToPoints(GetTextSize(textToSize, GetThisFont()).Height) * ScheduleXL.TextHeightFactor / (1.0 - 2.0 * ScheduleXL.VerticalMargin);
        }

        /// <summary>
        /// Builds a GDI font from CellInterior's name, size, bold, italic and underline settings,
        /// with the size in pixel units. A new font is created on every call.
        /// </summary>
        private System.Drawing.Font GetThisFont()
        {
            float size = (float)CellInterior.FontSize;
            System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
            if (CellInterior.Bold == true)
            {
                style |= System.Drawing.FontStyle.Bold;
            }
            if (CellInterior.Italic == true)
            {
                style |= System.Drawing.FontStyle.Italic;
            }
            if (CellInterior.Underline == true)
            {
                style |= System.Drawing.FontStyle.Underline;
            }
            return new System.Drawing.Font(CellInterior.FontName, size, style, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Keeps in SavedBorders a new CellBorderStyle built from the current Borders.
        /// </summary>
        internal void StoreBorders()
        {
            SavedBorders = new CellBorderStyle(Borders);
        }
    }
}
