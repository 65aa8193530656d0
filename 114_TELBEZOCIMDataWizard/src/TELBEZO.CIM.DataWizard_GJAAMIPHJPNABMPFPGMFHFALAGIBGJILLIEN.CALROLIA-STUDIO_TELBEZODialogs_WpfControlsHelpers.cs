using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Internal;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.DataWizard
{
	/// <summary>
	/// Helper methods for some WPF commands
	/// </summary>
	internal static class ControlsHelpers
	{
		/// <summary>
		/// Set selected index
		/// </summary>
		/// <param name="comboBox">Combo box</param>
		/// <param name="text">Text</param>
		internal static void SetIndex(ComboBox comboBox, string text)
		{
			// Set selected index
			var index = comboBox.Items.IndexOf(text);

			// Check the current selection index
			if (index >= 0)
				comboBox.SelectedIndex = index;
			else if (string.IsNullOrEmpty(comboBox.Text) && comboBox.Items.Count > 0)
				comboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Set selected index
		/// </summary>
		/// <param name="comboBox">Combo box</param>
		/// <param name="dbo">Named db object</param>
		private static void SetIndex(ComboBox comboBox, NamedDBObject dbo)
		{
			// Check the input
			if (dbo != null)
				SetIndex(comboBox, dbo.Name);
		}

		/// <summary>
		/// Set selected index
		/// </summary>
		/// <param name="listBox">List box</param>
		/// <param name="text">Text</param>
		internal static void SetIndex(ListBox listBox, string text)
		{
			// Check the index
			var index = listBox.Items.IndexOf(text);

			// Check
			if (index >= 0)
				listBox.SelectedIndex = index;
			else if (listBox.Items.Count > 0)
				listBox.SelectedIndex = 0;
		}

		/// <summary>
		/// Update combo box list
		/// </summary>
		/// <param name="comboBox">Combo box</param>
		/// <param name="list">List of items to load</param>
		internal static void UpdateComboBoxList(ComboBox comboBox, IList<string> list, bool all = false)
		{
			// Save the current value because the Items.Clear() will clear the selected text
			var text = comboBox.Text;

			// Reset the contents, comboBox.SelectedItem does not load the NamedDBObject!
			comboBox.Items.Clear();

			// Check
			if (all)
				comboBox.Items.Add("<All>");

			// Add to the combo box
			foreach (var name in list)
				comboBox.Items.Add(name);

			// Set the selected index with last name
			SetIndex(comboBox, text);
		}
		/// <summary>
		/// Update a list box (with 1 item per line) from a list of strings
		/// </summary>
		/// <param name="listBox">List box</param>
		/// <param name="list">List of items to load</param>
		internal static void UpdateListBoxList(ListBox listBox, List<string> list, bool all = false)
		{
			// Reset the contents
			listBox.Items.Clear();

			// Check
			if (all)
				listBox.Items.Add("<All>");

			// Load
			list.ForEach(item => listBox.Items.Add(item));
		}

		/// <summary>
		/// Minimize the window, interact with the drawing and restore the window
		/// </summary>
		/// <param name="window">AutoCAD window</param>
		/// <param name="function">Action to execute</param>
		internal static void toggleAutocadAndExecute(IAutoCADAddinWindow window, System.Action function)
		{
			// Cache size
			var windowState = window.WindowState;

			// The window state is cached before this block, so the finally clause can bring back a
			// maximised or normal window even when the action throws.
			try
			{
				// Not ready
				window.Ready = false;

				// Start user iteraction
				using (var userInteraction = window.Document.Editor.StartUserInteraction((Window)window))
				{
					// Lock the document
					using (window.Document.LockDocument())
					{
						// Set focus
						Utils.SetFocusToDwgView();

						// Minimize the window
						window.WindowState = WindowState.Minimized;

						// Execute
						function();
					}

					// End interaction
					userInteraction.End();
				}
			}
			catch (System.Exception ex)
			{
				// Display message and execution phase
				Common.ShowException(ex, "Failed to execute command", null);
			}
			finally
			{
				// Check
				if (window != null)
				{
					// Ready
					window.Ready = true;

					// Show the window
					window.Show();

					// Restore
					window.WindowState = windowState;
				}
			}
		}
		/// <summary>
		/// Open file dialogue and return files chosen.
		/// </summary>
		/// <param name="fileExtension">File extention with brief description provided by user [E.g. "Image Files (GIF, PNG)|*.gif;*.png" or "*.gif|*.png|All Files|*.*"]</param>
		/// <param name="isMultiSelect">Allow selecting multiple files</param>
		/// <param name="files">Return pick from file dialog</param>
		/// <returns>TRUE if the open file dialog succeeds, FALSE otherwise</returns>
		internal static bool openFileDialog(string fileExtension, bool isMultiSelect, out string[] files)
		{
			// Create dialog
			var dialog = new OpenFileDialog
			{
				Filter = fileExtension,
				Multiselect = isMultiSelect,
			};

			// Show
			var result = dialog.ShowDialog();
			
			// Check
			if (result == true)
			{
				// Load parameters
				files = dialog.FileNames;

				// Return
				return true;
			}
			else
			{
				// Load parameters
				files = new string[0];

				// Return
				return false;
			}
		}

		/// <summary>
		/// Add unique item to a list box
		/// </summary>
		/// <param name="listBox">List box</param>
		/// <param name="text">Text</param>
		/// <returns>TRUE if added, FALSE otherwise</returns>
		internal static bool AddUniqueItem(ListBox listBox, string text)
		{
			// Check each items
			foreach (var item in listBox.Items)
			{
				// Check
				if (string.Equals((string)item, text, System.StringComparison.InvariantCultureIgnoreCase))
					return false;
			}

			// Add
			listBox.Items.Add(text);

			// Return
			return true;
		}
	}
}
