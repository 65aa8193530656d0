// Stand-in for Revit's Autodesk.Revit.DB.Workset (members the dashboard DAL calls): whether it is the default workset (as
// its preview says) and its unique id (made from its id).
using System;

namespace Autodesk.Revit.DB
{
    public partial class Workset
    {
        private readonly WorksetPreview preview;

        public bool IsDefaultWorkset => preview.IsDefaultWorkset;

        public Guid UniqueId => new Guid(Id.IntegerValue, 0, 0, new byte[8]);
    }
}
