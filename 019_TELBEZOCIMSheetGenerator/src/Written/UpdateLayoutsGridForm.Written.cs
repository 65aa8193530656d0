// UpdateLayoutsGridForm (018): the components container its designer's Dispose piece names (the other designer piece
// holds the form's own).
namespace TELBEZO.CIM.SheetGenerator.Forms
{
    partial class UpdateLayoutsGridForm
    {
        private System.ComponentModel.IContainer OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC;
    }
}
