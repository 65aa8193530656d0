// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SampleLineGroupStyleCollection.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SampleLineGroupStyleCollection : StyleCollection
    {
        public List<ObjectId> GetSampleLineGroupStyleIds() => this.ToList();
    }
}
