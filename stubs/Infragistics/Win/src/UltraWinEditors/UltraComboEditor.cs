// Replacement for Infragistics.Win.UltraWinEditors.UltraComboEditor: a WinForms combo box; its items may be value list
// items, which show their text and can be checked.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraComboEditor : System.Windows.Forms.ComboBox
    {
        /// <summary>The value list items that are checked, in list order.</summary>
        public IList<ValueListItem> CheckedItems => Items.OfType<ValueListItem>().Where(i => i.CheckState == CheckState.Checked).ToList();
    }
}
