// Stand-in for Autodesk.AutoCAD.DatabaseServices.BlockReference: its attribute references.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockReference
    {
        public AttributeCollection AttributeCollection { get; set; } = new AttributeCollection();
    }
}
