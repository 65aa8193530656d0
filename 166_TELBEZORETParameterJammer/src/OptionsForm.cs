/*
 * Dialog that loads the remember-window-size-and-position setting into its checkbox. OK writes the
 * checkbox back, saves and closes, while Cancel closes without saving.
 */
using System;
using System.Windows.Forms;

namespace TELBEZO.RET.ParameterJammer
{
	internal partial class OptionsForm : Form
	{
		internal OptionsForm()
		{
			InitializeComponent();
			// If reading the setting fails, the error is swallowed and the checkbox keeps its
			// designer default of checked.
			try
			{
				CheckBox_RememberLastWindowSizeAndPosition.Checked = UserSettings.Instance.RememberLastWindowSizeAndPosition;
			}
			catch
			{
			}
		}

		private void Button_OK_Click(object sender, EventArgs e)
		{
			try
			{
				UserSettings.Instance.RememberLastWindowSizeAndPosition = CheckBox_RememberLastWindowSizeAndPosition.Checked;
				// Runs before Close, so a failed save shows the error and leaves the dialog open.
				UserSettings.Instance.SaveSettings();
				Close();
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Failed to close Options Form successfully.", this);
			}
		}

		private void Button_Cancel_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Failed to close Options Form successfully.", this);
			}
		}
	}
}
