// Stand-in for Autodesk.Civil.DatabaseServices.SectionView.
using Autodesk.AutoCAD.DatabaseServices;
namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_GRAPH_SECTION_VIEW")]
    public partial class SectionView : Entity
    {
        public ObjectId ParentEntityId { get; set; }
    }
}
