// Replacement for Infragistics.Win.UltraWinEditors.UltraControlContainerEditor: an editor component tied to the control holding it.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public partial class UltraControlContainerEditor : Component, ISupportInitialize
    {
        public UltraControlContainerEditor() { }
        public UltraControlContainerEditor(IContainer container) { container?.Add(this); }

        public Control ContainingControl { get; set; }
        public string Name { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
