// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Database (members SheetGenerator calls): saving to its
// own file or another with its security parameters, and the table of named user coordinate systems (made when first asked).
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        public void Save() => SaveAs(Filename, DwgVersion.Current);

        /// <summary>Saves to a file with the drawing's security parameters (the stand-in keeps none).</summary>
        public void SaveAs(string fileName, object security) => SaveAs(fileName, DwgVersion.Current);

        public ObjectId UcsTableId
        {
            get
            {
                var table = AllObjects.OfType<UcsTable>().FirstOrDefault();
                return table != null ? table.ObjectId : AddObject(new UcsTable(), ObjectId.Null);
            }
        }
    }
}
