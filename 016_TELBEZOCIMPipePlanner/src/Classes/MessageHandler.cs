/*
 * Shows modal Windows Forms message boxes captioned with Standards.ApplicationGroup followed by "
 * for AutoCAD".
 */
using System.Windows.Forms;

namespace TELBEZO.CIM.PipePlanner.Classes
{
	internal static class MessageHandler
	{
		internal static void ShowMessage(string message, MessageBoxIcon messageBoxIcon)
		{
			MessageBox.Show(message, $"{Standards.ApplicationGroup} for AutoCAD", MessageBoxButtons.OK, messageBoxIcon);
		}

		/// <summary>
		/// Returns true only when the user clicks Yes, and false for No.
		/// </summary>
		internal static bool ShowQuestionMessage(string message, MessageBoxIcon messageBoxIcon)
		{
			if (DialogResult.Yes == MessageBox.Show(message, $"{Standards.ApplicationGroup} for AutoCAD", MessageBoxButtons.YesNo, messageBoxIcon))
				return true;
			else
				return false;
		}
	}
}
