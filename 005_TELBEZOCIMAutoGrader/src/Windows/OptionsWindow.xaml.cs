/*
 * Runs a WPF options dialog for a Civil 3D grading add-in. The constructor fills the precision,
 * style, layer and site lists from the drawing and reads the default feature line style and
 * grading-line layer from drawing settings. It then restores the saved user settings into the
 * controls, formatting the three numeric values to the chosen number of decimals. Each numeric
 * text box is checked when it loses focus, and OK stays disabled until all three hold positive
 * numbers. OK turns the precision label back into a digit count, parses the numbers under the
 * invariant culture, saves the settings and closes with DialogResult true.
 */
#region Usings
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.Settings;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using CieStyles = Autodesk.Civil.DatabaseServices.Styles;
#endregion

namespace TELBEZO.CIM.AutoGrader.Windows
{
    public partial class OptionsWindow : Window, INotifyDataErrorInfo
    {
        #region Valid variables
        /// <summary>
        /// Precision labels: "Use Drawing Precision" followed by "0" through "0.00000", where the
        /// number of zeros after the point is the digit count that gets saved.
        /// </summary>
        public List<string> PrecisionSettings { get; set; }
        /// <summary>
        /// Replaced by the list from AutoGrader in LoadFormatSettingOptions, so the combo box is
        /// bound to that returned list, not to the one the constructor creates.
        /// </summary>
        public List<string> Styles { get; set; }
        /// <summary>
        /// One list feeds both the feature line layer and the boundary layer combo boxes, with
        /// "Current" and "Drawing Settings" kept at the top.
        /// </summary>
        public List<string> Layers { get; set; }
        public List<string> Sites { get; set; }
        /// <summary>
        /// Stays null when no feature line style in the drawing has the name set in the grading
        /// settings.
        /// </summary>
        private string _defaultStyle { get; set; }
        private string _defaultLayer { get; set; }
        private string _defaultSite { get; set; }
        private double _lineDistanceValue;
        private double _curveDistanceValue;
        private double _bendAngleValue;

        /// <summary>
        /// The setter stores the value and then goes through OnPropertyChanged, which also
        /// dispatches validation by property name.
        /// </summary>
        public double LineDistanceValue
        {
            get { return _lineDistanceValue; }
            set
            {
                _lineDistanceValue = value;
                OnPropertyChanged("LineDistanceValue");
            }
        }

        public double CurveDistanceValue
        {
            get { return _curveDistanceValue; }
            set
            {
                _curveDistanceValue = value;
                OnPropertyChanged("CurveDistanceValue");
            }
        }

        public double BendAngleValue
        {
            get { return _bendAngleValue; }
            set
            {
                _bendAngleValue = value;
                OnPropertyChanged("BendAngleValue");
            }
        }
        #endregion

        #region NotifyDataError
        /// <summary>
        /// Maps a property name to its error messages; ClearErrors removes the whole entry, so a
        /// name is present only while it has at least one error.
        /// </summary>
        private readonly Dictionary<string, List<string>> propErrors = new Dictionary<string, List<string>>();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Creates the list on the first error for a name; a message already recorded is ignored
        /// and raises no event.
        /// </summary>
        internal void AddError(string propertyName, string error)
        {
            if (!propErrors.ContainsKey(propertyName))
                propErrors[propertyName] = new List<string>();

            if (!propErrors[propertyName].Contains(error))
            {
                propErrors[propertyName].Add(error);
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Raises ErrorsChanged only when the name actually had errors, so clearing an error-free
        /// property is silent.
        /// </summary>
        internal void ClearErrors(string propertyName)
        {
            if (propErrors.ContainsKey(propertyName))
            {
                propErrors.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// After ErrorsChanged, PropertyChanged is raised for HasErrors so that bindings on
        /// HasErrors re-read it.
        /// </summary>
        private void OnErrorsChanged(string propertyName)
        {
            if (ErrorsChanged != null)
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
            RaisePropertyChanged("HasErrors");
        }

        /// <summary>
        /// TryGetValue overwrites the preset empty list with null when the name has no entry. A
        /// null name also returns null rather than object-level errors.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            List<String> errorsForName = new List<string>();
            if (propertyName != null)
            {
                propErrors.TryGetValue(propertyName, out errorsForName);
                return errorsForName;
            }
            else
                return null;
        }

        /// <summary>
        /// True when any property has a non-empty error list; an exception while scanning is also
        /// treated as having errors.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                try { if (propErrors.Values.FirstOrDefault(r => r.Count > 0) != null) { return true; } }
                catch { return true; }
                return false;
            }
        }

        public void RaisePropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the notification first, then runs the validation matching the name; no other name
        /// has a validation step.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            RaisePropertyChanged(name);
            if (name == "LineDistanceValue") { ValidateLineDistanceValue(); }
            else if (name == "CurveDistanceValue") { }
        }

