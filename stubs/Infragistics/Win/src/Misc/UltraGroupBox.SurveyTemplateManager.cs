// Replacement for Infragistics.Win.Misc.UltraGroupBox: a WinForms GroupBox.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public partial class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public GroupBoxViewStyle ViewStyle { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
