// Stand-in for Autodesk.AutoCAD.DatabaseServices.Table: a grid of cells (value, cell style and text style each), row
// styles and merged ranges, at a position.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("ACAD_TABLE")]
    public partial class Table : Entity
    {
        [JsonProperty] internal List<List<object>> Values = new List<List<object>>();
        [JsonProperty] internal List<List<string>> CellStyles = new List<List<string>>();
        [JsonProperty] internal List<List<ObjectId?>> TextStyles = new List<List<ObjectId?>>();
        [JsonProperty] internal List<string> RowStyles = new List<string>();
        [JsonProperty] internal List<int[]> Merged = new List<int[]>();

        public Point3d Position { get; set; }
        public ObjectId TableStyle { get; set; }

        [JsonIgnore] internal int RowCount => Values.Count;
        [JsonIgnore] internal int ColumnCount => Values.Count == 0 ? 0 : Values[0].Count;

        [JsonIgnore] public CellRange Cells => new CellRange(this, 0, 0, RowCount - 1, ColumnCount - 1);
        [JsonIgnore] public RowsCollection Rows => new RowsCollection(this);
        [JsonIgnore] public ColumnsCollection Columns => new ColumnsCollection { Count = ColumnCount, Owner = this };

        /// <summary>Resizes the grid; cells that stay keep their values.</summary>
        public void SetSize(int rows, int columns)
        {
            Database?.Touch(this);
            Values = Enumerable.Range(0, rows).Select(r => Enumerable.Range(0, columns).Select(c => r < RowCount && c < ColumnCount ? Values[r][c] : null).ToList()).ToList();
            CellStyles = Enumerable.Range(0, rows).Select(r => Enumerable.Range(0, columns).Select(c => r < CellStyles.Count && c < CellStyles[r].Count ? CellStyles[r][c] : null).ToList()).ToList();
            TextStyles = Enumerable.Range(0, rows).Select(r => Enumerable.Range(0, columns).Select(c => r < TextStyles.Count && c < TextStyles[r].Count ? TextStyles[r][c] : null).ToList()).ToList();
            RowStyles = Enumerable.Range(0, rows).Select(r => r < RowStyles.Count ? RowStyles[r] : null).ToList();
            Merged.RemoveAll(m => m[2] >= rows || m[3] >= columns);
        }

        public void MergeCells(CellRange range)
        {
            Database?.Touch(this);
            Merged.Add(new[] { range.TopRow, range.LeftColumn, range.BottomRow, range.RightColumn });
        }

        public void UnmergeCells(CellRange range)
        {
            Database?.Touch(this);
            Merged.RemoveAll(m => m[0] <= range.BottomRow && range.TopRow <= m[2] && m[1] <= range.RightColumn && range.LeftColumn <= m[3]);
        }

        public override void TransformBy(Matrix3d m) => Position = Position.TransformBy(m);
        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[] { Position };
    }
}
