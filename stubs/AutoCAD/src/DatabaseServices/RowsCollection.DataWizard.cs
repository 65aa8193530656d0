// Stand-in for Autodesk.AutoCAD.DatabaseServices.RowsCollection: a table's rows in turn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class RowsCollection : IEnumerable<Row>
    {
        public IEnumerator<Row> GetEnumerator() => Enumerable.Range(0, Count).Select(i => this[i]).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
