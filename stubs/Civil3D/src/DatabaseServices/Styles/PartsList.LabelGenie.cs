// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PartsList: its part families of one domain (LabelGenie).
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class PartsList
    {
        public ObjectIdCollection GetPartFamilyIdsByDomain(DomainType domain) =>
            new ObjectIdCollection(PartFamilyIds.Where(id => ((PartFamily)id.GetObject(OpenMode.ForRead)).Domain == domain).ToArray());
    }
}
