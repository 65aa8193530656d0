// UpdateLayoutsGridForm (018): the components container its designer's Dispose piece names (the other designer piece
// holds the form's own).
namespace TELBEZO.CIM.SheetGenerator.Forms
{
    partial class UpdateLayoutsGridForm
    {
        private System.ComponentModel.IContainer OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC;
    }
}

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    using System.Windows.Forms;

    partial class UpdateLayoutsGridForm
    {
        // The controls the designer piece's select and cell handlers name: the select-all button, the select column,
        // and the layout and range columns whose edits re-check a row.
        private Button EOEDOMPDOMNOACBPJABPKOMKAIEMEHEJILIA;
        private DataGridViewCheckBoxColumn NFOHNNFHAEHHMOBNCBALNJDLEPMDJCJDHCHI;
        private DataGridViewColumn NGIOMNFMNMEOFNNBDEDFDJEAOPEMPGGMOCEP;
        private DataGridViewColumn FAOOMEIEAECICKLIHCLFBBGBHFBGBMBOJOFD;

        /// <summary>Re-checks a row after its layout or range changed (as UpdateLayoutsForm's row check): a row without a
        /// layout or a range cannot be selected.</summary>
        private void NPEKENKOCFKHMPIJKAHHLKHBCBLEPOIPOBBF(int rowIndex, bool initializing)
        {
            DataGridViewRow row = FIBNCGKIMOKJAPJNHOPJNCIDOAFDFFAKGHBO.Rows[rowIndex];
            bool valid = !string.IsNullOrEmpty(row.Cells[NGIOMNFMNMEOFNNBDEDFDJEAOPEMPGGMOCEP.Index].Value?.ToString())
                         && !string.IsNullOrEmpty(row.Cells[FAOOMEIEAECICKLIHCLFBBGBHFBGBMBOJOFD.Index].Value?.ToString());
            DataGridViewCell select = row.Cells[NFOHNNFHAEHHMOBNCBALNJDLEPMDJCJDHCHI.Index];
            select.ReadOnly = !valid;
            if (!valid) select.Value = false;
        }
    }
}
