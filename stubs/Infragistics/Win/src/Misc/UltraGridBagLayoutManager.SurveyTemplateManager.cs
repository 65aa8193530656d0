// Replacement for Infragistics.Win.Misc.UltraGridBagLayoutManager: a layout component (the controls keep their own layout here).
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public partial class UltraGridBagLayoutManager : Component, ISupportInitialize
    {
        public UltraGridBagLayoutManager() { }
        public UltraGridBagLayoutManager(IContainer container) { container?.Add(this); }

        public Control ContainerControl { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
