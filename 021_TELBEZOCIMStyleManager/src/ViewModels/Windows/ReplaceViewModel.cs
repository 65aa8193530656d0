/*
 * Backs a find-and-replace and add-text window whose fields all read and write static state on
 * Civil3DApiCalling, so values outlive this view model and are shared with whatever reads that
 * state. The ReplaceAll and AddAll commands each validate input, store an action choice in that
 * shared state, ask for a Yes/No confirmation and, on Yes, call MainWindow.Instance.ReplaceData()
 * and then Close(). The combo setter turns the chosen add mode into an IsEnabled1 flag and a
 * numeric index in UserSettings.
 */
using System;
using System.Windows.Input;
using TELBEZO.Wpf.Shared.Handles;
using TELBEZO.Wpf.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Views.Windows;
using System.Windows.Forms;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Enums;
using TELBEZO.CIM.StyleManager.Settings;
namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public class ReplaceViewModel : CivilViewModelBase
    {
        public ICommand CloseCommand { get; }
        public ICommand ReplaceAllCommand { get; }
        public ICommand AddAllCommand { get; }
        /// <summary>
        /// Starts true, so the bound control is enabled until a combo choice of prefix or suffix
        /// turns it off.
        /// </summary>
        private bool _isEnabled1 = true;

        /// <summary>
        /// The owner wrapper is built from MainWindow.Instance, so the main window instance must
        /// exist before this view model is created.
        /// </summary>
        public ReplaceViewModel() : base(Commands.CivilAddIn, "Options", new Win32WinFormWrapper(MainWindow.Instance))
        {
            this.CloseCommand = new AddInRelayCommand((Action<object>) Close);
            this.ReplaceAllCommand = new AddInRelayCommand((Action<object>) ReplaceAll);
            this.AddAllCommand = new AddInRelayCommand((Action<object>) AddAll);
        }

        private void Close(object a)
        {
            Close();
        }

        private void ReplaceAll(object parameter)
        {
            // Nothing happens beyond the warning when the find text is null, empty or whitespace,
            // or when none of the Name, Description and CreatedBy boxes is ticked; MatchCase alone
            // does not pass this check.
            if (string.IsNullOrWhiteSpace(Civil3DApiCalling.TxtFindTextBox) || (!Civil3DApiCalling.NameChecked && !Civil3DApiCalling.DescriptionChecked && !Civil3DApiCalling.CreatedByChecked))
            {
                System.Windows.Forms.MessageBox.Show("We couldn't find anything to replace.", Commands.CivilAddIn.Environment.ApplicationDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // The property getters read the same static fields as the check above; a null
                // replace text shows as empty, so finding "abc" with nothing to replace asks
                // "Replace 'abc' to ''?".
                string message = "Replace '" + TxtFindTextBox + "' to '" + TxtReplaceTextBox + "'?";
                string caption = "Confirmation Window";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;

                if ((System.Windows.Forms.DialogResult)System.Windows.Forms.MessageBox.Show(message, caption, buttons, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Both commands call the same ReplaceData and differ only in the shared state
                    // written first, so ActionEnum has to be set before that call.
                    Civil3DApiCalling.ActionEnum = Enums.ActionEnum.ReplaceAll;
                    MainWindow.Instance.ReplaceData();
                    Close();
                }
            }
        }

        private void AddAll(object parameter)
        {
            // Only null or "" stops here; a whitespace-only add text, unlike the find text in
            // ReplaceAll, goes on to the confirmation.
            if (Civil3DApiCalling.TxtAddTextBox == null || Civil3DApiCalling.TxtAddTextBox == "")
            {
                return;
            }

            // This is written before the user confirms, so answering No still leaves ActionEnum as
            // AddAll.
            Civil3DApiCalling.ActionEnum = Enums.ActionEnum.AddAll;

             // The combo value holds a ComboBoxItem's ToString, for example
             // "System.Windows.Controls.ComboBoxItem: As a suffix", which becomes "As a suffix".
             string SelectedItemName = Civil3DApiCalling.CmbAddTextCombo.Replace(@"System.Windows.Controls.ComboBoxItem: ", "");

            // If the text matches none of the four choices, ConfirmationMessage and
            // ActionEnumAddSection keep whatever values they had before.
            if (SelectedItemName == "As a prefix")
            {
                Civil3DApiCalling.ConfirmationMessage = "Perform as a prefix '" + TxtAddTextBox + "' additions?";
                Civil3DApiCalling.ActionEnumAddSection = Enums.ActionEnumAddSection.Asaprefix;
            }
            else if (SelectedItemName == "As a suffix")
            {
                Civil3DApiCalling.ConfirmationMessage = "Perform as a suffix '" + TxtAddTextBox + "' additions?";
                Civil3DApiCalling.ActionEnumAddSection = Enums.ActionEnumAddSection.Asasuffix;
            }
            else if (SelectedItemName == "Before text")
            {
                Civil3DApiCalling.ConfirmationMessage = "Perform before text '" + TxtAddTextBox + "' additions?";
                Civil3DApiCalling.ActionEnumAddSection = Enums.ActionEnumAddSection.Beforetext;
            }
            else if (SelectedItemName == "After text")
            {
                Civil3DApiCalling.ConfirmationMessage = "Perform after text '" + TxtAddTextBox + "' additions?";
                Civil3DApiCalling.ActionEnumAddSection = Enums.ActionEnumAddSection.Aftertext;
            }


            string caption = "Confirmation Window";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;

            // On No the window stays open and ReplaceData is not called.
            if ((System.Windows.Forms.DialogResult)System.Windows.Forms.MessageBox.Show(Civil3DApiCalling.ConfirmationMessage, caption, buttons,MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                MainWindow.Instance.ReplaceData();
                Close();
            }
        }
        
        /// <summary>
        /// PropertyChanged is raised only when the value actually changes.
        /// </summary>
        public bool IsEnabled1
        {
            get 
            { 
                return _isEnabled1;
            }
            set
            {
                if (_isEnabled1 == value)
                {
                    return;
                }
                _isEnabled1 = value;
                RaisePropertyChanged("IsEnabled1");
            }
        }

        /// <summary>
        /// Unlike TxtAddTextBox below, this setter raises PropertyChanged.
        /// </summary>
        public string TxtAddText
        {
            get { return Civil3DApiCalling.TxtAddText; }
            set
            {
                Civil3DApiCalling.TxtAddText = value;
                RaisePropertyChanged("TxtAddText");
            }
        }

        public string TxtAddTextBox
        {
            get { return Civil3DApiCalling.TxtAddTextBox; }
            set
            {
                Civil3DApiCalling.TxtAddTextBox = value;
            }
        }

        /// <summary>
        /// The stored string is kept unchanged; only the stripped copy decides the mode.
        /// </summary>
        public string CmbAddTextCombo
        {
            get { return Civil3DApiCalling.CmbAddTextCombo; }
            set
            {
                Civil3DApiCalling.CmbAddTextCombo = value;
                string SelectedItemName = Civil3DApiCalling.CmbAddTextCombo.Replace(@"System.Windows.Controls.ComboBoxItem: ", "");

                // Prefix and suffix map to indexes 0 and 1 and disable IsEnabled1, while before
                // and after text map to 2 and 3 and enable it.
                if (SelectedItemName == "As a prefix")
                {
                   IsEnabled1 = false;
                   UserSettings.Default.CmbAddTextCombo =0;
                }
                else if (SelectedItemName == "As a suffix")
                {
                    IsEnabled1 = false;
                    UserSettings.Default.CmbAddTextCombo = 1;
                }
                else if (SelectedItemName == "Before text")
                {
                    IsEnabled1 = true;
                    UserSettings.Default.CmbAddTextCombo = 2;
                }
                else
                {
                    IsEnabled1 = true;
                    UserSettings.Default.CmbAddTextCombo = 3;
                }
            }
        }

        public string TxtFindTextBox
        {
            get
            {
                return Civil3DApiCalling.TxtFindTextBox;
            }
            set
            {
                // Writes only on a change and raises no PropertyChanged, so bindings do not see
                // changes to this static field made from elsewhere.
                if(Civil3DApiCalling.TxtFindTextBox != value)
                Civil3DApiCalling.TxtFindTextBox = value;
            }
        }

        public string TxtReplaceTextBox
        {
            get
            {
                return Civil3DApiCalling.TxtReplaceTextBox;
            }
            set
            {
                if (Civil3DApiCalling.TxtReplaceTextBox != value)
                    Civil3DApiCalling.TxtReplaceTextBox = value;
            }
        }

        /// <summary>
        /// These checkbox properties pass straight through to the static fields without change
        /// notification; ReplaceAll reads the same fields in its guard.
        /// </summary>
        public bool NameChecked
        {
            get
            {
                return Civil3DApiCalling.NameChecked;
            }
            set
            {
                Civil3DApiCalling.NameChecked = value;
            }
        }

        public bool DescriptionChecked
        {
            get
            {
                return Civil3DApiCalling.DescriptionChecked;
            }
            set
            {
                Civil3DApiCalling.DescriptionChecked = value;
            }
        }

        public bool CreatedByChecked
        {
            get
            {
                return Civil3DApiCalling.CreatedByChecked;
            }
            set
            {
                Civil3DApiCalling.CreatedByChecked = value;
            }
        }
        /// <summary>
        /// Not used by the ReplaceAll guard, so it is written here only for code that reads
        /// Civil3DApiCalling.
        /// </summary>
        public bool MatchCaseChecked
        {
            get
            {
                return Civil3DApiCalling.MatchCaseChecked;
            }
            set
            {
                Civil3DApiCalling.MatchCaseChecked = value;
            }
        }

        /// <summary>
        /// AddAll does not look at these add checkboxes before asking for confirmation; they are
        /// only stored in the shared state.
        /// </summary>
        public bool NameAddChecked
        {
            get
            {
                return Civil3DApiCalling.NameAddChecked;
            }
            set
            {
                Civil3DApiCalling.NameAddChecked = value;
            }
        }

        public bool DescriptionAddChecked
        {
            get
            {
                return Civil3DApiCalling.DescriptionAddChecked;
            }
            set
            {
                Civil3DApiCalling.DescriptionAddChecked = value;
            }
        }

        public bool CreatedByAddChecked
        {
            get
            {
                return Civil3DApiCalling.CreatedByAddChecked;
            }
            set
            {
                Civil3DApiCalling.CreatedByAddChecked = value;
            }
        }
    }
}