        private void ValidateLineDistanceValue()
        {
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Order matters: the lists must be filled before they become ItemsSource, and SelectedItem
        /// assignments only take effect for strings present in those lists.
        /// </summary>
        public OptionsWindow()
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.NoResize;

            PrecisionSettings = new List<string>();
            Styles = new List<string>();
            Layers = new List<string>();
            Sites = new List<string>();

            // Replaces Styles, Layers and Sites with new list objects, so the ItemsSource
            // assignments below must come after this call.
            LoadFormatSettingOptions();

            cmbPrecision.ItemsSource = PrecisionSettings;
            cmbLineStyle.ItemsSource = Styles;
            cmbLineLayer.ItemsSource = Layers;
            cmbLineSite.ItemsSource = Sites;
            cmbBoundaryLayer.ItemsSource = Layers;

            // Sets _defaultStyle and _defaultLayer, which the restore block uses as fallbacks.
            LoadFormatSettingDefaultValues();

            // Saved and restored settings
            try
            {
                // Any exception in this block is swallowed, so controls after the failing step
                // keep their XAML defaults.
                chkRememberWindowProperties.IsChecked = UserSettings.Default.RememberLastWindowSizeAndPosition;

                if (UserSettings.Default.Precision != null)
                {
                    // Saved precision is a digit count, rebuilt into a label here: "3" becomes
                    // "0." plus three zeros, "0.000".
                    if (UserSettings.Default.Precision != "0" && UserSettings.Default.Precision != "Use Drawing Precision")
                    {
                        string precisionSetting = "0.";
                        int precisionNumber;
                        int.TryParse(UserSettings.Default.Precision, out precisionNumber);
                        for (int i = 0; i < precisionNumber; i++)
                        {
                            precisionSetting += "0";
                        }
                        cmbPrecision.SelectedItem = precisionSetting;
                    }
                    else
                    {
                        // "0" and "Use Drawing Precision" are saved as the label itself and
                        // selected directly.
                        cmbPrecision.SelectedItem = UserSettings.Default.Precision;
                    }
                }
                else cmbPrecision.SelectedItem = "Use Drawing Precision";

                // Window + panel values
                txtGradingFamilyDefaultPath.Text = UserSettings.Default.GradingFamilyDefaultPath;

                // A saved style is restored only if the drawing still has it; otherwise the
                // drawing's default grading style is selected.
                if (UserSettings.Default.FeatureLineStyle != null)
                {
                    if (Styles.Contains(UserSettings.Default.FeatureLineStyle)) { cmbLineStyle.SelectedItem = UserSettings.Default.FeatureLineStyle; }
                    else cmbLineStyle.SelectedItem = _defaultStyle;
                }
                else cmbLineStyle.SelectedItem = _defaultStyle;

                if (UserSettings.Default.FeatureLineLayer != null)
                {
                    if (Layers.Contains(UserSettings.Default.FeatureLineLayer)) { cmbLineLayer.SelectedItem = UserSettings.Default.FeatureLineLayer; }
                    else cmbLineLayer.SelectedItem = _defaultLayer;
                }
                else cmbLineLayer.SelectedItem = _defaultLayer;

                if (UserSettings.Default.FeatureLineSite != null)
                {
                    if (Sites.Contains(UserSettings.Default.FeatureLineSite)) { cmbLineSite.SelectedItem = UserSettings.Default.FeatureLineSite; }
                    else cmbLineSite.SelectedItem = "<none>";
                }
                else cmbLineSite.SelectedItem = "<none>";

                if (UserSettings.Default.BoundaryLineLayer != null)
                {
                    if (Layers.Contains(UserSettings.Default.BoundaryLineLayer)) { cmbBoundaryLayer.SelectedItem = UserSettings.Default.BoundaryLineLayer; }
                    else cmbBoundaryLayer.SelectedItem = _defaultLayer;
                }
                else cmbBoundaryLayer.SelectedItem = _defaultLayer;

                int precision;

                // Display decimals come from AutoGrader.DrawingPrecision or the saved digit count,
                // defaulting to 2 when the text does not parse. A saved "0" gives 0 decimals and
                // "F0".
                if (UserSettings.Default.Precision == null || UserSettings.Default.Precision.Equals("Use Drawing Precision"))
                { precision = (int.TryParse(AutoGrader.DrawingPrecision, out precision)) ? precision : 2; }
                else
                { precision = (int.TryParse(UserSettings.Default.Precision, out precision)) ? precision : 2; }

                chkLines.IsChecked = UserSettings.Default.InsertAtLines;
                // AwayFromZero rounds 1.25 at one digit to 1.3 (not 1.2 as banker's rounding
                // would). With precision 3, a LinesDistance of 2.5 shows as "2.500".
                txtLineDistanceValue.Text = Math.Round(UserSettings.Default.LinesDistance, precision, MidpointRounding.AwayFromZero).ToString("F" + precision); ;

                chkCurves.IsChecked = UserSettings.Default.InsertAtCurves;
                txtCurveDistanceValue.Text = Math.Round(UserSettings.Default.CurvesDistanceValue, precision, MidpointRounding.AwayFromZero).ToString("F" + precision); ;

                chkBends.IsChecked = UserSettings.Default.InsertAtBends;
                txtBendAngleValue.Text = Math.Round(UserSettings.Default.BendAngleValue, precision, MidpointRounding.AwayFromZero).ToString("F" + precision); ;
            }
            catch { }
        }
        #endregion

