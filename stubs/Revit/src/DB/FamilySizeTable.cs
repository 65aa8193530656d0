// Stand-in for Revit's Autodesk.Revit.DB.FamilySizeTable: one size table of a family (its rows of cells, the header
// row first).
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FamilySizeTable
    {
        private readonly List<List<string>> rows;

        internal FamilySizeTable(List<List<string>> rows) { this.rows = rows; }
    }
}
