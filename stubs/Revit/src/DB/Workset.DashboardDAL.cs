// Stand-in for Revit's Autodesk.Revit.DB.Workset (members the dashboard DAL calls): its unique id (made from its id).
using System;

namespace Autodesk.Revit.DB
{
    public partial class Workset
    {
        public Guid UniqueId => new Guid(Id.IntegerValue, 0, 0, new byte[8]);
    }
}
