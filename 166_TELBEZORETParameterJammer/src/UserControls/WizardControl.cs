using System;
using System.Windows.Forms;

namespace TELBEZO.RET.ParameterJammer.UserControls
{
	// Hides the tab headers outside the designer so the pages can be switched in code like a wizard.
	internal class WizardControl : TabControl
	{
		public WizardControl()
		{
		}

		protected override void WndProc(ref Message m)
		{
			// Outside the designer this message is answered with 1 and not passed on; inside the
			// designer it reaches the base control unchanged.
			if (m.Msg == 4904 && !DesignMode)
			{
				m.Result = new IntPtr(1);
				return;
			}
			base.WndProc(ref m);
		}
	}
}
