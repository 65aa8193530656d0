/*
 * A view model for a panel of include and exclude filters. Each filter is a comma-separated text
 * of wildcard patterns stored on the wrapped StationOptionSettings' FilterOptionSettings. Both
 * commands take a string key such as "Layer.Include" or "Style.Exclude", and the key picks which
 * filter text to work on. The select command asks for an object on the canvas and appends the
 * returned text to that filter unless an existing pattern already matches it. The expand command
 * opens a dialog seeded with the filter text and writes the edited text back only when the dialog
 * returns true.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace TELBEZO.SELTEVIA.AutoGrader
{
    /// <summary>
    /// Holds the wrapped settings and two bindable commands, and raises PropertyChanged through the
    /// LicenseControlledViewModelBase base class whenever the settings object is replaced.
    /// </summary>
    internal class FeatureLineIntersectionViewModel : LicenseControlledViewModelBase
    {
        /// <summary>
        /// The settings are assigned through the property rather than the field, so bindings get a
        /// PropertyChanged notification during construction.
        /// </summary>
        public FeatureLineIntersectionViewModel(StationOptionSettingsWrapper name)
        {
            this.StationOptionSettings = name;
            // The select command is built as a LicensedRelayCommand that receives this view model
            // and the "DesignManager" string, while the expand command on the next line is a plain
            // RelayCommand with a null second argument. Both forward their command parameter
            // unchanged to the matching Do method.
            SelectFilterObjectCommand = new LicensedRelayCommand(this, "DesignManager", false, false, param => DoSelectFilterObjectCommand(param));
            ExpandFilterCommand = new RelayCommand(param => DoExpandFilterCommand(param), null);
        }

        #region Properties

        /// <summary>
        /// Bound in the view with a "Category.Include" or "Category.Exclude" string parameter. Any
        /// other parameter, including null or a non-string, matches no branch and changes nothing.
        /// </summary>
        public ICommand SelectFilterObjectCommand { get; set; }

        /// <summary>
        /// Takes the same kind of string key as SelectFilterObjectCommand, and additionally accepts
        /// "Site.Include" and "Site.Exclude".
        /// </summary>
        public ICommand ExpandFilterCommand { get; set; }

        private StationOptionSettingsWrapper _StationOptionSettings;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the same instance is
        /// assigned again. Edits made inside FilterOptionSettings do not pass through this setter.
        /// </summary>
        public StationOptionSettingsWrapper StationOptionSettings
        {
            get { return _StationOptionSettings; }
            set
            {
                _StationOptionSettings = value; 
                RaisePropertyChanged("StationOptionSettings");
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns true when target matches any comma-separated wildcard pattern in source,
        /// ignoring case, where * stands for any run of characters and ? for exactly one. For
        /// example, source "Road*, Ditch?" becomes the patterns "^road.*$" and "^ditch.$", so
        /// "ROADEDGE" matches, "ditch1" matches and "ditch12" does not. An empty source yields the
        /// single pattern "^$", which matches only an empty target.
        /// </summary>
        internal static bool IsListMatch(string source, string target)
        {
            // Both sides are lowercased with the current culture, which is what makes the
            // comparison case-insensitive.
            target = target.ToLower();
            // The order of steps matters. Each piece is trimmed so the ", " separators added by
            // the select command do not become part of a pattern. Regex.Escape runs before the
            // wildcard replacement, so characters like "." or "(" in a pattern stay literal, and
            // only the escaped "\*" and "\?" are turned into ".*" and ".". The ^ and $ anchors
            // force a whole-string match, so "road" alone does not match "roadedge".
            return source.Split(',').Select(s => s.Trim().ToLower()).Select(Regex.Escape).Select(s => s.Replace(@"\*", ".*").Replace(@"\?", ".")).Select(s => @"^" + s + "$")
                         .Any(s => Regex.IsMatch(target, s));
        }

        /// <summary>
        /// Every branch has the same shape: prompt for an object, then set the filter if it is
        /// empty, append the value if no existing pattern matches it, or leave the filter unchanged
        /// otherwise. Site filters have no branch here. Exceptions are caught and shown through
        /// Common.ShowException. A failure during the prompt or the match test happens before any
        /// assignment, so the filter keeps its prior text.
        /// </summary>
        private void DoSelectFilterObjectCommand(object parm)
        {
            try
            {
                // The "as" cast gives null for a non-string parameter, and null equals none of the
                // keys below.
                string command = parm as string;
                if (command == "Layer.Include")
                {
                    // The prompt text and the two false flags are passed to
                    // AutoGrader.CanvasGetEntity, and the string it returns is the candidate entry
                    // for the filter.
                    string value = AutoGrader.CanvasGetEntity(@"Select an object to use for layer include", false, false);
                    // An empty or null filter is replaced outright, so no leading ", " is
                    // produced.
                    if (string.IsNullOrEmpty(StationOptionSettings.FilterOptionSettings.IncludeLayer))
                    {
                        // Assigning through the settings property lets that object raise its own
                        // change notification if it implements one.
                        StationOptionSettings.FilterOptionSettings.IncludeLayer = value;
                    }
                    else if (!IsListMatch(StationOptionSettings.FilterOptionSettings.IncludeLayer, value))
                    {
                        // Entries are joined with ", ", which IsListMatch trims off when it reads
                        // the list back. For example, IncludeLayer "C-ROAD" stays unchanged when
                        // "c-road" is picked, because the match ignores case, but becomes "C-ROAD,
                        // C-DITCH" when "C-DITCH" is picked. A picked value that an existing
                        // wildcard entry already covers is not added.
                        StationOptionSettings.FilterOptionSettings.IncludeLayer += ", " + value;
                    }
                }
                else if (command == "Layer.Exclude")
                {
                    // Same flow as the layer include branch, but it writes to ExcludeLayer. The
                    // prompt text passed to the canvas call is the same as in the include branch.
                    string value = AutoGrader.CanvasGetEntity(@"Select an object to use for layer include", false, false);
                    if (string.IsNullOrEmpty(StationOptionSettings.FilterOptionSettings.ExcludeLayer))
                    {
                        StationOptionSettings.FilterOptionSettings.ExcludeLayer = value;
                    }
                    else if (!IsListMatch(StationOptionSettings.FilterOptionSettings.ExcludeLayer, value))
                    {
                        StationOptionSettings.FilterOptionSettings.ExcludeLayer += ", " + value;
                    }
                }
                else if (command == "LayerDescription.Include")
                {
                    // The layer description filters follow the same set, skip-if-matched or append
                    // rule, using IncludeLayerDescription here and ExcludeLayerDescription in the
                    // next branch.
                    string value = AutoGrader.CanvasGetEntity(@"Select an object to use for layer description", false, false);
                    if (string.IsNullOrEmpty(StationOptionSettings.FilterOptionSettings.IncludeLayerDescription))
                    {
                        StationOptionSettings.FilterOptionSettings.IncludeLayerDescription = value;
                    }
                    else if (!IsListMatch(StationOptionSettings.FilterOptionSettings.IncludeLayerDescription, value))
                    {
                        StationOptionSettings.FilterOptionSettings.IncludeLayerDescription += ", " + value;
                    }
                }
                else if (command == "LayerDescription.Exclude")
                {
                    string value = AutoGrader.CanvasGetEntity(@"Select an object to use for layer description", false, false);
                    if (string.IsNullOrEmpty(StationOptionSettings.FilterOptionSettings.ExcludeLayerDescription))
                    {
                        StationOptionSettings.FilterOptionSettings.ExcludeLayerDescription = value;
                    }
                    else if (!IsListMatch(StationOptionSettings.FilterOptionSettings.ExcludeLayerDescription, value))
                    {
                        StationOptionSettings.FilterOptionSettings.ExcludeLayerDescription += ", " + value;
                    }
                }
                else if (command == "Name.Include")
                {
                    // The name filters reuse the same flow against IncludeName, and ExcludeName in
                    // the following branch.
                    string value = AutoGrader.CanvasGetEntity(@"Select an object to use for name include", false, false);
                    if (string.IsNullOrEmpty(StationOptionSettings.FilterOptionSettings.IncludeName))
                    {
                        StationOptionSettings.FilterOptionSettings.IncludeName = value;
                    }
                    else if (!IsListMatch(StationOptionSettings.FilterOptionSettings.IncludeName, value))
                    {
                        StationOptionSettings.FilterOptionSettings.IncludeName += ", " + value;
                    }
                }
                else if (command == "Name.Exclude")
                {
                    string value = AutoGrader.CanvasGetEntity(@"Select an object to use for name include", false, false);
                    if (string.IsNullOrEmpty(StationOptionSettings.FilterOptionSettings.ExcludeName))
                    {
                        StationOptionSettings.FilterOptionSettings.ExcludeName = value;
                    }
                    else if (!IsListMatch(StationOptionSettings.FilterOptionSettings.ExcludeName, value))
                    {
                        StationOptionSettings.FilterOptionSettings.ExcludeName += ", " + value;
                    }
                }
                else if (command == "ObjectDescription.Include")
                {
                    // The object description filters use IncludeObjectDescription and
                    // ExcludeObjectDescription, with the same empty, matched and append cases.
                    string value = AutoGrader.CanvasGetEntity(@"Select an object to use for description include", false, false);
                    if (string.IsNullOrEmpty(StationOptionSettings.FilterOptionSettings.IncludeObjectDescription))
                    {
                        StationOptionSettings.FilterOptionSettings.IncludeObjectDescription = value;
                    }
                    else if (!IsListMatch(StationOptionSettings.FilterOptionSettings.IncludeObjectDescription, value))
                    {
                        StationOptionSettings.FilterOptionSettings.IncludeObjectDescription += ", " + value;
                    }
                }
                else if (command == "ObjectDescription.Exclude")
                {
                    string value = AutoGrader.CanvasGetEntity(@"Select an object to use for description include", false, false);
                    if (string.IsNullOrEmpty(StationOptionSettings.FilterOptionSettings.ExcludeObjectDescription))
                    {
                        StationOptionSettings.FilterOptionSettings.ExcludeObjectDescription = value;
                    }
                    else if (!IsListMatch(StationOptionSettings.FilterOptionSettings.ExcludeObjectDescription, value))
                    {
                        StationOptionSettings.FilterOptionSettings.ExcludeObjectDescription += ", " + value;
                    }
                }
                else if (command == "Style.Include")
                {
                    // The last pair, the style filters, follows the same pattern. Any key not
                    // listed in this chain falls through silently.
                    string value = AutoGrader.CanvasGetEntity(@"Select an object to use for style include", false, false);
                    if (string.IsNullOrEmpty(StationOptionSettings.FilterOptionSettings.IncludeStyle))
                    {
                        StationOptionSettings.FilterOptionSettings.IncludeStyle = value;
                    }
                    else if (!IsListMatch(StationOptionSettings.FilterOptionSettings.IncludeStyle, value))
                    {
                        StationOptionSettings.FilterOptionSettings.IncludeStyle += ", " + value;
                    }
                }
                else if (command == "Style.Exclude")
                {
                    string value = AutoGrader.CanvasGetEntity(@"Select an object to use for style include", false, false);
                    if (string.IsNullOrEmpty(StationOptionSettings.FilterOptionSettings.ExcludeStyle))
                    {
                        StationOptionSettings.FilterOptionSettings.ExcludeStyle = value;
                    }
                    else if (!IsListMatch(StationOptionSettings.FilterOptionSettings.ExcludeStyle, value))
                    {
                        StationOptionSettings.FilterOptionSettings.ExcludeStyle += ", " + value;
                    }
                }
            }
            catch (System.Exception e) { Common.ShowException(e, "Error selecting Filter Objects.", null); }
        }

        /// <summary>
        /// For the chosen key, this opens an ExpandedFeatureLineFilterWindow seeded with that
        /// filter's current text and replaces the filter with the dialog's FilterText on
        /// confirmation. Unlike the select command, it does no duplicate check with IsListMatch, so
        /// whatever text the dialog returns is stored as is. Exceptions are shown through
        /// Common.ShowException.
        /// </summary>
        private void DoExpandFilterCommand(object parm)
        {
            try
            {
                // A non-string or unknown parameter gives null or an unmatched key, so no window
                // opens.
                string command = parm as string;
                if (command == "Layer.Include")
                {
                    // The window receives the filter string directly, which may be null or empty
                    // when the filter has never been set.
                    ExpandedFeatureLineFilterWindow win = new ExpandedFeatureLineFilterWindow(StationOptionSettings.FilterOptionSettings.IncludeLayer);
                    // ShowDialog blocks until the window closes. It returns null or false when the
                    // user cancels, and in that case the filter is left untouched.
                    bool? results = win.ShowDialog();
                    // The comparison with true is needed because results is a nullable bool. A
                    // null result counts as not confirmed.
                    if (results == true)
                    {
                        // The edited text is read from the window's DataContext, cast to its
                        // nested ExpandedFilterModel type. The "as" cast yields null if the
                        // DataContext is some other type.
                        var model = win.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        // The whole filter text is replaced, so edits made in the dialog,
                        // including removals and reordering, take effect as typed.
                        StationOptionSettings.FilterOptionSettings.IncludeLayer = model.FilterText;
                    }
                }
                else if (command == "Layer.Exclude")
                {
                    // Same confirm-then-replace flow for ExcludeLayer. Each remaining branch
                    // differs only in which FilterOptionSettings property it reads and writes.
                    ExpandedFeatureLineFilterWindow win = new ExpandedFeatureLineFilterWindow(StationOptionSettings.FilterOptionSettings.ExcludeLayer);
                    bool? results = win.ShowDialog();
                    if (results == true)
                    {
                        var model = win.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        StationOptionSettings.FilterOptionSettings.ExcludeLayer = model.FilterText;
                    }
                }
                else if (command == "LayerDescription.Include")
                {
                    // The layer description include and exclude branches round-trip
                    // IncludeLayerDescription and ExcludeLayerDescription through the dialog.
                    ExpandedFeatureLineFilterWindow win = new ExpandedFeatureLineFilterWindow(StationOptionSettings.FilterOptionSettings.IncludeLayerDescription);
                    bool? results = win.ShowDialog();
                    if (results == true)
                    {
                        var model = win.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        StationOptionSettings.FilterOptionSettings.IncludeLayerDescription = model.FilterText;
                    }
                }
                else if (command == "LayerDescription.Exclude")
                {
                    ExpandedFeatureLineFilterWindow win = new ExpandedFeatureLineFilterWindow(StationOptionSettings.FilterOptionSettings.ExcludeLayerDescription);
                    bool? results = win.ShowDialog();
                    if (results == true)
                    {
                        var model = win.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        StationOptionSettings.FilterOptionSettings.ExcludeLayerDescription = model.FilterText;
                    }
                }
                else if (command == "Name.Include")
                {
                    // The name filters are edited the same way. A cancelled dialog leaves
                    // IncludeName or ExcludeName unchanged.
                    ExpandedFeatureLineFilterWindow win = new ExpandedFeatureLineFilterWindow(StationOptionSettings.FilterOptionSettings.IncludeName);
                    bool? results = win.ShowDialog();
                    if (results == true)
                    {
                        var model = win.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        StationOptionSettings.FilterOptionSettings.IncludeName = model.FilterText;
                    }
                }
                else if (command == "Name.Exclude")
                {
                    ExpandedFeatureLineFilterWindow win = new ExpandedFeatureLineFilterWindow(StationOptionSettings.FilterOptionSettings.ExcludeName);
                    bool? results = win.ShowDialog();
                    if (results == true)
                    {
                        var model = win.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        StationOptionSettings.FilterOptionSettings.ExcludeName = model.FilterText;
                    }
                }
                else if (command == "ObjectDescription.Include")
                {
                    // The object description filters are replaced only when the dialog is
                    // confirmed.
                    ExpandedFeatureLineFilterWindow win = new ExpandedFeatureLineFilterWindow(StationOptionSettings.FilterOptionSettings.IncludeObjectDescription);
                    bool? results = win.ShowDialog();
                    if (results == true)
                    {
                        var model = win.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        StationOptionSettings.FilterOptionSettings.IncludeObjectDescription = model.FilterText;
                    }
                }
                else if (command == "ObjectDescription.Exclude")
                {
                    ExpandedFeatureLineFilterWindow win = new ExpandedFeatureLineFilterWindow(StationOptionSettings.FilterOptionSettings.ExcludeObjectDescription);
                    bool? results = win.ShowDialog();
                    if (results == true)
                    {
                        var model = win.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        StationOptionSettings.FilterOptionSettings.ExcludeObjectDescription = model.FilterText;
                    }
                }
                else if (command == "Style.Include")
                {
                    // The style filters use the same dialog and write back FilterText on
                    // confirmation.
                    ExpandedFeatureLineFilterWindow win = new ExpandedFeatureLineFilterWindow(StationOptionSettings.FilterOptionSettings.IncludeStyle);
                    bool? results = win.ShowDialog();
                    if (results == true)
                    {
                        var model = win.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        StationOptionSettings.FilterOptionSettings.IncludeStyle = model.FilterText;
                    }
                }
                else if (command == "Style.Exclude")
                {
                    ExpandedFeatureLineFilterWindow win = new ExpandedFeatureLineFilterWindow(StationOptionSettings.FilterOptionSettings.ExcludeStyle);
                    bool? results = win.ShowDialog();
                    if (results == true)
                    {
                        var model = win.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        StationOptionSettings.FilterOptionSettings.ExcludeStyle = model.FilterText;
                    }
                }
                else if (command == "Site.Include")
                {
                    // The site filters can be edited only through this dialog, because the select
                    // command has no Site keys.
                    ExpandedFeatureLineFilterWindow win = new ExpandedFeatureLineFilterWindow(StationOptionSettings.FilterOptionSettings.IncludeSite);
                    bool? results = win.ShowDialog();
                    if (results == true)
                    {
                        var model = win.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        StationOptionSettings.FilterOptionSettings.IncludeSite = model.FilterText;
                    }
                }
                else if (command == "Site.Exclude")
                {
                    // ExcludeSite is handled the same way as IncludeSite, and any unlisted key
                    // falls through without effect.
                    ExpandedFeatureLineFilterWindow win = new ExpandedFeatureLineFilterWindow(StationOptionSettings.FilterOptionSettings.ExcludeSite);
                    bool? results = win.ShowDialog();
                    if (results == true)
                    {
                        var model = win.DataContext as ExpandedFeatureLineFilterWindow.ExpandedFilterModel;
                        StationOptionSettings.FilterOptionSettings.ExcludeSite = model.FilterText;
                    }
                }
            }
            catch (System.Exception e) { Common.ShowException(e, "Error expanding Filter Lists.", null); }
        }

        #endregion Methods

    }
}
