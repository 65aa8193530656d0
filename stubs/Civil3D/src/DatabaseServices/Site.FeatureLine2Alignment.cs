// Part of the stand-in for Autodesk.Civil.DatabaseServices.Site: its alignments and feature lines.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Site
    {
        public ObjectIdCollection GetAlignmentIds() =>
            new ObjectIdCollection(CivilData.Objects<Alignment>(Database).Where(a => a.SiteId == ObjectId).Select(a => a.ObjectId).ToArray());

        public ObjectIdCollection GetFeatureLineIds() =>
            new ObjectIdCollection(CivilData.Objects<FeatureLine>(Database).Where(f => f.SiteId == ObjectId).Select(f => f.ObjectId).ToArray());
    }
}