        #region General Methods
        /// <summary>
        /// Builds every list the combo boxes show, and fixes which entry sits at index 0, which
        /// btnOK_Click falls back to when nothing is selected.
        /// </summary>
        private void LoadFormatSettingOptions()
        {
            // PRECISION
            PrecisionSettings.Add("Use Drawing Precision");
            PrecisionSettings.Add("0");
            PrecisionSettings.Add("0.0");
            PrecisionSettings.Add("0.00");
            PrecisionSettings.Add("0.000");
            PrecisionSettings.Add("0.0000");
            PrecisionSettings.Add("0.00000");

            // STYLES
            Styles = AutoGrader.GetAllStylesAsStringList(); Styles.Sort();

            // LAYERS
            Layers.Clear(); Layers = AutoGrader.GetAllLayers(); Layers.Sort();
            // Inserted after sorting so the two special entries stay first regardless of layer
            // names.
            Layers.Insert(0, "Current");
            Layers.Insert(1, "Drawing Settings");

            // SITE
            Sites = AutoGrader.GetAllSitesAsStringList(); Sites.Sort();
            Sites.Insert(0, "<none>");
        }

        /// <summary>
        /// Reads the feature line style named in the drawing's grading settings and keeps it only
        /// if a feature line style with that exact name exists.
        /// </summary>
        private void LoadFormatSettingDefaultValues()
        {
            CivilDocument cDoc = CivilApplication.ActiveDocument;

            string styleName = cDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
            foreach (ObjectId styleId in CivilApplication.ActiveDocument.Styles.FeatureLineStyles)
            {
                if (styleId.GetObject(OpenMode.ForRead) is CieStyles.FeatureLineStyle style)
                {
                    if (style.Name == styleName) { _defaultStyle = style.Name; }
                }
            }

            // The default layer is the layer the drawing's object-layer settings assign to grading
            // lines.
            SettingsObjectLayer ctlLayer = cDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.GradingLine);
            _defaultLayer = ctlLayer.LayerName;
        }

