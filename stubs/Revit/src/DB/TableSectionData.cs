// Stand-in for Revit's Autodesk.Revit.DB.TableSectionData: one section (header or body) of a schedule's table: its
// rows and columns with their sizes, the cells' texts, styles and images, and the merged blocks of cells.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class TableSectionData
    {
        public List<double> RowHeights { get; set; } = new List<double>();
        public List<double> ColumnWidths { get; set; } = new List<double>();
        /// <summary>Cell texts, images and styles by "row,column".</summary>
        public Dictionary<string, string> Texts { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, long> Images { get; set; } = new Dictionary<string, long>();
        public Dictionary<string, TableCellStyle> Styles { get; set; } = new Dictionary<string, TableCellStyle>();
        public List<TableMergedCell> MergedCells { get; set; } = new List<TableMergedCell>();
        public TableCellStyle SectionStyle { get; set; } = new TableCellStyle();

        public int NumberOfRows => RowHeights.Count;
        public int NumberOfColumns => ColumnWidths.Count;

        private static string Key(int row, int column) => row + "," + column;

        private void Shift(bool rows, int index, int by)
        {
            foreach (Dictionary<string, string> d in new[] { Texts }) Rekey(d, rows, index, by);
            Rekey(Images, rows, index, by);
            Rekey(Styles, rows, index, by);
        }

        private static void Rekey<T>(Dictionary<string, T> d, bool rows, int index, int by)
        {
            var moved = new Dictionary<string, T>();
            foreach (var pair in d)
            {
                int[] rc = pair.Key.Split(',').Select(int.Parse).ToArray();
                int at = rows ? rc[0] : rc[1];
                if (by < 0 && at == index) continue;
                if (at >= index) at += by;
                moved[rows ? Key(at, rc[1]) : Key(rc[0], at)] = pair.Value;
            }
            d.Clear();
            foreach (var pair in moved) d[pair.Key] = pair.Value;
        }

        private void Check(int row, int column)
        {
            if (row < 0 || row >= NumberOfRows || column < 0 || column >= NumberOfColumns)
                throw new Exceptions.ArgumentException("The cell " + Key(row, column) + " is outside the section.");
        }

        public void InsertRow(int index) { RowHeights.Insert(index, 0.02); Shift(true, index, 1); }
        public void InsertColumn(int index) { ColumnWidths.Insert(index, 0.1); Shift(false, index, 1); }
        public void RemoveRow(int index) { Shift(true, index, -1); RowHeights.RemoveAt(index); }
        public void RemoveColumn(int index) { Shift(false, index, -1); ColumnWidths.RemoveAt(index); }
        public double GetRowHeight(int row) => RowHeights[row];
        public void SetRowHeight(int row, double height) => RowHeights[row] = height;
        public double GetColumnWidth(int column) => ColumnWidths[column];
        public void SetColumnWidth(int column, double width) => ColumnWidths[column] = width;

        public string GetCellText(int row, int column) => Texts.TryGetValue(Key(row, column), out string text) ? text : string.Empty;
        public void SetCellText(int row, int column, string text) { Check(row, column); Texts[Key(row, column)] = text; }
        public ElementId GetImage(int row, int column) => Images.TryGetValue(Key(row, column), out long id) ? new ElementId(id) : ElementId.InvalidElementId;
        public void InsertImage(int row, int column, ElementId imageTypeId) { Check(row, column); Images[Key(row, column)] = imageTypeId.Value; }

        public void ClearCell(int row, int column)
        {
            Texts.Remove(Key(row, column));
            Images.Remove(Key(row, column));
            Styles.Remove(Key(row, column));
        }

        /// <summary>The cell's own style, else a copy of the section's.</summary>
        public TableCellStyle GetTableCellStyle(int row, int column)
        {
            Check(row, column);
            return Styles.TryGetValue(Key(row, column), out TableCellStyle style) ? style : new TableCellStyle(SectionStyle);
        }

        public void SetCellStyle(TableCellStyle style) => SectionStyle = new TableCellStyle(style);
        public void SetCellStyle(int row, int column, TableCellStyle style) { Check(row, column); Styles[Key(row, column)] = new TableCellStyle(style); }

        public void MergeCells(TableMergedCell mergedCell)
        {
            MergedCells.RemoveAll(m => m.Top <= mergedCell.Bottom && mergedCell.Top <= m.Bottom && m.Left <= mergedCell.Right && mergedCell.Left <= m.Right);
            MergedCells.Add(new TableMergedCell(mergedCell.Top, mergedCell.Left, mergedCell.Bottom, mergedCell.Right));
        }

        /// <summary>The merged block holding the cell, else the cell alone.</summary>
        public TableMergedCell GetMergedCell(int row, int column)
        {
            TableMergedCell merged = MergedCells.FirstOrDefault(m => m.Top <= row && row <= m.Bottom && m.Left <= column && column <= m.Right);
            return merged != null ? new TableMergedCell(merged.Top, merged.Left, merged.Bottom, merged.Right) : new TableMergedCell(row, column, row, column);
        }
    }
}
