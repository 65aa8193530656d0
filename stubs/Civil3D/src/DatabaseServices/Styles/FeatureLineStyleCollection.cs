// Stand-in for Autodesk.Civil.DatabaseServices.Styles.FeatureLineStyleCollection.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class FeatureLineStyleCollection : StyleCollectionOf<FeatureLineStyle>
    {
        public List<ObjectId> GetFeatureLineStyleIds() => this.ToList();
    }
}
