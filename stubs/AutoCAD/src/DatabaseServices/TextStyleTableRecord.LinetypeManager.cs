// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord: the font or shape file, and for a
// shape file the names of its shapes in number order (the stand-in reads no compiled shape file: a name gets the
// next number when a linetype first uses it).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class TextStyleTableRecord
    {
        public string FileName { get; set; } = string.Empty;
        public List<string> ShapeNames { get; set; } = new List<string>();
    }
}
