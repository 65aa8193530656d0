using System;
using System.Windows.Forms;

namespace TELBEZO.Licensing.Client
{
	/// <summary>
	/// Carries licence-lost notices from the heartbeat threads to the UI thread that created it,
	/// where the license manager raises its HeartbeatReportsLicenseLost event. It is a hidden 1x1
	/// form; construct it on the UI thread only.
	/// </summary>
	internal class frmEventingThreadHandler : Form
	{
		private LicenseManager m_Parent;

		public frmEventingThreadHandler(LicenseManager e)
		{
			if (e == null)
				throw new ArgumentNullException("e");
			m_Parent = e;
			ClientSize = new System.Drawing.Size(1, 1);
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.None;
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = "License Eventing";
		}

		internal void HeartbeatReportsNoLicense(ref LicenseLostEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new HeartbeatReportsNoLicenseDelegate(HeartbeatReportsNoLicense), new object[] { e });
				return;
			}
			m_Parent.OnNetworkFloatingLicenseLost(e);
		}

		private delegate void HeartbeatReportsNoLicenseDelegate(ref LicenseLostEventArgs e);
	}
}
