// Stand-in for Autodesk.Civil.DatabaseServices.Styles.CorridorStyleCollection.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class CorridorStyleCollection : StyleCollectionOf<CorridorStyle>
    {
        public List<ObjectId> GetCorridorStyleIds() => this.ToList();
    }
}
