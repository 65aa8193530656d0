/*
 * Runs a WPF options dialog for the grading add-in: it loads choices from the active Civil 3D
 * drawing, restores the last saved values from UserSettings.Default, and writes them back when OK
 * is pressed. The constructor fills the precision, style, layer and site lists and binds them to
 * the combo boxes. It then reads the drawing's current feature line style and layer as fallbacks
 * and selects each stored value that is still present in its list. Precision is stored as "0", as
 * "0.00" or as a count of decimal places, and the OK handler and the precision selection handler
 * share that conversion. The three numeric text boxes are checked when they lose focus, and their
 * tooltips act as the error flags that decide whether OK is enabled.
 */
using Autodesk.Civil.ApplicationServices;
using Acad = Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.CIM.AutoGrader.Properties;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    public partial class OptionsWindow : Window, INotifyDataErrorInfo
    {

        /// <summary>
        /// Filled in GetDefaultValues, where Styles, Layers and Sites are replaced by new lists, so
        /// only PrecisionSettings keeps the instance created in the constructor.
        /// </summary>
        public List<string> PrecisionSettings { get; set; }
        public List<string> Styles { get; set; }
        public List<string> Layers { get; set; }
        public List<string> Sites { get; set; }

        /// <summary>
        /// Fallback selections read from the active drawing by SetUpActiveDocumentItems and used
        /// when a stored style or layer is null or no longer listed; m_selectedItemFeatureLine
        /// stays null when no feature line style matches the drawing's grading setting.
        /// </summary>
        string m_selectedItemFeatureLine;
        string m_selectedItemLayer;
        string m_selectedItemFeatureSite;

        /// <summary>
        /// Backing fields for the bindable value properties below; the handlers in this class read
        /// and write the text boxes directly rather than these fields.
        /// </summary>
        double m_lineDistanceValue;
        double m_curveDistanceValue;
        double m_bendAngleValue;


        public OptionsWindow()
        {
            InitializeComponent();

            //Set window properties
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.NoResize;

            PrecisionSettings = new List<string>();
            Styles = new List<string>();
            Layers = new List<string>();
            Sites = new List<string>();


            // The lists must be built before the ItemsSource assignments, because GetDefaultValues
            // swaps Styles, Layers and Sites for new list objects; binding first would leave those
            // combo boxes on the empty lists created above.
            GetDefaultValues();
            cmbPrecision.ItemsSource = PrecisionSettings;
            cmbLineStyle.ItemsSource = Styles;
            cmbLineLayer.ItemsSource = Layers;
            cmbLineSite.ItemsSource = Sites;
            // The boundary layer combo shares the Layers list, so it offers the same names,
            // including the "0" and "Defpoints" entries at the top.
            cmbBoundaryLayer.ItemsSource = Layers;
            // Must run before the restore block, whose fallbacks read the fields this call sets.
            SetUpActiveDocumentItems();


                // Any exception in this block is swallowed, so the restores after the failing step
                // are skipped and those controls keep their XAML state while the window still
                // opens.
                try
            {
                //Set values to latest used values
                chkRememberWindowProperties.IsChecked = UserSettings.Default.RememberLastWindowSizeAndPosition;

                // Stored "0" and "0.00" match list items directly; any other stored value is a
                // decimal-place count that is turned back into a pattern, e.g. "4" gives "0." plus
                // four zeros, "0.0000". A null setting selects "0.00".
                if (UserSettings.Default.Precision != null)
                {
                    if (UserSettings.Default.Precision != "0" && UserSettings.Default.Precision != "0.00")
                    {
                        string precisionSetting = "0.";
                        int precisionNumber = 0;
                        // A value that fails to parse leaves precisionNumber at 0, which produces
                        // "0." with no zeros.
                        int.TryParse(UserSettings.Default.Precision, out precisionNumber);
                        for (int i = 0; i < precisionNumber; i++)
                        {
                            precisionSetting += "0";
                        }
                        cmbPrecision.SelectedItem = precisionSetting;
                    }
                    else
                    {
                        cmbPrecision.SelectedItem = UserSettings.Default.Precision;
                    }
                }
                else
                {
                    cmbPrecision.SelectedItem = "0.00";
                }

                txtGradingFamilyDefaultPath.Text = UserSettings.Default.GradingFamilyDefaultPath;

                // A stored style is selected only if it is still in the list for the current
                // drawing; otherwise the drawing's own feature line style is used.
                if (UserSettings.Default.FeatureLineStyle != null)
                {
                    if (Styles.Contains(UserSettings.Default.FeatureLineStyle))
                    {
                        cmbLineStyle.SelectedItem = UserSettings.Default.FeatureLineStyle;
                    }
                    else
                    {
                        cmbLineStyle.SelectedItem = m_selectedItemFeatureLine;
                    }
                }
                else
                {
                    cmbLineStyle.SelectedItem = m_selectedItemFeatureLine;
                }

                // Same pattern for the feature line layer, falling back to the layer the drawing
                // assigns to feature lines.
                if (UserSettings.Default.FeatureLineLayer != null)
                {
                    if (Layers.Contains(UserSettings.Default.FeatureLineLayer))
                    {
                        cmbLineLayer.SelectedItem = UserSettings.Default.FeatureLineLayer;
                    }
                    else
                    {
                        cmbLineLayer.SelectedItem = m_selectedItemLayer;
                    }
                }
                else
                {
                    cmbLineLayer.SelectedItem = m_selectedItemLayer;
                }

                // Sites fall back to the "<None>" entry that GetDefaultValues puts at index 0.
                if (UserSettings.Default.FeatureLineSite != null)
                {
                    if (Sites.Contains(UserSettings.Default.FeatureLineSite))
                    {
                        cmbLineSite.SelectedItem = UserSettings.Default.FeatureLineSite;
                    }
                    else
                    {
                        cmbLineSite.SelectedItem = "<None>";
                    }
                }
                else
                {
                    cmbLineSite.SelectedItem = "<None>";
                }

                // The boundary layer uses the feature line layer fallback, since no separate
                // boundary setting is read from the drawing.
                if (UserSettings.Default.BoundaryLineLayer != null)
                {
                    if (Layers.Contains(UserSettings.Default.BoundaryLineLayer))
                    {
                        cmbBoundaryLayer.SelectedItem = UserSettings.Default.BoundaryLineLayer;
                    }
                    else
                    {
                        cmbBoundaryLayer.SelectedItem = m_selectedItemLayer;
                    }
                }
                else
                {
                    cmbBoundaryLayer.SelectedItem = m_selectedItemLayer;
                }

                // Gets the number of decimals used to show the three values. A null or "0.00"
                // setting means the drawing's precision from AutoGrader.GetDrawingPrecision; any
                // other setting is parsed as a count. If either parse fails the result is 2, and a
                // stored "0" parses to zero decimals.
                int precision = UserSettings.Default.Precision == null || UserSettings.Default.Precision.Equals("0.00") ? (int.TryParse(AutoGrader.GetDrawingPrecision(), out int cs) ? cs : 2) : (int.TryParse(UserSettings.Default.Precision, out int us) ? us : 2);

                chkLines.IsChecked = UserSettings.Default.InsertAtLines;
                // Rounds half away from zero and then formats with a fixed decimal count; e.g.
                // LinesDistance 7.125 at precision 2 gives "7.13", and 5 at precision 3 gives
                // "5.000".
                txtLineDistanceValue.Text = Math.Round(UserSettings.Default.LinesDistance, precision, MidpointRounding.AwayFromZero).ToString($"F{precision}");

                chkCurves.IsChecked = UserSettings.Default.InsertAtCurves;
                txtCurveDistanceValue.Text = Math.Round(UserSettings.Default.CurvesDistanceValue, precision, MidpointRounding.AwayFromZero).ToString($"F{precision}");

                chkBends.IsChecked = UserSettings.Default.InsertAtBends;
                txtBendAngleValue.Text = Math.Round(UserSettings.Default.BendAngleValue, precision, MidpointRounding.AwayFromZero).ToString($"F{precision}");

            }
            catch
            {
                //Ignore issues with the stored default values
            }
        }




        #region INotifyData & INotifyProperty

        /// <summary>
        /// The setter stores the value and notifies through OnPropertyChanged with no equality
        /// check, so assigning the same value still raises PropertyChanged.
        /// </summary>
        public double LineDistanceValue
        {
            get { return m_lineDistanceValue; }
            set
            {
                m_lineDistanceValue = value;
                OnPropertyChanged("LineDistanceValue");
            }
        }

        public double CurveDistanceValue
        {
            get { return m_curveDistanceValue; }
            set
            {
                m_curveDistanceValue = value;
                OnPropertyChanged("CurveDistanceValue");
            }
        }

        public double BendAngleValue
        {
            get { return m_bendAngleValue; }
            set
            {
                m_bendAngleValue = value;
                OnPropertyChanged("BendAngleValue");
            }
        }


        // Data Validation
        readonly Dictionary<string, List<string>> _errorsDictionary = new Dictionary<string, List<string>>();
        /// <summary>
        /// Raised with a property name whenever that property's error list gains an entry or is
        /// removed.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Creates the property's list on first use and ignores an error text that is already
        /// recorded, so ErrorsChanged fires only when the list actually grows.
        /// </summary>
        internal void AddError(string propertyName, string error)
        {
            if (!_errorsDictionary.ContainsKey(propertyName))
            {
                _errorsDictionary[propertyName] = new List<string>();
            }

            if (!_errorsDictionary[propertyName].Contains(error))
            {
                _errorsDictionary[propertyName].Add(error);
                RaiseErrorsChanged(propertyName);
            }

        }

        /// <summary>
        /// Drops all errors for the property at once rather than a single message, and notifies
        /// only when the property had an entry.
        /// </summary>
        internal void RemoveError(string propertyName)
        {
            if (_errorsDictionary.ContainsKey(propertyName))
            {
                _errorsDictionary.Remove(propertyName);
                RaiseErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Also raises PropertyChanged for HasErrors so that bindings on it re-read the value after
        /// every change.
        /// </summary>
        private void RaiseErrorsChanged(string propertyName)
        {
            if (ErrorsChanged != null)
            {
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
            }
            RaisePropertyChanged("HasErrors");
        }

        // Returns the validation errors of a property.
        public IEnumerable GetErrors(string propertyName)
        {
            // When the key is absent, TryGetValue overwrites errorsForName with null, so an
            // unknown property returns null, the same as a null name; the list created here is
            // never returned.
            List<string> errorsForName = new List<string>();
            if (propertyName != null)
            {
                _errorsDictionary.TryGetValue(propertyName, out errorsForName);
                return errorsForName;
            }
            return null;
        }

        //Check if there are validation errors
        public bool HasErrors
        {
            get
            {
                try
                {
                    // True when any property has a non-empty list. AddError always adds to a list
                    // it creates and RemoveError deletes the key, so through these methods this
                    // amounts to the dictionary having any key.
                    if (((_errorsDictionary.Values.FirstOrDefault(r => r.Count > 0)) != null))
                    {
                        return true;
                    }
                    else { return false; }
                }
                catch { }
                ;
                // Reached only if the lookup throws, in which case errors are reported as present.
                return true;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        /// <summary>
        /// Forwards to RaisePropertyChanged and then dispatches follow-up work by name; names that
        /// are not listed only get the notification.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            RaisePropertyChanged(name);
            switch (name)
            {
                case "LineDistanceValue":
                    OnLineDistanceValueChanged();
                    break;
                case "CurveDistanceValue":
                    break;
            }
        }

        private void OnLineDistanceValueChanged()
        {
        }

        #endregion INotifyData & INotifyProperty


        /// <summary>
        /// The precision patterns are added with "0.00" first, so when nothing is selected BtnOK
        /// falls back to Items[0] and saves "0.00", which the restore and display code treat as the
        /// drawing's precision.
        /// </summary>
        private void GetDefaultValues()
        {

            //Populate Precision Settings

            PrecisionSettings.Add("0.00");
            PrecisionSettings.Add("0");
            PrecisionSettings.Add("0.000");
            PrecisionSettings.Add("0.0000");
            PrecisionSettings.Add("0.00000");
            PrecisionSettings.Add("0.000000");
            PrecisionSettings.Add("0.0000000");

            //Populate Styles
            Styles = AutoGrader.GetLineStyles();
            Styles.Sort();

            //Populate Layers
            Layers.Clear();
            Layers = AutoGrader.GetLayers();
            Layers.Sort();
            // The inserts follow the sort so that "0" and "Defpoints" stay at the top whatever
            // their alphabetical place; "0" becomes Items[0], the layer BtnOK saves when none is
            // selected.
            Layers.Insert(0, "0");
            Layers.Insert(1, "Defpoints");

            //Populate Sites
            Sites = AutoGrader.GetSites();
            Sites.Sort();
            // "<None>" is inserted after sorting at index 0, which makes it both the constructor's
            // site fallback and the Items[0] that BtnOK saves when no site is selected.
            Sites.Insert(0, "<None>");



        }

        private void SetUpActiveDocumentItems()
        {
            // Reads from the Civil 3D document that is active when the window is constructed.
            CivilDocument doc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;

            //Determine the active feature line style
            string selectedStyleName =
                    doc.Settings.GetSettings<Autodesk.Civil.Settings.SettingsGrading>().Styles.FeatureLineStyle.Value;

            //Loop through the FLstyles to get the object id and name
            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId id in Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Styles.FeatureLineStyles)
            {
                // Each style is opened read-only and disposed by the using block; a name is
                // recorded only when it equals the grading default, so the result is that name or
                // null.
                using (Autodesk.Civil.DatabaseServices.Styles.FeatureLineStyle fls = id.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead)
                        as Autodesk.Civil.DatabaseServices.Styles.FeatureLineStyle)
                {
                    if (fls.Name == selectedStyleName)
                    {
                        m_selectedItemFeatureLine = fls.Name;
                    }
                }
            }

            //Next determine the active layer for Featurelines 
            Autodesk.Civil.Settings.SettingsObjectLayer settings =
                doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(Autodesk.Civil.Settings.SettingsObjectLayerType.FeatureLine);

            // The layer that the drawing's object layer settings give for feature lines, used as
            // the fallback for both the feature line and boundary layer combos.
            m_selectedItemLayer = settings.LayerName;
        }

        #region Events

        /// <summary>
        /// Uses a save dialog as a folder picker: the user browses to a folder and accepts the
        /// placeholder file name "Directory", which is then stripped to leave the folder path.
        /// </summary>
        private void BtnDefaultFamilyPath_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            if (UserSettings.Default.GradingFamilyDefaultPath != null)
            {
                saveFileDialog.InitialDirectory = UserSettings.Default.GradingFamilyDefaultPath;
            }
            saveFileDialog.Title = "Select the directory to store default grading family files.";
            saveFileDialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog.FileName = "Directory";

            if (saveFileDialog.ShowDialog() == true)
            {
                string path = (saveFileDialog.FileName);
                // The ".xml" form is removed first because the dialog may append the filter's
                // extension, and removing "\Directory" first would leave ".xml" behind; e.g.
                // C:\Grading\Directory.xml becomes C:\Grading.
                path = path.Replace("\\Directory.xml", "");
                path = path.Replace("\\Directory", "");

                if (!Directory.Exists(path))
                {
                    // A folder that does not exist is created at once, before OK is pressed, while
                    // the path itself reaches the settings only in BtnOK.
                    Directory.CreateDirectory(path);
                }
                txtGradingFamilyDefaultPath.Text = path;

            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult on a window opened with ShowDialog closes it; if the window
                // was opened otherwise, the setter throws and the shared handler shows the error.
                DialogResult = false;
                Close();

            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CreateExceptionHandler()).ExceptionHandler.Show(ex, "Grading Properties");
            }
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Writes each control's value into UserSettings.Default in turn. An exception part
                // way leaves the earlier values changed in memory but unsaved, and the window
                // stays open.
                UserSettings.Default.RememberLastWindowSizeAndPosition = chkRememberWindowProperties.IsChecked.GetValueOrDefault();

                // Converts the selected pattern back to its stored form: "0" and "0.00" are kept
                // as text and the others become their decimal count, e.g. "0.00000" gives
                // Substring(2) "00000" and then "5". With no selection, Items[0], "0.00", is
                // stored.
                if (cmbPrecision.SelectedItem != null)
                {
                    if (cmbPrecision.SelectedItem.ToString() == "0" || cmbPrecision.SelectedItem.ToString() == "0.00")
                    {
                        UserSettings.Default.Precision = cmbPrecision.SelectedItem.ToString();
                    }
                    else
                    {
                        int counter = 0;
                        string secondHalf = cmbPrecision.SelectedItem.ToString().Substring(2);
                        for (int i = 0; i < secondHalf.Length; i++)
                        {
                            counter++;
                        }
                        UserSettings.Default.Precision = counter.ToString();
                    }
                }
                else
                {
                    UserSettings.Default.Precision = cmbPrecision.Items[0].ToString();
                }

                UserSettings.Default.GradingFamilyDefaultPath = txtGradingFamilyDefaultPath.Text;

                // An empty selection falls back to the first list item: the first sorted style,
                // layer "0" or site "<None>". An empty style list makes Items[0] throw, which
                // stops the save.
                if (cmbLineStyle.SelectedItem != null)
                {
                    UserSettings.Default.FeatureLineStyle = cmbLineStyle.SelectedItem.ToString();
                }
                else
                {
                    UserSettings.Default.FeatureLineStyle = cmbLineStyle.Items[0].ToString();
                }

                if (cmbLineLayer.SelectedItem != null)
                {
                    UserSettings.Default.FeatureLineLayer = cmbLineLayer.SelectedItem.ToString();
                }
                else
                {
                    UserSettings.Default.FeatureLineLayer = cmbLineLayer.Items[0].ToString();
                }

                if (cmbLineSite.SelectedItem != null)
                {
                    UserSettings.Default.FeatureLineSite = cmbLineSite.SelectedItem.ToString();
                }
                else
                {
                    UserSettings.Default.FeatureLineSite = cmbLineSite.Items[0].ToString();
                }

                if (cmbBoundaryLayer.SelectedItem != null)
                {
                    UserSettings.Default.BoundaryLineLayer = cmbBoundaryLayer.SelectedItem.ToString();
                }
                else
                {
                    UserSettings.Default.BoundaryLineLayer = cmbBoundaryLayer.Items[0].ToString();
                }

                UserSettings.Default.InsertAtLines = chkLines.IsChecked.GetValueOrDefault();
                // double.Parse uses the current culture and throws on text that does not parse,
                // such as an empty box, so the error goes to the handler and nothing is saved.
                // TxtDistances_LostFocus disables OK for such text, but only once a box loses
                // focus.
                UserSettings.Default.LinesDistance = double.Parse(txtLineDistanceValue.Text);

                UserSettings.Default.InsertAtCurves = chkCurves.IsChecked.GetValueOrDefault();
                UserSettings.Default.CurvesDistanceValue = double.Parse(txtCurveDistanceValue.Text);

                UserSettings.Default.InsertAtBends = chkBends.IsChecked.GetValueOrDefault();
                UserSettings.Default.BendAngleValue = double.Parse(txtBendAngleValue.Text);

                // The values above are written to UserSettings.Default, and the save call is made
                // on UserSettings.Default.
                UserSettings.Default.Save();

                // A true DialogResult tells the caller that the settings were saved.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CreateExceptionHandler()).ExceptionHandler.Show(ex, "Select Job");
            }
        }     

        /// <summary>
        /// Shared LostFocus handler for the three value boxes, told apart by control Name. Each
        /// branch resets the box's border and tooltip, strips the text and writes it back. When the
        /// text does not parse or is zero or less, it marks the box red with a tooltip and disables
        /// OK.
        /// </summary>
        private void TxtDistances_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                TextBox prop = sender as TextBox;
                if (prop.Name == "txtLineDistanceValue")
                {
                    prop.BorderBrush = Brushes.Gray;
                    prop.ToolTip = null;
                    double distance = -1;
                    // Every character except digits, '.' and ',' is removed before parsing. A
                    // typed "-5" becomes "5", and a decimal comma survives, so the zero check
                    // below only catches 0, "0.0" and similar.
                    string distanceString = Regex.Replace(prop.Text, @"[^\d.,]", "");
                    prop.Text = distanceString;
                    // Text left empty by stripping, e.g. from "abc", fails TryParse and gets the
                    // "valid number" message.
                    if (double.TryParse(prop.Text, out distance))
                    {
                        if (distance <= 0)
                        {
                            prop.BorderBrush = Brushes.Red;
                            prop.ToolTip = "Distance must be greater than zero.";
                            btnOK.IsEnabled = false;
                        }
                    }
                    else
                    {
                        prop.BorderBrush = Brushes.Red;
                        prop.ToolTip = "Distance must be a valid number.";
                        btnOK.IsEnabled = false;
                    }
                }
                else if (prop.Name == "txtCurveDistanceValue")
                {
                    // Clears any recorded error for CurveDistanceValue before checking again.
                    RemoveError("CurveDistanceValue");
                    prop.BorderBrush = Brushes.Gray;
                    prop.ToolTip = null;
                    double distance = -1;
                    string distanceString = Regex.Replace(prop.Text, @"[^\d.,]", "");
                    prop.Text = distanceString;
                    if (double.TryParse(prop.Text, out distance))
                    {
                        if (distance <= 0)
                        {
                            prop.BorderBrush = Brushes.Red;
                            prop.ToolTip = "Distance must be greater than zero.";
                            btnOK.IsEnabled = false;
                        }
                    }
                    else
                    {
                        prop.BorderBrush = Brushes.Red;
                        prop.ToolTip = "Distance must be a valid number.";
                        btnOK.IsEnabled = false;
                    }
                }
                else if (prop.Name == "txtBendAngleValue")
                {
                    RemoveError("BendAngleValue");
                    prop.BorderBrush = Brushes.Gray;
                    prop.ToolTip = null;
                    double distance = -1;
                    string distanceString = Regex.Replace(prop.Text, @"[^\d.,]", "");
                    prop.Text = distanceString;
                    if (double.TryParse(prop.Text, out distance))
                    {
                        if (distance <= 0)
                        {
                            prop.BorderBrush = Brushes.Red;
                            prop.ToolTip = "Angle must be greater than zero.";
                            btnOK.IsEnabled = false;
                        }
                    }
                    else
                    {
                        prop.BorderBrush = Brushes.Red;
                        prop.ToolTip = "Angle must be a valid number.";
                        btnOK.IsEnabled = false;
                    }

                }

                // The tooltips double as error flags, and OK is re-enabled only when none of the
                // three boxes carries one, so correcting one box leaves OK disabled while another
                // is still marked.
                if (txtLineDistanceValue.ToolTip == null && txtCurveDistanceValue.ToolTip == null && txtBendAngleValue.ToolTip == null)
                {
                    btnOK.IsEnabled = true;
                }

            }
            catch (Exception ex)
            {
                ((TELBEZO.Wpf.Shared.AddIn)Commands.CreateExceptionHandler()).ExceptionHandler.Show(ex, "Options Check");
            }
        }

        #endregion Events

        /// <summary>
        /// Works out the display precision from the new selection with the same conversion as BtnOK
        /// and reformats the three boxes. The values come from the saved UserSettings, not the box
        /// text, so unsaved edits are replaced; e.g. a saved 7.125 shows as "7.125" under "0.000"
        /// and as "7" under "0".
        /// </summary>
        private void cmbPrecision_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string precisionSetting = "";
            if (cmbPrecision.SelectedItem.ToString() == "0" || cmbPrecision.SelectedItem.ToString() == "0.00")
            {
                precisionSetting = cmbPrecision.SelectedItem.ToString();
            }
            else
            {
                int counter = 0;
                string secondHalf = cmbPrecision.SelectedItem.ToString().Substring(2);
                for (int i = 0; i < secondHalf.Length; i++)
                {
                    counter++;
                }
                precisionSetting = counter.ToString();
            }


            // Unlike the constructor there is no null case here: only "0.00" maps to the drawing
            // precision, and "0" parses to zero decimals.
            int precision = precisionSetting.Equals("0.00") ? (int.TryParse(AutoGrader.GetDrawingPrecision(), out int cs) ? cs : 2) : (int.TryParse(precisionSetting, out int ys) ? ys : 2);
            txtLineDistanceValue.Text = Math.Round(UserSettings.Default.LinesDistance, precision, MidpointRounding.AwayFromZero).ToString("F" + precision);
            txtCurveDistanceValue.Text = Math.Round(UserSettings.Default.CurvesDistanceValue, precision, MidpointRounding.AwayFromZero).ToString("F" + precision);
            txtBendAngleValue.Text = Math.Round(UserSettings.Default.BendAngleValue, precision, MidpointRounding.AwayFromZero).ToString("F" + precision);
        }
    }
}
