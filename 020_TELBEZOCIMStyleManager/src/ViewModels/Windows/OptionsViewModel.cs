using System;
using System.Linq;
using System.Windows.Input;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Models;
using TELBEZO.CIM.StyleManager.Views.Windows;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.ViewModels;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
	/// <summary>
	/// Holds the options dialog's choices in memory until OK applies them.
	/// </summary>
	public partial class OptionsViewModel : CivilViewModelBase
	{
		private bool _rememberWindowSizeAndPosition = false;
		private bool _showTypeInRightFolder = false;
		private bool _showDateModifiedInRightFolder = false;
		/// <summary>
		/// Starts empty, so saving before a sort option is chosen stores an empty sort category.
		/// </summary>
		private string _selectedSortBy = string.Empty;

		/// <summary>
		/// Okay button to accept the changes.
		/// </summary>
		public ICommand OkCommand => _OkCommand;
		private readonly ICommand _OkCommand;

		/// <summary>
		/// Button to browse directory.
		/// </summary>
		public ICommand FolderCommand => _FolderCommand;
		private readonly ICommand _FolderCommand;

		/// <summary>
		/// OK Button 
		/// </summary>
		/// <param name="a">this method requires a param (this param is being ignored).</param>
		private void OKClick(object a)
		{
			// Values are copied to settings only here, so toggling controls and then closing any
			// other way leaves the stored settings unchanged.
			UserSettings.GetInstance().RememberLastWindowSizeAndPosition = RememberWindowSizeAndPosition;
			UserSettings.GetInstance().ShowTypeColumnInRightTable = ShowTypeColumnInRightTable;
			UserSettings.GetInstance().ShowDateModifiedColumnInRightTable = ShowDateModifiedColumnInRightTable;
			UserSettings.GetInstance().SortCategory = ComboBoxSortingSelectedItem;

			// The four values above are staged on the user-settings object first; this single save
			// persists them together, so a later change would not be written until the next save.
			Properties.Settings.Default.Save();

			// Setting DialogResult to true before closing is what tells the caller the options
			// were accepted rather than cancelled.
			OptionsWindow.GetInstance().DialogResult = true;
			Close();
		}

		/// <summary>
		/// Gets/Sets whether RememberWindowSizeAndPosition is checked or not.
		/// </summary>
		public bool RememberWindowSizeAndPosition
		{
			get { return _rememberWindowSizeAndPosition; }
			set { _rememberWindowSizeAndPosition = value; RaisePropertyChanged(nameof(RememberWindowSizeAndPosition)); }
		}


		/// <summary>
		/// Gets/Sets whether Type column in the right window is shown or not.
		/// </summary>
		public bool ShowTypeColumnInRightTable
		{
			get { return _showTypeInRightFolder; }
			set { _showTypeInRightFolder = value; RaisePropertyChanged(nameof(ShowTypeColumnInRightTable)); }
		}

		/// <summary>
		/// Gets/Sets whether Date modified column in the right window is shown or not.
		/// </summary>
		public bool ShowDateModifiedColumnInRightTable
		{
			get { return _showDateModifiedInRightFolder; }
			set { _showDateModifiedInRightFolder = value; RaisePropertyChanged(nameof(ShowDateModifiedColumnInRightTable)); }
		}

		/// <summary>
		/// Gets/Sets value from ComboBox Sorting.
		/// </summary>  
		public string ComboBoxSortingSelectedItem
		{
			get { return _selectedSortBy; }
			set { _selectedSortBy = value; RaisePropertyChanged(nameof(ComboBoxSortingSelectedItem)); }
		}
	}
}
