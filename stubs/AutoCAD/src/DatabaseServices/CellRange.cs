// Stand-in for Autodesk.AutoCAD.DatabaseServices.CellRange: a block of a table's cells, enumerated by reference.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class CellRange : IEnumerable<CellReference>
    {
        internal readonly Table Table;

        internal CellRange(Table table, int topRow, int leftColumn, int bottomRow, int rightColumn)
        {
            Table = table;
            TopRow = topRow;
            LeftColumn = leftColumn;
            BottomRow = bottomRow;
            RightColumn = rightColumn;
        }

        public int TopRow { get; }
        public int LeftColumn { get; }
        public int BottomRow { get; }
        public int RightColumn { get; }

        public Cell this[int row, int column] => new Cell(Table, row, column);

        /// <summary>Empties the cells of the range.</summary>
        public void DeleteContent()
        {
            foreach (var reference in this) new Cell(Table, reference.Row, reference.Column).Value = null;
        }

        /// <summary>Drops the styles set on the cells of the range.</summary>
        public void ClearStyleOverrides()
        {
            foreach (var reference in this) Table.CellStyles[reference.Row][reference.Column] = null;
        }

        public IEnumerator<CellReference> GetEnumerator()
        {
            for (int r = TopRow; r <= BottomRow; r++)
                for (int c = LeftColumn; c <= RightColumn; c++)
                    yield return new CellReference(r, c);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
