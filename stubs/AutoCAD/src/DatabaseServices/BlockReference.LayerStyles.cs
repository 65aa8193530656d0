// Stand-in for Autodesk.AutoCAD.DatabaseServices.BlockReference: its attribute references.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockReference
    {
        private AttributeCollection _attributes = new AttributeCollection();

        public AttributeCollection AttributeCollection
        {
            get { _attributes.Owner = this; return _attributes; }
            set => _attributes = value;
        }
    }
}
