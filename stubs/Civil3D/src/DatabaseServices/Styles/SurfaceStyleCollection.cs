// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurfaceStyleCollection.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class SurfaceStyleCollection : StyleCollectionOf<SurfaceStyle>
    {
        public List<ObjectId> GetSurfaceStyleIds() => this.ToList();
    }
}
