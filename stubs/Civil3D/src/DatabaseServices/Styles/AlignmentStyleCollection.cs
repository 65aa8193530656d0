// Stand-in for Autodesk.Civil.DatabaseServices.Styles.AlignmentStyleCollection.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class AlignmentStyleCollection : StyleCollectionOf<AlignmentStyle>
    {
        public List<ObjectId> GetAlignmentStyleIds() => this.ToList();
    }
}
