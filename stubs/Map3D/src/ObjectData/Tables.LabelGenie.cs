// Stand-in for Autodesk.Gis.Map.ObjectData.Tables: the records attached to an object (LabelGenie).
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using OpenMode = Autodesk.Gis.Map.Constants.OpenMode;

namespace Autodesk.Gis.Map.ObjectData
{
    public partial class Tables
    {
        public Records GetObjectRecords(uint index, DBObject dbObject, OpenMode openMode, bool firstOnly)
        {
            var names = GetTableNames().Cast<string>();
            return new Records(names.Select(n => this[n])
                .Select(t => new { t.Name, Values = t.GetObjectValues(dbObject.ObjectId) })
                .Where(r => r.Values != null)
                .Select(r => new Record(r.Name, r.Values)).ToList());
        }
    }
}
