// Replacement for Infragistics.Win.UltraWinEditors.UltraComboEditor: a WinForms combo box.
namespace Infragistics.Win.UltraWinEditors
{
    public class UltraComboEditor : System.Windows.Forms.ComboBox
    {
    }
}