        /// <summary>
        /// Uses a save dialog as a folder picker: the preset file name "select" with the made-up
        /// extension lets the user browse and accept a folder.
        /// </summary>
        private void btnDefaultFamilyPath_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            if (UserSettings.Default.GradingFamilyDefaultPath != null) { dialog.InitialDirectory = UserSettings.Default.GradingFamilyDefaultPath; }
            dialog.Title = "Select a Directory";
            dialog.Filter = "Directory|*.this.directory";
            dialog.FileName = "select";
            var result = dialog.ShowDialog();
            if (result == true)
            {
                string path = dialog.FileName;
                // "C:\Grading\select.this.directory" becomes "C:\Grading". If the user typed
                // another name, such as "Sub", the second Replace leaves "C:\Grading\Sub", which
                // is created if it does not exist.
                path = path.Replace("\\select.this.directory", "");
                path = path.Replace(".this.directory", "");
                if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }
                txtGradingFamilyDefaultPath.Text = path;
            }
            return;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult on a modal dialog already ends it; if the window was not
                // shown with ShowDialog, WPF throws, and the catch reports that.
                DialogResult = false;
                Close();
            }
            catch (System.Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "canceling the Options dialog");
            }
        }

        /// <summary>
        /// Copies control values into UserSettings.Default, saves, and closes only if every step
        /// succeeds; an exception leaves the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // General Options
                UserSettings.Default.RememberLastWindowSizeAndPosition = chkRememberWindowProperties.IsChecked.GetValueOrDefault();
                if (cmbPrecision.SelectedItem != null)
                {
                    if (cmbPrecision.SelectedItem.ToString() == "0" || cmbPrecision.SelectedItem.ToString() == "Use Drawing Precision") { UserSettings.Default.Precision = cmbPrecision.SelectedItem.ToString(); }
                    else
                    {
                        int scale = 0;
                        // Substring(2) drops the leading "0." and the loop counts the remaining
                        // characters, so "0.000" saves as "3".
                        string check = cmbPrecision.SelectedItem.ToString().Substring(2);
                        for (int i = 0; i < check.Length; i++)
                        {
                            scale++;
                        }
                        UserSettings.Default.Precision = scale.ToString();
                    }
                }
                else { UserSettings.Default.Precision = cmbPrecision.Items[0].ToString(); }

                UserSettings.Default.GradingFamilyDefaultPath = txtGradingFamilyDefaultPath.Text;

                // Grading Assistant Options
                if (cmbLineStyle.SelectedItem != null) { UserSettings.Default.FeatureLineStyle = cmbLineStyle.SelectedItem.ToString(); }
                else { UserSettings.Default.FeatureLineStyle = cmbLineStyle.Items[0].ToString(); }

                if (cmbLineLayer.SelectedItem != null) { UserSettings.Default.FeatureLineLayer = cmbLineLayer.SelectedItem.ToString(); }
                else { UserSettings.Default.FeatureLineLayer = cmbLineLayer.Items[0].ToString(); }

                if (cmbLineSite.SelectedItem != null) { UserSettings.Default.FeatureLineSite = cmbLineSite.SelectedItem.ToString(); }
                else { UserSettings.Default.FeatureLineSite = cmbLineSite.Items[0].ToString(); }

                if (cmbBoundaryLayer.SelectedItem != null) { UserSettings.Default.BoundaryLineLayer = cmbBoundaryLayer.SelectedItem.ToString(); }
                else { UserSettings.Default.BoundaryLineLayer = cmbBoundaryLayer.Items[0].ToString(); }

                UserSettings.Default.InsertAtLines = chkLines.IsChecked.GetValueOrDefault();
                // Commas become dots so "1,5" parses as 1.5 under the invariant culture. An
                // unparsable text throws into the catch, after earlier settings were already
                // assigned in memory but before Save.
                UserSettings.Default.LinesDistance = double.Parse(Regex.Replace(txtLineDistanceValue.Text, ",", "."), CultureInfo.InvariantCulture);

                UserSettings.Default.InsertAtCurves = chkCurves.IsChecked.GetValueOrDefault();
                UserSettings.Default.CurvesDistanceValue = double.Parse(Regex.Replace(txtCurveDistanceValue.Text, ",", "."), CultureInfo.InvariantCulture);

                UserSettings.Default.InsertAtBends = chkBends.IsChecked.GetValueOrDefault();
                UserSettings.Default.BendAngleValue = double.Parse(Regex.Replace(txtBendAngleValue.Text, ",", "."), CultureInfo.InvariantCulture);

                // Persists all assignments above in one call; DialogResult is set only after this
                // succeeds.
                UserSettings.Default.Save();

                DialogResult = true;

                Close();
            }
            catch (System.Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "saving the options");
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// One handler serves all three numeric boxes, chosen by control name. Each branch resets
        /// the border and tooltip, rewrites commas as dots in the box, then requires a number
        /// greater than 0.
        /// </summary>
        private void txtBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                TextBox txtBox = sender as TextBox;

                if (txtBox.Name == "txtLineDistanceValue")
                {
                    txtBox.BorderBrush = System.Windows.Media.Brushes.Gray;
                    txtBox.ToolTip = null;

                    double myValue = -1;
                    string newInterval = Regex.Replace(txtBox.Text, ",", ".");
                    txtBox.Text = newInterval;
                    // With the invariant culture the comma is the thousands separator, but commas
                    // are already turned into dots, so "1,000" becomes "1.000" and parses as 1.
                    if (double.TryParse(txtBox.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out myValue))
                    {
                        // A non-null tooltip marks the box as invalid; the check at the end of the
                        // method depends on it.
                        if (myValue <= 0) { txtBox.BorderBrush = System.Windows.Media.Brushes.Red; txtBox.ToolTip = "Distance must be greater than 0"; btnOK.IsEnabled = false; }
                    }
                    else { txtBox.BorderBrush = System.Windows.Media.Brushes.Red; txtBox.ToolTip = "Distance must be a number"; btnOK.IsEnabled = false; }
                }
                else if (txtBox.Name == "txtCurveDistanceValue")
                {
                    // Clears any INotifyDataErrorInfo errors recorded for this property before the
                    // box is checked again.
                    ClearErrors("CurveDistanceValue");
                    txtBox.BorderBrush = System.Windows.Media.Brushes.Gray;
                    txtBox.ToolTip = null;

                    double myValue = -1;
                    string newInterval = Regex.Replace(txtBox.Text, ",", ".");
                    txtBox.Text = newInterval;
                    if (double.TryParse(txtBox.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out myValue))
                    {
                        if (myValue <= 0) { txtBox.BorderBrush = System.Windows.Media.Brushes.Red; txtBox.ToolTip = "Distance must be greater than 0"; btnOK.IsEnabled = false; }
                    }
                    else { txtBox.BorderBrush = System.Windows.Media.Brushes.Red; txtBox.ToolTip = "Distance must be a number"; btnOK.IsEnabled = false; }
                }
                else if (txtBox.Name == "txtBendAngleValue")
                {
                    ClearErrors("BendAngleValue");
                    txtBox.BorderBrush = System.Windows.Media.Brushes.Gray;
                    txtBox.ToolTip = null;

                    double myValue = -1;
                    string newInterval = Regex.Replace(txtBox.Text, ",", ".");
                    txtBox.Text = newInterval;
                    if (double.TryParse(txtBox.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out myValue))
                    {
                        if (myValue <= 0) { txtBox.BorderBrush = System.Windows.Media.Brushes.Red; txtBox.ToolTip = "Bend Angle must be greater than 0"; btnOK.IsEnabled = false; }
                    }
                    else { txtBox.BorderBrush = System.Windows.Media.Brushes.Red; txtBox.ToolTip = "Bend Angle must be a number"; btnOK.IsEnabled = false; }
                }

                // OK is enabled again only when none of the three boxes carries an error tooltip,
                // so fixing one box does not unlock OK while another is still invalid.
                if (txtLineDistanceValue.ToolTip == null && txtCurveDistanceValue.ToolTip == null && txtBendAngleValue.ToolTip == null)
                { btnOK.IsEnabled = true; }
            }
            catch (System.Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "checking value");
            }
        }
        #endregion

        /// <summary>
        /// Uses the same label-to-digit conversion as btnOK_Click, then reformats the three boxes
        /// at the new precision.
        /// </summary>
        private void cmbPrecision_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string precision = "";

            if (cmbPrecision.SelectedItem.ToString() == "0" || cmbPrecision.SelectedItem.ToString() == "Use Drawing Precision") { precision = cmbPrecision.SelectedItem.ToString(); }
            else
            {
                int scale = 0;
                string check = cmbPrecision.SelectedItem.ToString().Substring(2);
                for (int i = 0; i < check.Length; i++)
                {
                    scale++;
                }
                precision = scale.ToString();
            }
            int diplayPrecision;

            // Same fallback as the constructor: drawing precision or the digit count, or 2 when it
            // does not parse.
            if (precision.Equals("Use Drawing Precision"))
            { diplayPrecision = (int.TryParse(AutoGrader.DrawingPrecision, out diplayPrecision)) ? diplayPrecision : 2; }
            else
            { diplayPrecision = (int.TryParse(precision, out diplayPrecision)) ? diplayPrecision : 2; }

            // Values come from the saved settings, not from the boxes, so text typed since the
            // dialog opened is replaced. At "0.00", a saved bend angle of 45 shows as "45.00".
            txtLineDistanceValue.Text = Math.Round(UserSettings.Default.LinesDistance, diplayPrecision, MidpointRounding.AwayFromZero).ToString("F" + diplayPrecision); ;
            txtCurveDistanceValue.Text = Math.Round(UserSettings.Default.CurvesDistanceValue, diplayPrecision, MidpointRounding.AwayFromZero).ToString("F" + diplayPrecision); ;
            txtBendAngleValue.Text = Math.Round(UserSettings.Default.BendAngleValue, diplayPrecision, MidpointRounding.AwayFromZero).ToString("F" + diplayPrecision); ;
        }
    }
}
