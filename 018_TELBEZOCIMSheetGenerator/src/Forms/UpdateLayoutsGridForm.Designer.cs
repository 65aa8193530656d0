using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    public partial class UpdateLayoutsGridForm
        : Form
        , ISheetGeneratorForm
    {
        private void SelectionButton_Click(object a, EventArgs b)
        {
            try
            {
                var isSelectAll = a == EOEDOMPDOMNOACBPJABPKOMKAIEMEHEJILIA;

                if (FIBNCGKIMOKJAPJNHOPJNCIDOAFDFFAKGHBO.SelectedRows.Count > 1)
                {
                    foreach (DataGridViewRow selectedRow in FIBNCGKIMOKJAPJNHOPJNCIDOAFDFFAKGHBO.SelectedRows)
                        selectedRow.Cells[NFOHNNFHAEHHMOBNCBALNJDLEPMDJCJDHCHI.Name].Value = !selectedRow.Cells[NFOHNNFHAEHHMOBNCBALNJDLEPMDJCJDHCHI.Name].ReadOnly & isSelectAll;
                }
                else
                {
                    foreach (DataGridViewRow row in FIBNCGKIMOKJAPJNHOPJNCIDOAFDFFAKGHBO.Rows)
                        row.Cells[NFOHNNFHAEHHMOBNCBALNJDLEPMDJCJDHCHI.Name].Value = !row.Cells[NFOHNNFHAEHHMOBNCBALNJDLEPMDJCJDHCHI.Name].ReadOnly & isSelectAll;
                }
            }
            catch
            {
                /* Squelch */
            }
        }

        private void LayoutsGrid_CellValueChanged(object a, DataGridViewCellEventArgs b)
        {
            try
            {
                if (b.ColumnIndex == NGIOMNFMNMEOFNNBDEDFDJEAOPEMPGGMOCEP.Index ||
                    b.ColumnIndex == FAOOMEIEAECICKLIHCLFBBGBHFBGBMBOJOFD.Index)
                {
                    NPEKENKOCFKHMPIJKAHHLKHBCBLEPOIPOBBF(b.RowIndex, false);
                }
            }
            catch
            {
                /* Squelch */
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null)
                OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
            base.Dispose(disposing);
        }
    }
}
