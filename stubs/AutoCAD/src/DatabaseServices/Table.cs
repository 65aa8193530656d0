// Stand-in for Autodesk.AutoCAD.DatabaseServices.Table: a table entity, its cells kept row by row.
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("ACAD_TABLE")]
    public class Table : Entity
    {
        public List<List<Cell>> CellRows { get; set; } = new List<List<Cell>>();

        [JsonIgnore] public RowsCollection Rows => new RowsCollection { Count = CellRows.Count };
        [JsonIgnore] public ColumnsCollection Columns => new ColumnsCollection { Count = CellRows.Count == 0 ? 0 : CellRows[0].Count };
        [JsonIgnore] public CellRange Cells => new CellRange(this);
    }
}
