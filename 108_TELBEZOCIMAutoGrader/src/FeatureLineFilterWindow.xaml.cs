/*
 * Runs a dialog for editing the include and exclude filter strings (layer, layer description,
 * name, style and site) held in a FilterOptionSettingsWrapper, which is also set as the window's
 * DataContext. The buttons share two click handlers, and each handler picks the field to change
 * from the button's name after a three-character prefix. One handler adds a default value from
 * AutoGrader.SplitAndFormatAttributeNames to a comma-separated list, unless ContainsLayer finds
 * that an entry already matches it. The other opens an ExpandedFeatureLineFilterWindow on a
 * field's current text and writes the result back when it is confirmed. Every edit goes straight
 * into the model, so OK and Cancel only set DialogResult, and handler errors are reported through
 * Common.ShowException.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace  TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Interaction logic for FeatureLineFilterWindow.xaml
    /// </summary>
    public partial class FeatureLineFilterWindow : Window
    {
        /// <summary>
        /// Settings being edited; every handler writes its result into this object.
        /// </summary>
        FilterOptionSettingsWrapper Model;
        /// <summary>
        /// Passed to SplitAndFormatAttributeNames only for the layer and layer-description
        /// defaults; the name and style defaults always pass false for both flags.
        /// </summary>
        bool UseNonFeatureLines;
        bool UseOnlyPolylines;

        /// <summary>
        /// Both flags default to false, so a caller that passes only the model gets the plain
        /// formatting of the layer defaults.
        /// </summary>
        internal FeatureLineFilterWindow(FilterOptionSettingsWrapper model, bool useNonFeatureLines = false, bool useOnlyPolylines = false)
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Model = model;
            this.UseNonFeatureLines = useNonFeatureLines;
            this.UseOnlyPolylines = useOnlyPolylines;
            this.DataContext = Model;
        }

        private void btnSelectFilter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Drops the first three characters of the button name, so for example
                // "btnSelectIncludeLayer" becomes "SelectIncludeLayer"; a sender that is not a
                // Button, or a name shorter than three characters, throws and is reported by the
                // catch below.
                var name = (sender as Button).Name.Substring(3);

                // Every branch follows one pattern: build the default value, store it if the field
                // is empty, otherwise append it after a comma only when no existing entry matches
                // it, so repeated clicks do not duplicate it; a name matching no branch changes
                // nothing.
                if (name == "SelectIncludeLayer")
                {
                    // Layer filters take DefaultCriticalLayerValues, formatted with the flags
                    // given to the constructor.
                    var enteredValues = AutoGrader.SplitAndFormatAttributeNames(AutoGrader.DefaultCriticalLayerValues, this.UseNonFeatureLines, this.UseOnlyPolylines);
                    if (string.IsNullOrEmpty(this.Model.IncludeLayer))
                    {
                        this.Model.IncludeLayer = enteredValues;
                    }
                    else if (!ContainsLayer(this.Model.IncludeLayer, enteredValues))
                    {
                        // For example, if IncludeLayer is "Road*" and the entered value is "Curb",
                        // the field becomes "Road*,Curb"; an entered value of "Roadway" already
                        // matches "Road*" and leaves the field unchanged.
                        this.Model.IncludeLayer = this.Model.IncludeLayer + "," + enteredValues;
                    }
                }
                else if (name == "SelectExcludeLayer")
                {
                    var enteredValues = AutoGrader.SplitAndFormatAttributeNames(AutoGrader.DefaultCriticalLayerValues, this.UseNonFeatureLines, this.UseOnlyPolylines);
                    if (string.IsNullOrEmpty(this.Model.ExcludeLayer))
                    {
                        this.Model.ExcludeLayer = enteredValues;
                    }
                    else if (!ContainsLayer(this.Model.ExcludeLayer, enteredValues))
                    {
                        this.Model.ExcludeLayer = this.Model.ExcludeLayer + "," + enteredValues;
                    }
                }
                else if (name == "SelectIncludeLayerDescription")
                {
                    // Layer-description filters take DefaultCriticalLayerDescription with the same
                    // two flags as the layer filters.
                    var enteredValues = AutoGrader.SplitAndFormatAttributeNames(AutoGrader.DefaultCriticalLayerDescription, this.UseNonFeatureLines, this.UseOnlyPolylines);
                    if (string.IsNullOrEmpty(this.Model.IncludeLayerDescription))
                    {
                        this.Model.IncludeLayerDescription = enteredValues;
                    }
                    else if (!ContainsLayer(this.Model.IncludeLayerDescription, enteredValues))
                    {
                        this.Model.IncludeLayerDescription = this.Model.IncludeLayerDescription + "," + enteredValues;
                    }
                }
                else if (name == "SelectExcludeLayerDescription")
                {
                    var enteredValues = AutoGrader.SplitAndFormatAttributeNames(AutoGrader.DefaultCriticalLayerDescription, this.UseNonFeatureLines, this.UseOnlyPolylines);
                    if (string.IsNullOrEmpty(this.Model.ExcludeLayerDescription))
                    {
                        this.Model.ExcludeLayerDescription = enteredValues;
                    }
                    else if (!ContainsLayer(this.Model.ExcludeLayerDescription, enteredValues))
                    {
                        this.Model.ExcludeLayerDescription = this.Model.ExcludeLayerDescription + "," + enteredValues;
                    }
                }
                else if (name == "SelectIncludeName")
                {
                    // Name filters take DefualtJobNotPaintedString and ignore the window's flags,
                    // passing false for both.
                    var enteredValues = AutoGrader.SplitAndFormatAttributeNames(AutoGrader.DefualtJobNotPaintedString, false, false);
                    if (string.IsNullOrEmpty(this.Model.IncludeName))
                    {
                        this.Model.IncludeName = enteredValues;
                    }
                    else if (!ContainsLayer(this.Model.IncludeName, enteredValues))
                    {
                        this.Model.IncludeName = this.Model.IncludeName + "," + enteredValues;
                    }
                }
                else if (name == "SelectExcludeName")
                {
                    var enteredValues = AutoGrader.SplitAndFormatAttributeNames(AutoGrader.DefualtJobNotPaintedString, false, false);
                    if (string.IsNullOrEmpty(this.Model.ExcludeName))
                    {
                        this.Model.ExcludeName = enteredValues;
                    }
                    else if (!ContainsLayer(this.Model.ExcludeName, enteredValues))
                    {
                        this.Model.ExcludeName = this.Model.ExcludeName + "," + enteredValues;
                    }
                }
                else if (name == "SelectIncludeStyle")
                {
                    // Style filters take the fixed value "Centerline" rather than an AutoGrader
                    // default.
                    var enteredValues = AutoGrader.SplitAndFormatAttributeNames("Centerline", false, false);
                    if (string.IsNullOrEmpty(this.Model.IncludeStyle))
                    {
                        this.Model.IncludeStyle = enteredValues;
                    }
                    else if (!ContainsLayer(this.Model.IncludeStyle, enteredValues))
                    {
                        this.Model.IncludeStyle = this.Model.IncludeStyle + "," + enteredValues;
                    }
                }
                else if (name == "SelectExcludeStyle")
                {
                    var enteredValues = AutoGrader.SplitAndFormatAttributeNames("Centerline", false, false);
                    if (string.IsNullOrEmpty(this.Model.ExcludeStyle))
                    {
                        this.Model.ExcludeStyle = enteredValues;
                    }
                    else if (!ContainsLayer(this.Model.ExcludeStyle, enteredValues))
                    {
                        this.Model.ExcludeStyle = this.Model.ExcludeStyle + "," + enteredValues;
                    }
                }
            }
            catch (Exception ex)
            {
                // One message covers all branches, so it does not say which field failed.
                Common.ShowException(ex, "Error occurred while adding selected critical layer filter options");
            }
        }

        /// <summary>
        /// Returns true when any comma-separated entry of phrase, treated as a wildcard pattern,
        /// matches the whole of layer, ignoring case; a null phrase or layer throws.
        /// </summary>
        internal static bool ContainsLayer(string phrase, string layer)
        {
            // Both sides are lowercased (layer here, each entry below), so "ROAD" and "road"
            // compare equal.
            layer = layer.ToLower();
            // Each entry is trimmed, lowercased and regex-escaped, so other regex characters are
            // taken literally; then only ? (one character) and * (any run) are turned back into
            // wildcards, and ^ and $ force a whole-string match. For example, "Road*,Curb?" gives
            // "^road.*$" and "^curb.$": "CURB1" matches the second pattern, but "curb12" matches
            // neither. An empty entry, such as one from a trailing comma, becomes "^$" and matches
            // only an empty layer.
            return phrase.Split(',').Select(s => s.Trim().ToLower())
                  .Select(p => Regex.Escape(p)
                  .Replace(@"\?", ".").Replace(@"\*", ".*"))
                  .Select(s => $"^{s}$")
                  .Any(s => Regex.IsMatch(layer, s));
        }

        /// <summary>
        /// Same naming rule as the handler above, so "btnIncludeLayer" becomes "IncludeLayer"; the
        /// site fields can be edited here even though they have no default-append branch.
        /// </summary>
        private void btnFilterRegex_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var name = (sender as Button).Name.Substring(3);

                if (name == "IncludeLayer")
                {
                    // Seeds the expanded editor with the text the control currently shows, not
                    // with the model property.
                    var window = new ExpandedFeatureLineFilterWindow(this.txtIncludeLayer.Text);
                    // ShowDialog blocks until the editor closes and returns a nullable bool.
                    var result = window.ShowDialog();
                    // Only an explicit true writes the result back; false or null leaves the field
                    // as it was.
                    if (result == true)
                    {
                        // The as-cast yields null if the editor's DataContext is of another type;
                        // reading FilterText would then throw, and the catch below reports it.
                        var windowModel = window.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        this.Model.IncludeLayer = windowModel.FilterText;
                    }
                }
                else if (name == "ExcludeLayer")
                {
                    var window = new ExpandedFeatureLineFilterWindow(this.txtExcludeLayer.Text);
                    var result = window.ShowDialog();
                    if (result == true)
                    {
                        var windowModel = window.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        this.Model.ExcludeLayer = windowModel.FilterText;
                    }
                }
                else if (name == "IncludeLayerDescription")
                {
                    var window = new ExpandedFeatureLineFilterWindow(this.txtIncludeLayerDescription.Text);
                    var result = window.ShowDialog();
                    if (result == true)
                    {
                        var windowModel = window.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        this.Model.IncludeLayerDescription = windowModel.FilterText;
                    }
                }
                else if (name == "ExcludeLayerDescription")
                {
                    var window = new ExpandedFeatureLineFilterWindow(this.txtExcludeLayerDescription.Text);
                    var result = window.ShowDialog();
                    if (result == true)
                    {
                        var windowModel = window.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        this.Model.ExcludeLayerDescription = windowModel.FilterText;
                    }
                }
                else if (name == "IncludeName")
                {
                    var window = new ExpandedFeatureLineFilterWindow(this.txtIncludeName.Text);
                    var result = window.ShowDialog();
                    if (result == true)
                    {
                        var windowModel = window.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        this.Model.IncludeName = windowModel.FilterText;
                    }
                }
                else if (name == "ExcludeName")
                {
                    var window = new ExpandedFeatureLineFilterWindow(this.txtExcludeName.Text);
                    var result = window.ShowDialog();
                    if (result == true)
                    {
                        var windowModel = window.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        this.Model.ExcludeName = windowModel.FilterText;
                    }
                }
                else if (name == "IncludeStyle")
                {
                    var window = new ExpandedFeatureLineFilterWindow(this.txtIncludeStyle.Text);
                    var result = window.ShowDialog();
                    if (result == true)
                    {
                        var windowModel = window.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        this.Model.IncludeStyle = windowModel.FilterText;
                    }
                }
                else if (name == "ExcludeStyle")
                {
                    var window = new ExpandedFeatureLineFilterWindow(this.txtExcludeStyle.Text);
                    var result = window.ShowDialog();
                    if (result == true)
                    {
                        var windowModel = window.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        this.Model.ExcludeStyle = windowModel.FilterText;
                    }
                }
                else if (name == "IncludeSite")
                {
                    // Site filters are read from combo boxes instead of text boxes, but they are
                    // written back to the model in the same way.
                    var window = new ExpandedFeatureLineFilterWindow(this.cmbIncludeSite.Text);
                    var result = window.ShowDialog();
                    if (result == true)
                    {
                        var windowModel = window.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        this.Model.IncludeSite = windowModel.FilterText;
                    }
                }
                else if (name == "ExcludeSite")
                {
                    var window = new ExpandedFeatureLineFilterWindow(this.cmbExcludeSite.Text);
                    var result = window.ShowDialog();
                    if (result == true)
                    {
                        var windowModel = window.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        this.Model.ExcludeSite = windowModel.FilterText;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Error occurred when adding expanded filter");
            }
        }

		/// <summary>
		/// Edits made by the handlers above are already stored in Model; Cancel does not undo them
		/// and only reports false to the caller.
		/// </summary>
		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// WPF allows DialogResult to be set only on a window opened with ShowDialog;
				// otherwise it throws InvalidOperationException, which the catch reports.
				this.DialogResult = false;
				this.Close();
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Error occurred when trying to close window");
			}

		}

		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Reports true to the caller of ShowDialog, which can then use the filter values
				// already written to Model.
				this.DialogResult = true;
				this.Close();
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Error occurred when trying to close window");
			}
		}
	}
}
