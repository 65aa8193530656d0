// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressurePartStyleCollection.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PressurePartStyleCollection : StyleCollection
    {
        public List<ObjectId> GetPartStyleIds() => this.ToList();
    }
}
