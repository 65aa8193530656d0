/*
 * Backs the Options dialog. The constructor copies four values from UserSettings.Default into the
 * dialog's properties, so the dialog edits copies and the stored settings stay as they were until
 * OK. Ok writes the four values back, saves Properties.Settings.Default, sets the window's
 * DialogResult to true and closes it. No other member here writes the settings.
 */
#pragma warning disable CA2211, CS0618, CS8603, CS8600, CS8602, CS8618, CS8604, CS8625, IDE0017, IDE1006
extern alias aecPressure;

using System.Windows.Forms;
using System.Windows.Input;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Properties;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Views.Windows;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Handles;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    // ReSharper disable InconsistentNaming
    public class OptionsViewModel : CivilViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// These fields hold the edited values until Ok copies them to the settings.
        /// </summary>
        private bool _rememberWindowSizeAndPosition;
        private bool _showTypeColumnInRightTable;
        private bool _showDateModifiedColumnInRightTable;
        private string _comboBoxSortSelectedItem;

        #endregion

        #region Public Properties

        /// <summary>
        /// Runs Ok; the constructor creates it as a RelayCommand named "saving the options".
        /// </summary>
        public ICommand OkCommand { get; }

        public bool RememberWindowSizeAndPosition
        {
            get => _rememberWindowSizeAndPosition;
            set
            {
                _rememberWindowSizeAndPosition = value;
                RaisePropertyChanged(nameof(RememberWindowSizeAndPosition));
            }
        }
        public bool ShowTypeColumnInRightTable
        {
            get => _showTypeColumnInRightTable;
            set
            {
                _showTypeColumnInRightTable = value;
                RaisePropertyChanged(nameof(ShowTypeColumnInRightTable));
            }
        }
        public bool ShowDateModifiedColumnInRightTable
        {
            get => _showDateModifiedColumnInRightTable;
            set
            {
                _showDateModifiedColumnInRightTable = value;
                RaisePropertyChanged(nameof(ShowDateModifiedColumnInRightTable));
            }
        }
        public string ComboBoxSortingSelectedItem
        {
            get => _comboBoxSortSelectedItem;
            set
            {
                _comboBoxSortSelectedItem = value;
                RaisePropertyChanged(nameof(ComboBoxSortingSelectedItem));
            }
        }

        public ICommand FolderCommand { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// Gives the base class the single OptionsWindow instance, wrapped for its Win32 handle,
        /// and then fills the properties from the settings.
        /// </summary>
        public OptionsViewModel()
            : base (Commands.CivilAddIn, "Options", new Win32WinFormWrapper(Views.Windows.OptionsWindow.Instance))
        {
            #region <!-- Initialize Commands -->

            OkCommand = new RelayCommand(Ok, ex: this, commandName: "saving the options");
            #endregion

            #region <!-- Initialize Values -->

            // Starting values come from the current settings, so each time the dialog opens it
            // shows what is stored now.
            RememberWindowSizeAndPosition = UserSettings.Default.RememberLastWindowSizeAndPosition;
            ShowTypeColumnInRightTable = UserSettings.Default.ShowTypeColumnInRightTable;
            ShowDateModifiedColumnInRightTable = UserSettings.Default.ShowDateModifiedColumnInRightTable;
            ComboBoxSortingSelectedItem = UserSettings.Default.SortCategory;
            #endregion
        }

        #endregion

        #region Private Methods
        private void Ok(object a)
        {
            UserSettings.Default.RememberLastWindowSizeAndPosition = RememberWindowSizeAndPosition;
            UserSettings.Default.ShowTypeColumnInRightTable = ShowTypeColumnInRightTable;
            UserSettings.Default.ShowDateModifiedColumnInRightTable = ShowDateModifiedColumnInRightTable;
            UserSettings.Default.SortCategory = ComboBoxSortingSelectedItem;
            // The save runs after all four values are assigned, so one save covers all of them.
            Properties.Settings.Default.Save();

            // Tells the code that showed the dialog that it ended with OK; a dialog that closes
            // without passing through here does not report true.
            OptionsWindow.Instance.DialogResult = true;

            Close();
        }
        #endregion
    }
}
