// Stand-in for Autodesk.Civil.ApplicationServices.CivilDocument: the drawing's point user-defined properties and the
// ids of its point groups.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.ApplicationServices
{
    public partial class CivilDocument
    {
        public UDPCollection PointUDPs => new UDPCollection(CivilData.Objects<UDP>(Database));
        public ObjectIdCollection PointGroups => CivilData.Ids<PointGroup>(Database);
    }
}
