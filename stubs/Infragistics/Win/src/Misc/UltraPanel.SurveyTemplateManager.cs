// Replacement for Infragistics.Win.Misc.UltraPanel: a panel whose children go into its client area.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public partial class UltraPanel : Panel
    {
        public UltraPanel()
        {
            ClientArea = new Panel { Dock = DockStyle.Fill };
            Controls.Add(ClientArea);
        }

        public Panel ClientArea { get; }

        public override bool AutoScroll
        {
            get => ClientArea != null && ClientArea.AutoScroll;
            set { if (ClientArea != null) ClientArea.AutoScroll = value; }
        }
    }
}
