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

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    partial class UpdateLayoutsGridForm
    {
        /// <summary>The layouts of the grid's ticked rows (name, saved file name), as the update run reads them.</summary>
        private List<AutoCADLayoutBase> SelectedLayouts()
        {
            var layouts = new List<AutoCADLayoutBase>();
            foreach (DataGridViewRow row in uiDataGridViewSheets.Rows)
                if (row.Cells[columnSelect.Name].Value is bool selected && selected)
                    layouts.Add(new AutoCADLayoutBase(row.Cells[columnLayoutName.Name].Value?.ToString(), row.Cells[columnSavedFileName.Name].Value?.ToString(), string.Empty));
            return layouts;
        }

    }
}

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    internal static class SiteLayoutsWritten
    {
        /// <summary>The update form's gate before an update run. No piece gathers sheets ahead: 019's
        /// UpdateSiteLayouts(InDST) find the layouts themselves, so the run always goes on.</summary>
        internal static bool GetAllExistingSheets(this SiteLayouts siteLayouts) => true;
    }
}
