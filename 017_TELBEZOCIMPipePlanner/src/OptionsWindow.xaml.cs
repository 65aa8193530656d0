#region Using Directives
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Properties;
using TELBEZO.CIM.PipePlanner.ViewModels;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Common = TELBEZO.CIM.PipePlanner.Common;
#endregion

namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// Interaction logic for OptionsWindow.xaml
    /// </summary>
    public partial class OptionsWindow : Window
    {
        //--------------------------------------------------
        // OptionWindow Constructor
        //--------------------------------------------------
        
        // Create a reference to the current view model so can we push updated settings to it.
        private Object CallingWindowViewModel;

        public OptionsWindow(Object _viewModel, Boolean rememberLastWindowSizeAndPosition)
        {
            // The named controls exist only after InitializeComponent, so it must run before they
            // are filled.
            InitializeComponent();

            this.CallingWindowViewModel = _viewModel;

            // Make the calling window the owner, if the view model exposes one.
            System.Reflection.PropertyInfo callerWindow = this.CallingWindowViewModel.GetType().GetProperty("Window");

            if (callerWindow != null)
            {
                // The caller's view model may expose a "Window" property; its value is cast to
                // Window and made the owner, so CenterOwner positions this dialog over it.
                this.Owner = (Window)callerWindow.GetValue(this.CallingWindowViewModel);
            }
            
            // This view model is read again on OK through DataContext for the custom pipe depth
            // settings.
            OptionWindowViewModel vm = new OptionWindowViewModel();
            DataContext = vm;

            try
            {
                // The combo boxes are set by index from enum values, so each combo's item order
                // must match its enum's order.
                this.chkRememberWindowProperties.IsChecked = rememberLastWindowSizeAndPosition;

                //Unit Measurement
                this.cmbMeasurement.SelectedIndex = (int)UserSettings.Default.Measurement;

                // Precision
                this.cmbPrecision.SelectedIndex = (int)((Precision)Enum.Parse(typeof(Precision), UserSettings.Default.Precision));

                // Digital Grouping
                this.cmbDigitalGroup.SelectedIndex = (int)((Digitgroup)Enum.Parse(typeof(Digitgroup), UserSettings.Default.DigitalGroup));

                // Range Increment
                this.txtRangeIncrement.Text = UserSettings.Default.RangeInterval.ToString();
                // Range Type
                this.cmbRangeType.SelectedIndex = (int)UserSettings.Default.RangeType;

                // Sample Interval
                this.txtSampleInterval.Text = UserSettings.Default.SampleInterval.ToString();

                // Templates...
                txtTemplatePath.Text = UserSettings.Default.TemplatePath;

                // Remember the current digit grouping...
                Common.PreviousDigitGroup = (Digitgroup)((Digitgroup)Enum.Parse(typeof(Digitgroup), UserSettings.Default.DigitalGroup));

                // Catchment Settings...
                switch ((int)UserSettings.Default.CatchmentPropSettings)
                {
                    // Any stored value other than CombineProp shows the separate option.
                    case (int)CatchmentPropSettings.CombineProp:
                        this.rbCombineCatchmentProps.IsChecked = true;
                        this.rbSeperateCatchmentProps.IsChecked = false;
                        break;
                    default:
                        this.rbCombineCatchmentProps.IsChecked = false;
                        this.rbSeperateCatchmentProps.IsChecked = true;

                        break;
                }               
            }
            catch (System.Exception _e)
            {
                // A failure while loading is reported, and the dialog still opens with whatever
                // fields were already filled.
                Commands.CivilAddIn.ExceptionHandler.Show(_e, "loading the options form", null);
            }
        }

        #region Button Events

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The keystroke filter allows empty and zero-like partial entries, so these exact
                // strings, and any other text whose value is zero (such as "0."), are refused here
                // before any value is saved.
                if (txtSampleInterval.Text != string.Empty && txtRangeIncrement.Text != string.Empty && txtSampleInterval.Text != "0" && txtRangeIncrement.Text != "0" && txtSampleInterval.Text != "." && txtRangeIncrement.Text != "." && txtSampleInterval.Text != ".0" && txtRangeIncrement.Text != ".0" && txtSampleInterval.Text != "0.0" && txtRangeIncrement.Text != "0.0" && System.Convert.ToDouble(this.txtSampleInterval.Text) != 0 && System.Convert.ToDouble(this.txtRangeIncrement.Text) != 0)
                {
                    // Create a flag for invoking an Object ID update... 
                    bool invokeObjectIdUpdate = false;

                    // There is *an* update in any one of the following cases.
                    // Range Type
                    if ((int)UserSettings.Default.RangeType != this.cmbRangeType.SelectedIndex)
                    {
                        invokeObjectIdUpdate = true;
                    }
                    else if ((int)UserSettings.Default.RangeType == (int) RangeType.Fixed)
                    {
                        invokeObjectIdUpdate = UserSettings.Default.SampleInterval != System.Convert.ToDouble(this.txtSampleInterval.Text) || UserSettings.Default.RangeInterval != System.Convert.ToDouble(this.txtRangeIncrement.Text) || ((int)UserSettings.Default.Measurement != cmbMeasurement.SelectedIndex);
                    }
                    else
                    {
                        invokeObjectIdUpdate = (UserSettings.Default.SampleInterval != System.Convert.ToDouble(this.txtSampleInterval.Text)) || ((int)UserSettings.Default.Measurement != cmbMeasurement.SelectedIndex);

                        if (!invokeObjectIdUpdate && ((OptionWindowViewModel)this.DataContext).CustomPipeDepthSettingsViewModel.IsDepthRangesUpdated())
                        {
                            invokeObjectIdUpdate = true;
                        }
                    }

                    // We need to make a full update if the sample or range interval, measurement type, or range type have changed, or the custom depth ranges above.
                    invokeObjectIdUpdate |= (UserSettings.Default.SampleInterval != System.Convert.ToDouble(this.txtSampleInterval.Text)) || 
                                            (UserSettings.Default.RangeInterval != System.Convert.ToDouble(this.txtRangeIncrement.Text)) || 
                                            ((int)UserSettings.Default.Measurement != this.cmbMeasurement.SelectedIndex) ||  
                                            ((int)UserSettings.Default.RangeType != this.cmbRangeType.SelectedIndex);
                        

                    // The same checkbox stores a different setting depending on which window
                    // opened the dialog: the pipe editor or the import form.
                    if (this.CallingWindowViewModel is ViewModelPipesEdit)
                    {
                        UserSettings.Default.RememberLastWindowSizeAndPosition = this.chkRememberWindowProperties.IsChecked ?? false;
                    }
                    else
                    {
                        UserSettings.Default.RememberLastPPImportFormWindowSizeAndPosition = this.chkRememberWindowProperties.IsChecked ?? false;
                    }

                    // Templates...
                    UserSettings.Default.TemplatePath = txtTemplatePath.Text;
                    UserSettings.Default.SampleInterval = System.Convert.ToDouble(this.txtSampleInterval.Text);
                    UserSettings.Default.RangeInterval = System.Convert.ToDouble(this.txtRangeIncrement.Text);
                    UserSettings.Default.Measurement = ((Measurement)this.cmbMeasurement.SelectedIndex);
                    UserSettings.Default.RangeType = ((RangeType)this.cmbRangeType.SelectedIndex);

                    // Update user settings...

                    //Has to go in here. Removing this block also breaks the user settings while editing, creating some weird bugs.
                    ((OptionWindowViewModel)this.DataContext).CustomPipeDepthSettingsViewModel.UpdateUserSettings();

                    // Precision
                    UserSettings.Default.Precision = ((Precision)this.cmbPrecision.SelectedIndex).ToString();
                    // Digital Grouping
                    UserSettings.Default.DigitalGroup = ((Digitgroup)this.cmbDigitalGroup.SelectedIndex).ToString();


                    // The previous value is taken before it is overwritten, so the change can be
                    // passed on to the editor.
                    Enums.CatchmentPropSettings prevCatchmentSettings = UserSettings.Default.CatchmentPropSettings;

                    // Catchment Property Settings...
                    if (this.rbCombineCatchmentProps.IsChecked ?? false)
                    {
                        UserSettings.Default.CatchmentPropSettings = Enums.CatchmentPropSettings.CombineProp;
                    }
                    else
                    {
                        UserSettings.Default.CatchmentPropSettings = Enums.CatchmentPropSettings.SeperateProp;
                    }

                    Boolean hasCatchmentPropertySettingsChanged = (prevCatchmentSettings != UserSettings.Default.CatchmentPropSettings);

                    // Save the user settings back to file system.
                    Settings.Default.Save();
                    UserSettings.Default.Save();

                    // Close the options window.
                    this.Close();

                    // Refresh the main window...
                    if (this.CallingWindowViewModel is ViewModelPipesEdit viewmodelPipesEdit)
                    {
                        // The template folder is created if missing before the editor is given its
                        // path.
                        if (!System.IO.Directory.Exists(UserSettings.Default.TemplatePath))
                        {
                            System.IO.Directory.CreateDirectory(UserSettings.Default.TemplatePath);
                        }

                        viewmodelPipesEdit.TemplateFolderPath = UserSettings.Default.TemplatePath;
                        // The editor refreshes object IDs only when the interval, measurement,
                        // range type or custom depth ranges changed, and refreshes catchments when
                        // their storage mode changed.
                        viewmodelPipesEdit.UpdateFromOptions(invokeObjectIdUpdate, hasCatchmentPropertySettingsChanged);
                    }
                    // Refresh the import import form...
                    if (this.CallingWindowViewModel is ViewModelImport viewmodelImport)
                    {
                        // The import form's grid is reformatted so the new precision and digit
                        // grouping apply (this version's import form has no pressure-network grid).
                        viewmodelImport.FormatGrid();
                    }
                }
                else
                {
                    // Zero and partial entries are reported with the same message as empty fields,
                    // and the dialog stays open.
                    MessageHandler.ShowMessage("Please enter the missing fields", MessageBoxIcon.Information);
                }
            }
            catch (System.Exception _e)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(_e, "saving the options", null);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception _e)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(_e, "canceling the Options dialog", null);
            }
        }

        private void btnFolderSection_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            // The dialog result is not checked; the path box changes only when a non-empty folder
            // was chosen.
            dlg.ShowDialog();

            if (!string.IsNullOrEmpty(dlg.SelectedPath))
            {
                txtTemplatePath.Text = dlg.SelectedPath;
            }
        }

        #endregion
        
        /// <summary>
        /// This function checks if the entered input is valid and decides if it can be entered in the textbox.
        /// </summary>
        /// <param name="inputText">This parameter represents the value of the current input</param>
        /// <param name="fieldText">This parameter represents the current value of the field</param>
        /// <param name="selectedText">This parameter represents the currently selected text in the field</param>
        /// <param name="min">This parameter represents 0.1 for the sample interval and 0.01 for range increments.</param>
        /// <param name="max">This parameter represents the largest allowed value.</param>
        /// <returns>True if the input must be rejected.</returns>
        private bool IsInputNotAllowed(string inputText, string fieldText, string selectedText, double min, double max)
        {
            // With text selected, typing "." or "0" over the whole field is accepted as is.
            // Otherwise the typed character takes the place of the selection so that the resulting
            // text is checked rather than the text being appended.
            if (!string.IsNullOrEmpty(fieldText) && !string.IsNullOrEmpty(selectedText))
            {
                if (inputText == "." || inputText == "0")
                {
                    if (selectedText == fieldText)
                    {
                        return false;
                    }
                }

                fieldText = fieldText.Replace(selectedText, inputText);
            }

            if (inputText == ".")
            {
                // Only one decimal point is allowed, and none after "999", because 999 is the
                // upper limit for both fields.
                if (fieldText.Contains(".") || fieldText == "999")
                {
                    return true;
                }
            }

            // A lone ".", a whole "0" and, for the range increment (min 0.01), "0.0" or ".0" are
            // let through although they are below min. Without this a value such as 0.5 or 0.01
            // could never be typed one key at a time. The OK check then rejects these partial
            // values if they are left as they are.
            if (inputText == "." || ((fieldText + inputText) == "0") || (min == 0.01 && ((fieldText + inputText) == "0.0" || (fieldText + inputText) == ".0")))
            {
                return false;
            }

            bool response = !Common.IsTextAllowed(inputText);

            if (response)
            {
                return response;
            }
            
            // Create the complete input.
            double currentInput = Double.Parse(fieldText + inputText);
            
            // The bound check runs on the text the field would hold. For example, "0.0" followed
            // by "5" gives 0.05, which is below the sample interval minimum of 0.1 and is
            // rejected.
            if (currentInput < min || currentInput > max)
            {
                response = true;
            }

            return response;
        }
        
        private void txtRangeIncrement_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = IsInputNotAllowed(e.Text, this.txtRangeIncrement.Text, this.txtRangeIncrement.SelectedText, .01, 999);
        }

        private void txtSampleInterval_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = IsInputNotAllowed(e.Text, this.txtSampleInterval.Text, this.txtSampleInterval.SelectedText, .1, 999);
        }

        private void txtRangeIncrement_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            HandlePasting(e, this.txtRangeIncrement.Text, .01, 999);
        }

        private void txtSampleInterval_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            HandlePasting(e, this.txtSampleInterval.Text, .1, 999);
        }

        private void HandlePasting(DataObjectPastingEventArgs e, string fieldText, double min, double max)
        {
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                string pastedText = (string)e.DataObject.GetData(typeof(string));

                if (!Common.IsTextAllowed(pastedText))
                {
                    e.CancelCommand();
                }
                else
                {
                    if (double.TryParse(pastedText, out double newInput))
                    {
                        // The maximum is compared against the integer part, so a paste such as
                        // 999.5 truncates to 999 and passes.
                        if (newInput < min || Math.Truncate(newInput) > max)
                        {
                            e.CancelCommand();
                        }
                        else
                        {
                            // The paste is also checked appended to the existing text. The paste
                            // is cancelled only when that combined text parses and falls out of
                            // range.
                            if (double.TryParse(fieldText + pastedText, out double oldInput))
                            {
                                if (oldInput < min || Math.Truncate(oldInput) > max)
                                {
                                    e.CancelCommand();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Anything that is not string data on the clipboard is refused.
                e.CancelCommand();
            }
        }
    }
}
