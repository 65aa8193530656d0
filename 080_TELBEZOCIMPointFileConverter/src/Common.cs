/*
 * Holds values shared across the converter and shows errors as a Windows Forms error box titled
 * with the application name.
 */
using System;
using System.IO;
using System.Windows.Interop;

namespace TELBEZO.CIM.PointFileConverter
{
	/// <summary>
	/// Static common operations
	/// </summary>
	internal static partial class Common
	{
		#region Fields
		private static int _bundleVersion = 2024;
		internal static object RibbonButtonID;
		internal static Guid ToolId = new Guid("09DEE083-2A3E-4B76-8040-9CE0A78B2D57");

		private static string m_SuiteDataFolderPath = string.Empty;
		/// <summary>
		/// Set once when the type is first used: the roaming application data folder plus a
		/// subfolder named after _bundleVersion.
		/// </summary>
		private static readonly string SuiteDataFolderPathDefault = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), _bundleVersion.ToString());
		internal static string SuiteDataFolderPath
		{
			get => SuiteDataFolderPathDefault;
		}
		#endregion
		#region Methods
		internal static void ShowException(Exception ex, string actionBeingTaken, IWin32Window parentWindow)
		{
			// The text reads "Error while" plus the action phrase, then the exception message on a
			// new line; startup passes "starting".
			System.Windows.Forms.MessageBox.Show("Error while " + actionBeingTaken + ":" + Environment.NewLine + ex.Message,
				Properties.Resources.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
		}
		#endregion
		#region Constructors
		#endregion
	}
}
