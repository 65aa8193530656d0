// Replacement for Infragistics.Win.Misc.UltraExpandableGroupBox: a group box that collapses to its caption when not expanded.
using System.Drawing;

namespace Infragistics.Win.Misc
{
    public partial class UltraExpandableGroupBox : UltraGroupBox
    {
        private bool _expanded = true;
        private Size _expandedSize;

        public Size ExpandedSize
        {
            get => _expandedSize;
            set { _expandedSize = value; if (_expanded) Size = value; }
        }

        public bool Expanded
        {
            get => _expanded;
            set
            {
                _expanded = value;
                foreach (System.Windows.Forms.Control child in Controls) child.Visible = value;
                if (value) { if (!_expandedSize.IsEmpty) Size = _expandedSize; }
                else Height = Font.Height + 8;
            }
        }
    }
}
