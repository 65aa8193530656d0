// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.BlockReference (members SheetGenerator calls): the
// dynamic block's parameters, kept with the insert in the drawing file.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockReference
    {
        public DynamicBlockReferencePropertyCollection DynamicBlockReferencePropertyCollection { get; set; } = new DynamicBlockReferencePropertyCollection();
    }
}
