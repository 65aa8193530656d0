// Stand-in for Autodesk.AutoCAD.DatabaseServices.ColumnsCollection: a table's columns, by index and in turn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class ColumnsCollection : IEnumerable<Column>
    {
        internal Table Owner;

        public Column this[int index] => new Column(Owner, index);

        public IEnumerator<Column> GetEnumerator() => Enumerable.Range(0, Count).Select(i => this[i]).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
