// Replacement for Infragistics.Win.Misc.UltraExpandableGroupBoxPanel: the client panel of an expandable group box.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public partial class UltraExpandableGroupBoxPanel : Panel { }
}
