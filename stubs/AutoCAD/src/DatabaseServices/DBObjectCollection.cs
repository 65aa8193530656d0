// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBObjectCollection.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DBObjectCollection : List<DBObject>
    {
    }
}
