using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.AutoGrader.Properties;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace TELBEZO.CIM.AutoGrader.Windows
{
    /// <summary>
    /// Interaction logic for OptionsWindow.xaml
    /// </summary>
    public partial class OptionsWindow : System.Windows.Window, INotifyDataErrorInfo
    {
        // 1 Line Style
        public List<string> Styles { get; set; }
        // 2 Layer
        public List<string> Layers { get; set; }
        // 3 Site
        public List<string> Sites { get; set; }
        // 01 Feature Line Style
        private string _featureLineStyle;
        private string FeatureLineStyle
        {
            get { return _featureLineStyle; }
            set { _featureLineStyle = value; }
        }
        // 03 Feature Line Site
        private string _featureLineSite;
        private string FeatureLineSite
        {
            get { return _featureLineSite; }
            set { _featureLineSite = value; }
        }
        // 04 Boundary Line Layer
        private string _boundaryLineLayer;
        private string BoundaryLineLayer
        {
            get { return _boundaryLineLayer; }
            set { _boundaryLineLayer = value; }
        }
        // 05 Lines Distance Value
        private double _lineDistanceValue;
        public double LineDistanceValue
        {
            get { return _lineDistanceValue; }
            set
            {
                _lineDistanceValue = value;
                OnPropertyChanged("LineDistanceValue");
            }
        }
        // 06 Curves Distance Value Int
        private double _curveDistanceValue;
        public double CurveDistanceValue
        {
            get { return _curveDistanceValue; }
            set
            {
                _curveDistanceValue = value;
                OnPropertyChanged("CurveDistanceValue");
            }
        }
        // 07 Bend Angle Value Int
        private double _bendAngleValue;
        public double BendAngleValue
        {
            get { return _bendAngleValue; }
            set
            {
                _bendAngleValue = value;
                OnPropertyChanged("BendAngleValue");
            }
        }

        // This is the set of errors per property, for properties whose validation has failed. If a given property doesn't
        // appear in the list, we assume that we don't have any validation errors to report for it.
        Dictionary<string, List<string>> allErrors = new Dictionary<string, List<string>>();

        // Backing delegate of the ErrorsChanged event, which is raised when any validation error changes.
        private EventHandler<DataErrorsChangedEventArgs> _errorsChangedHandler;

        // This method retrieves all validation errors for the specified property on the view model.
        public IEnumerable GetErrors(string propertyName)
        {
            List<string> errorsForName = new List<string>();
            if (propertyName != null)
            {
                // When the property has no entry, TryGetValue sets errorsForName to null. A
                // property without errors therefore returns null, not an empty list.
                allErrors.TryGetValue(propertyName, out errorsForName);
                return errorsForName;
            }
            else
                return null;
        }

        // We use this Boolean to determine if we're in an error state.
        public bool HasErrors
        {
            get
            {
                try
                {
                    // An entry holding an empty list does not count as an error. Any exception
                    // while checking reports an error state.
                    if (allErrors.Values.FirstOrDefault(r => r.Count > 0) != null)
                    {
                        return true;
                    }

                    return false;
                }
                catch
                { }

                return true;
            }
        }

        // Call this method whenever for whatever reason we determine that validation has failed on a given property.
        internal void AddError(string propertyName, string error)
        {
            // If we haven't seen any errors for this property yet, create a List to hold the errors.
            if (!allErrors.ContainsKey(propertyName))
            {
                allErrors[propertyName] = new List<string>();
            }

            // If the validation error hasn't already been reported, report it.
            if (!allErrors[propertyName].Contains(error))
            {
                // A repeated message for the same property is ignored and raises no event.
                allErrors[propertyName].Add(error);
                RaiseErrorsChanged(propertyName);
            }
        }

        // Call this method whenever the previously reported validation error for a given property no longer applies.
        internal void ClearError(string propertyName)
        {
            // If we previously had errors for this property, remove them and report that the property has been changed
            // (WPF will call our GetErrors method at this point)
            if (allErrors.ContainsKey(propertyName))
            {
                allErrors.Remove(propertyName);
                RaiseErrorsChanged(propertyName);
            }
        }

        // This method raises the ErrorsChanged event (if necessary) to tell WPF that we've added or removed a validation error.
        private void RaiseErrorsChanged(string propertyName)
        {
            // This will be non-null if anything (e.g. WPF itself if appropriate binding has been configured) has called the add accessor of the ErrorsChanged event since this object was created.
            if (this._errorsChangedHandler != null)
            {
                this._errorsChangedHandler(this, new DataErrorsChangedEventArgs(propertyName));
            }
            // Every add or clear of an error also notifies HasErrors, so bindings to it refresh.
            RaisePropertyChanged("HasErrors");
        }

        // This is the event accessor for the ErrorsChanged event.

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            add
            {
                EventHandler<DataErrorsChangedEventArgs> handler = this._errorsChangedHandler;
                EventHandler<DataErrorsChangedEventArgs> prevHandler;
                do
                {
                    prevHandler = handler;
                    EventHandler<DataErrorsChangedEventArgs> newHandler = (EventHandler<DataErrorsChangedEventArgs>)System.Delegate.Combine(prevHandler, value);
                    // This is a lock-free add. If another thread changed the handler between the
                    // read and the swap, CompareExchange returns a different delegate and the
                    // combine is retried on the new value.
                    handler = System.Threading.Interlocked.CompareExchange(ref this._errorsChangedHandler, newHandler, prevHandler);
                } while (handler != prevHandler);
            }

            remove
            {
                EventHandler<DataErrorsChangedEventArgs> handler = this._errorsChangedHandler;
                EventHandler<DataErrorsChangedEventArgs> prevHandler;
                do
                {
                    prevHandler = handler;
                    EventHandler<DataErrorsChangedEventArgs> newHandler = (EventHandler<DataErrorsChangedEventArgs>)Delegate.Remove(prevHandler, value);
                    // This uses the same retry loop as add, so concurrent removals never lose a
                    // subscriber.
                    handler = System.Threading.Interlocked.CompareExchange(ref this._errorsChangedHandler, newHandler, prevHandler);
                } while (handler != prevHandler);
            }
        }

        // Standard INotifyPropertyChanged boilerplate.

        public event PropertyChangedEventHandler PropertyChanged;
        public void RaisePropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        // Raises the relevant events for any values that change.
        public void OnPropertyChanged(string name)
        {
            RaisePropertyChanged(name);

            // Only LineDistanceValue triggers a validation call from here. The other two values
            // are checked only in txtValue_LostFocus.
            if (name == "LineDistanceValue")
            {
                // 05 Lines Distance Value
                ValidateLineDistanceValue();
            }
        }
        private void ValidateLineDistanceValue()
        {
        }
        // ** CONSTRUCTOR **
        public OptionsWindow()
        {
            InitializeComponent();
            // The window is centred and not resizable, and its size comes from the content through
            // SizeToContent.
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            this.ResizeMode = System.Windows.ResizeMode.NoResize;

            // Fill Line Style List from Active Drawing
            this.Styles = new List<string>();

            // Fill Layer List from Active Drawing
            this.Layers = new List<string>();

            // Fill Site List from Active Drawing
            this.Sites = new List<string>();

            // GetLists replaces the Styles, Layers and Sites instances. ItemsSource must therefore
            // be assigned after this call; otherwise the combo boxes would keep the empty lists
            // created above.
            GetLists();

            cmbLineStyle.ItemsSource = Styles;
            cmbLineLayer.ItemsSource = Layers;
            cmbLineSite.ItemsSource = Sites;
            // Both layer combo boxes share one list instance, so any change to Layers shows up in
            // both.
            cmbBoundaryLayer.ItemsSource = Layers;

            // This must run before the saved settings are applied. The fallbacks below use
            // FeatureLineStyle and BoundaryLineLayer, which it fills from the drawing.
            GetDrawingSettings();

            try
            {
                //// 00 Remember Last Options window size and position ;) (was 01)
                chkRememberWindowProperties.IsChecked = UserSettings.Default.RememberLastWindowSizeAndPosition;
                //// 01 Default Grading Family path (was 02)
                txtGradingFamilyDefaultPath.Text = UserSettings.Default.GradingFamilyDefaultPath;
                //// 02 Feature Line Style ;)
                if (UserSettings.Default.FeatureLineStyle != null)
                {
                    // A saved name is used only if it still exists in the active drawing.
                    // Otherwise the drawing's own grading default is selected, or nothing if that
                    // was not found.
                    if(Styles.Contains(UserSettings.Default.FeatureLineStyle))
                        cmbLineStyle.SelectedItem = UserSettings.Default.FeatureLineStyle;
                    else
                        cmbLineStyle.SelectedItem = this.FeatureLineStyle;
                }
                else
                    cmbLineStyle.SelectedItem = this.FeatureLineStyle;
                //// 03 Feature Line Layer
                if (UserSettings.Default.FeatureLineLayer != null)
                {
                    if(Layers.Contains(UserSettings.Default.FeatureLineLayer))
                        cmbLineLayer.SelectedItem = UserSettings.Default.FeatureLineLayer;
                    else
                        cmbLineLayer.SelectedItem = this.BoundaryLineLayer;
                }
                else
                    cmbLineLayer.SelectedItem = this.BoundaryLineLayer;
                //// 04 Feature Line Site
                if (UserSettings.Default.FeatureLineSite != null)
                {
                    if(Sites.Contains(UserSettings.Default.FeatureLineSite))
                        cmbLineSite.SelectedItem = UserSettings.Default.FeatureLineSite;
                    else
                        cmbLineSite.SelectedItem = "<none>";
                }
                else
                    cmbLineSite.SelectedItem = "<none>";
                //// 05 Boundary Line Layer
                if (UserSettings.Default.BoundaryLineLayer != null)
                {
                    if(Layers.Contains(UserSettings.Default.BoundaryLineLayer))
                        cmbBoundaryLayer.SelectedItem = UserSettings.Default.BoundaryLineLayer;
                    else
                        cmbBoundaryLayer.SelectedItem = this.BoundaryLineLayer;
                }
                else
                    cmbBoundaryLayer.SelectedItem = this.BoundaryLineLayer;
                //// 06 Insert At Lines
                chkLines.IsChecked = UserSettings.Default.InsertAtLines;
                //// 07 Lines Distance Value
                txtLineDistanceValue.Text = UserSettings.Default.LinesDistance.ToString();
                //// 08 Insert At Curves
                chkCurves.IsChecked = UserSettings.Default.InsertAtCurves;
                //// 09 Curves Distance Value Int
                txtCurveDistanceValue.Text = UserSettings.Default.CurvesDistanceValue.ToString();
                //// 10 Insert At Bends
                chkBends.IsChecked = UserSettings.Default.InsertAtBends;
                //// 11 Bend Angle Value Int
                txtBendAngleValue.Text = UserSettings.Default.BendAngleValue.ToString();
            }
            catch { }
        }
        // Fill Lists from Active Drawing
        private void GetLists()
        {
            //// 1 Line Style
            Styles = AutoGrader.GetFeatureLineStyles();
            Styles.Sort();
            //// 2 Layer
            Layers.Clear();
            Layers = AutoGrader.GetLayers();
            Layers.Sort();
            // These are inserted after sorting, so "Defpoints" and "0" always head the list. That
            // makes "Defpoints" the Items[0] fallback in btnOK_Click.
            Layers.Insert(0, "Defpoints");
            Layers.Insert(1, "0");
            //// 3 Site
            Sites = AutoGrader.GetSitesInDrawing();
            Sites.Sort();
            Sites.Insert(0, "<none>");
        }
        private void GetDrawingSettings()
        {
            //// 1 Line Style
            // Find the CivilDocument.
            CivilDocument oCivilDoc = CivilApplication.ActiveDocument;

            // Find the value for the FeatureLineStyle grading settings
            string styleName = oCivilDoc.Settings.GetSettings<Autodesk.Civil.Settings.SettingsGrading>().Styles.FeatureLineStyle.Value;

            // Get the collection for the current style settings. Note that style collections
            // are not transaction based meaning that the association call will return a list
            // of the ObjectIds.
            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId oFeatureLineStyleOptionId in
              CivilApplication.ActiveDocument.Styles.FeatureLineStyles)
            {
                using (Autodesk.Civil.DatabaseServices.Styles.FeatureLineStyle tmpFeatureLineStyle =
                    oFeatureLineStyleOptionId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead)
                    as Autodesk.Civil.DatabaseServices.Styles.FeatureLineStyle)
                {
                    // Test the name of the style found against the grading settings style name
                    if (tmpFeatureLineStyle.Name == styleName)
                    {
                        // If no style in the drawing matches the grading setting name,
                        // FeatureLineStyle stays null and the style combo starts with no
                        // selection.
                        this.FeatureLineStyle = tmpFeatureLineStyle.Name;
                    }
                }
            }
            //// 2 Layer
            var myDefault = oCivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting((Autodesk.Civil.Settings.SettingsObjectLayerType)6);
            // This value is the fallback for both the feature line and boundary layer combo boxes.
            this.BoundaryLineLayer = myDefault.LayerName;
        }
        // 00 Document Grading Family
        private void btnDefaultFamilyPath_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Create SaveFileDialog 
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            // A saved path opens the dialog in that folder. Otherwise the dialog picks its own
            // start location.
            if (UserSettings.Default.GradingFamilyDefaultPath != null)
            {
                dlg.InitialDirectory = UserSettings.Default.GradingFamilyDefaultPath;
            }

            // Set title, filter and default file name 
            dlg.Title = "Browse Grading Families Folder";
            dlg.Filter = "Folder|*.directory";
            dlg.FileName = "Select a folder";

            // Display SaveFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();


            // Get the selected folder name and display in a TextBox 
            if (result == true)
            {
                string filename = dlg.FileName;
                // The save dialog serves as a folder picker. Removing the placeholder file name
                // and the filter extension leaves the folder with its trailing separator, e.g.
                // "C:\Fam\Select a folder.directory" becomes "C:\Fam\".
                filename = filename.Replace("Select a folder.directory", "");
                filename = filename.Replace("Select a folder", "");
                filename = filename.Replace("Json files (*.json)|*.json", "");
                if (!Directory.Exists(filename))
                {
                    // A folder typed into the dialog that does not exist yet is created here, so
                    // the saved path always points to an existing folder.
                    Directory.CreateDirectory(filename);
                }
                this.txtGradingFamilyDefaultPath.Text = filename;
            }
        }
        // 99 Cancel
        private void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "OptionsWindow.btnCancel_Click", this);
            }
        }
        // 10 OK
        private void btnOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Save layout ;)
                //// 00 Remember Last Options window size and position ;) (was 01)
                UserSettings.Default.RememberLastWindowSizeAndPosition = this.chkRememberWindowProperties.IsChecked ?? false;
                //// 01 Default Grading Family path (was 02)
                UserSettings.Default.GradingFamilyDefaultPath = this.txtGradingFamilyDefaultPath.Text;
                //// 02 Feature Line Style ;)
                if (this.cmbLineStyle.SelectedItem != null)
                {
                    UserSettings.Default.FeatureLineStyle = this.cmbLineStyle.SelectedItem.ToString();
                }
                else
                {
                    UserSettings.Default.FeatureLineStyle = this.cmbLineStyle.Items[0].ToString();
                }
                //// 03 Feature Line Layer
                if (this.cmbLineLayer.SelectedItem != null)
                {
                    UserSettings.Default.FeatureLineLayer = this.cmbLineLayer.SelectedItem.ToString();
                }
                else
                {
                    UserSettings.Default.FeatureLineLayer = this.cmbLineLayer.Items[0].ToString();
                }
                //// 04 Feature Line Site
                if (this.cmbLineSite.SelectedItem != null)
                {
                    UserSettings.Default.FeatureLineSite = this.cmbLineSite.SelectedItem.ToString();
                }
                else
                {
                    UserSettings.Default.FeatureLineSite = this.cmbLineSite.Items[0].ToString();
                }
                //// 05 Boundary Line Layer
                if (this.cmbBoundaryLayer.SelectedItem != null)
                {
                    UserSettings.Default.BoundaryLineLayer = this.cmbBoundaryLayer.SelectedItem.ToString();
                }
                else
                {
                    UserSettings.Default.BoundaryLineLayer = this.cmbBoundaryLayer.Items[0].ToString();
                }
                //// 06 Insert At Lines
                UserSettings.Default.InsertAtLines = this.chkLines.IsChecked ?? false;
                //// 07 Lines Distance Value
                UserSettings.Default.LinesDistance = double.Parse(this.txtLineDistanceValue.Text);
                //// 08 Insert At Curves
                UserSettings.Default.InsertAtCurves = this.chkCurves.IsChecked ?? false;
                //// 09 Curves Distance Value Int
                UserSettings.Default.CurvesDistanceValue = double.Parse(this.txtCurveDistanceValue.Text);
                //// 10 Insert At Bends
                UserSettings.Default.InsertAtBends = this.chkBends.IsChecked ?? false;
                //// 11 Bend Angle Value Int
                UserSettings.Default.BendAngleValue = double.Parse(this.txtBendAngleValue.Text);
                // Save User settings ;)
                UserSettings.Default.Save();
                // Setting DialogResult tells a ShowDialog caller that the options were accepted.
                // Cancel sets false for the same purpose.
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "OptionsWindow.btnOK_Click", this);
            }
        }
        // Value Textboxes lost focus
        private void txtValue_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                var textbox = sender as System.Windows.Controls.TextBox;

                if (textbox.Name == "txtLineDistanceValue")
                {
                    // The border and tooltip are reset before checking, so a box flagged on an
                    // earlier focus loss is cleared once its value is valid.
                    textbox.BorderBrush = System.Windows.Media.Brushes.Gray;
                    textbox.ToolTip = null;
                    double lineDistanceValue = -1.0;
                    // Everything except digits, dots and commas is stripped before parsing. A minus
                    // sign is removed too, so "-5" becomes "5" and passes. Commas are kept so a
                    // decimal comma survives. Text that ends up empty, or has several dots like
                    // "1.2.3", fails TryParse and is flagged.
                    string cleanDistanceValue = System.Text.RegularExpressions.Regex.Replace(textbox.Text, @"[^\d.,]", "");
                    textbox.Text = cleanDistanceValue;
                    if (double.TryParse(textbox.Text, out lineDistanceValue))
                    {
                        if (lineDistanceValue <= 0.0)
                        {
                            textbox.BorderBrush = System.Windows.Media.Brushes.Red;
                            textbox.ToolTip = "Error, please input a number greater than zero!";
                            this.btnOK.IsEnabled = false;
                        }
                    }
                    else
                    {
                        textbox.BorderBrush = System.Windows.Media.Brushes.Red;
                        textbox.ToolTip = "Error, please input only numbers and dots!";
                        this.btnOK.IsEnabled = false;
                    }
                }
                else if (textbox.Name == "txtCurveDistanceValue")
                {
                    // Any error recorded earlier for this property is removed before the text is
                    // checked again.
                    this.ClearError("CurveDistanceValue");
                    textbox.BorderBrush = System.Windows.Media.Brushes.Gray;
                    textbox.ToolTip = null;
                    double curveDistanceValue = -1.0;
                    string cleanDistanceValue = System.Text.RegularExpressions.Regex.Replace(textbox.Text, @"[^\d.,]", "");
                    textbox.Text = cleanDistanceValue;
                    if (double.TryParse(textbox.Text, out curveDistanceValue))
                    {
                        if (curveDistanceValue <= 0.0)
                        {
                            textbox.BorderBrush = System.Windows.Media.Brushes.Red;
                            textbox.ToolTip = "Error, please input a number greater than zero!";
                            this.btnOK.IsEnabled = false;
                        }
                    }
                    else
                    {
                        textbox.BorderBrush = System.Windows.Media.Brushes.Red;
                        textbox.ToolTip = "Error, please input only numbers and dots!";
                        this.btnOK.IsEnabled = false;
                    }
                }
                else if (textbox.Name == "txtBendAngleValue")
                {
                    this.ClearError("BendAngleValue");
                    textbox.BorderBrush = System.Windows.Media.Brushes.Gray;
                    textbox.ToolTip = null;
                    double bendAngleValue = -1.0;
                    string cleanDistanceValue = System.Text.RegularExpressions.Regex.Replace(textbox.Text, @"[^\d.,]", "");
                    textbox.Text = cleanDistanceValue;
                    if (double.TryParse(textbox.Text, out bendAngleValue))
                    {
                        if (bendAngleValue <= 0.0)
                        {
                            textbox.BorderBrush = System.Windows.Media.Brushes.Red;
                            textbox.ToolTip = "Error, please input a number greater than zero!";
                            this.btnOK.IsEnabled = false;
                        }
                    }
                    else
                    {
                        textbox.BorderBrush = System.Windows.Media.Brushes.Red;
                        textbox.ToolTip = "Error, please input only numbers and dots!";
                        this.btnOK.IsEnabled = false;
                    }
                }

                // A non-null ToolTip is the only error marker shared by the three boxes. OK is
                // re-enabled only when none of them carries one, so fixing one box leaves OK
                // disabled while another is still flagged.
                if ((txtLineDistanceValue.ToolTip == null) && (txtCurveDistanceValue.ToolTip == null) && (txtBendAngleValue.ToolTip == null))
                {
                    this.btnOK.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "OptionsWindow.txtValue_LostFocus", this);
            }
        }
    }
}
