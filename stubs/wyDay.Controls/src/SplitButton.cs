// Replacement for wyDay.Controls.SplitButton: a WinForms button with a split part at its right edge; a click there
// drops its menu down below the button, a click elsewhere is the button's own Click.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    public class SplitButton : Button
    {
        private const int SplitWidth = 18;
        private bool _onSplit;

        /// <summary>The menu the split part drops down (its callers set it under this name).</summary>
        public ContextMenuStrip JKFHHEDIHFIJOHFAHGGJDPBAPPOCIMCCEKDH { get; set; }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            _onSplit = mevent.X >= Width - SplitWidth;
            base.OnMouseDown(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            if (_onSplit && JKFHHEDIHFIJOHFAHGGJDPBAPPOCIMCCEKDH != null)
            {
                _onSplit = false;
                JKFHHEDIHFIJOHFAHGGJDPBAPPOCIMCCEKDH.Show(this, new Point(0, Height));
                return;
            }
            base.OnClick(e);
        }
    }
}
