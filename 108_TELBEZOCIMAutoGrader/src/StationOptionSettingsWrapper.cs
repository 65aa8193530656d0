/*
 * Wraps a StationOptionSettings model for data binding: the Initialize overrides copy the model's
 * values into change-notifying properties, and three numeric settings also get text "cell"
 * properties that parse what the user types. Each cell setter goes through StringRegexToDouble,
 * which clears and then possibly records an error in errors_; that dictionary backs the
 * INotifyDataErrorInfo members (GetErrors, HasErrors, ErrorsChanged). Two static methods turn the
 * wrapper back into a model, one as a new copy and one by writing into the wrapped Model.
 * UpdateFeatureLineObjects rebuilds per-feature-line station entries from the active Civil 3D
 * drawing, creating entries for selected lines and reusing stored ones for the rest.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using Autodesk.Civil.Settings.ObjectLayers;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.EditorInput;

using Autodesk.AutoCAD.ApplicationServices;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.AutoGrader {
    /// <summary>
    /// Validation state lives in errors_ and is keyed by the cell property names, such as
    /// "IntervalsCellValue", not by the numeric property names.
    /// </summary>
    public class StationOptionSettingsWrapper : ModelWrapper<StationOptionSettings>, INotifyDataErrorInfo {

        private double intervals_;
        /// <summary>
        /// Cached text of Intervals; it stays null until first read or a cell edit, and after that
        /// only the IntervalsCellValue setter refreshes it.
        /// </summary>
        private string intervals_string_;

        /// <summary>
        /// Assigned from the model by reference, so the wrapper and the model share one dictionary.
        /// </summary>
        private Dictionary<string, bool> vertices_;
        private ObservableCollection<ParentLineStationObject> parentLineStationObjects_;
        
        private bool addStationsAtIntersections_;
        private bool addStationsBetweenLines_;
        private bool ignoreWhenExceeds_;

        private double ignoreDistance_;
        private string ignoreDistance_string_;

        private double fuzzFactor_;
        private string fuzzFactor_string_;

        private FilterOptionSettingsWrapper filterOptionSettings_;

        // this dictionary holds a list indexed by propertyName, each containing a list of errors
        private Dictionary<string, List<string>> errors_;
        /// <summary>
        /// Backing delegate for the explicit ErrorsChanged accessors, so that OnErrorsChanged can
        /// invoke the subscribers directly.
        /// </summary>
        private EventHandler<DataErrorsChangedEventArgs> errorsChanged_;

        public StationOptionSettingsWrapper(StationOptionSettings model) : base(model) {
            errors_ = new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Values go through the public setters, so each assignment raises PropertyChanged; the
        /// cached cell strings are not touched here.
        /// </summary>
        protected override void InitializeSimpleProperties(StationOptionSettings model) {
            Intervals = model.Intervals;

            AddStationsAtIntersections = model.AddStationsAtIntersections;
            AddStationsBetweenLines = model.AddStationsBetweenLines;
            IgnoreWhenExceeds = model.IgnoreWhenExceeds;
            IgnoreDistance = model.IgnoreDistance;
            FuzzFactor = model.FuzzFactor;
        }

        /// <summary>
        /// Both collections are taken by reference, so edits made through the wrapper also change
        /// the model's own collections.
        /// </summary>
        protected override void InitializeCollectionProperties(StationOptionSettings model) {
            Vertices = model.Vertices;
            ParentLineStationObjects = model.ParentLineStationObjects;
        }

        /// <summary>
        /// The nested settings get their own wrapper, so their bindings and validation are handled
        /// by FilterOptionSettingsWrapper.
        /// </summary>
        protected override void InitializeComplexProperties(StationOptionSettings model) {
            FilterOptionSettings = new FilterOptionSettingsWrapper(model.FilterOptionSettings);
        }
        #region "Properties"
        public double Intervals {
            get { return intervals_; }
            set {
                intervals_ = value;
                RaisePropertyChanged("Intervals");
            }
        }

        public string IntervalsCellValue {
            // Built lazily from the current number with the current culture's ToString, so a
            // comma-decimal culture shows "12,5", which the parser turns back into 12.5.
            get { if (intervals_string_ == null) { intervals_string_ = Intervals.ToString(); } return intervals_string_; }
            set {
                // On unusable text the current Intervals comes back unchanged, and the error stays
                // recorded under "IntervalsCellValue".
                double val = StringRegexToDouble(value, "IntervalsCellValue", "The Intervals cell value must be nonempty.", Intervals);
                // The text is replaced by the parsed number, so with Intervals at 10, typing "abc"
                // leaves Intervals at 10, resets the cell to "10" and keeps the error.
                Intervals = val; intervals_string_ = val.ToString(); RaisePropertyChanged("IntervalsCellValue");
            }
        }

        public Dictionary<string, bool> Vertices {
            get { return vertices_; }
            set { vertices_ = value; RaisePropertyChanged("Vertices"); }
        }

        public ObservableCollection<ParentLineStationObject> ParentLineStationObjects {
            get { return parentLineStationObjects_; }
            set { parentLineStationObjects_ = value; RaisePropertyChanged("ParentLineStationObjects"); }
        }
        public bool AddStationsAtIntersections {
            get { return addStationsAtIntersections_; }
            set { addStationsAtIntersections_ = value; RaisePropertyChanged("AddStationsAtIntersections"); }
        }
        public bool AddStationsBetweenLines {
            get { return addStationsBetweenLines_; }
            set { addStationsBetweenLines_ = value; RaisePropertyChanged("AddStationsBetweenLines"); }
        }
        public bool IgnoreWhenExceeds {
            get { return ignoreWhenExceeds_; }
            set { ignoreWhenExceeds_ = value; RaisePropertyChanged("IgnoreWhenExceeds"); }
        }
        public double IgnoreDistance {
            get { return ignoreDistance_; }
            set { ignoreDistance_ = value; RaisePropertyChanged("IgnoreDistance"); }
        }
        public string IgnoreDistanceCellValue {
            get { if (ignoreDistance_string_ == null) { ignoreDistance_string_ = IgnoreDistance.ToString(); } return ignoreDistance_string_; }
            set {
                // Same parse-and-revert path as IntervalsCellValue, with errors kept under
                // "IgnoreDistanceCellValue".
                double val = StringRegexToDouble(value, "IgnoreDistanceCellValue", "The Ignore Distance cell value must be nonempty.", IgnoreDistance);
                IgnoreDistance = val; ignoreDistance_string_ = val.ToString(); RaisePropertyChanged("IgnoreDistanceCellValue");
            }
        }
        public double FuzzFactor {
            get { return fuzzFactor_; }
            set { fuzzFactor_ = value; RaisePropertyChanged("FuzzFactor"); }
        }
        public string FuzzFactorCellValue {
            get { if (fuzzFactor_string_ == null) { fuzzFactor_string_ = FuzzFactor.ToString(); } return fuzzFactor_string_; }
            set {
                // Same parse-and-revert path as IntervalsCellValue, with errors kept under
                // "FuzzFactorCellValue".
                double val = StringRegexToDouble(value, "FuzzFactorCellValue", "The Fuzz Factor cell value must be nonempty.", FuzzFactor);
                FuzzFactor = val; fuzzFactor_string_ = val.ToString(); RaisePropertyChanged("FuzzFactorCellValue");
            }
        }
        public FilterOptionSettingsWrapper FilterOptionSettings {
            get { return filterOptionSettings_; }
            set { filterOptionSettings_ = value; RaisePropertyChanged("FilterOptionSettings"); }
        }
        #endregion

        #region "Implementing INotifyDataErrorInfo" 
        // for ensuring nonempty values per each field/property
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged {
            add { errorsChanged_ += value; }
            remove { errorsChanged_ -= value; }
        }

        // sets the Errors parameter - a dictionary that tracks the given error per the property name
        internal void SetErrors(string propertyName, string errorMessage) {
            // The first error for a property creates its list.
            if (!errors_.ContainsKey(propertyName))
                errors_[propertyName] = new List<string>();

            // A message that is already recorded is ignored, so repeating the same bad input
            // raises no further ErrorsChanged.
            if (!errors_[propertyName].Contains(errorMessage)) {
                errors_[propertyName].Add(errorMessage);
                OnErrorsChanged(propertyName);
            }
        }

        // removes the propertyname key from the errors dictionary
        internal void ClearErrors(string propertyName) {
            // Dropping the whole key clears every message for that property at once; nothing is
            // raised when the property had no entry.
            if (errors_.ContainsKey(propertyName)) {
                errors_.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Notifies INotifyDataErrorInfo listeners and then also raises PropertyChanged under the
        /// name "ErrorsChanged" for bindings that watch that name.
        /// </summary>
        private void OnErrorsChanged(string propertyName) {
            if (errorsChanged_ != null)
                errorsChanged_(this, new DataErrorsChangedEventArgs(propertyName));

            RaisePropertyChanged("ErrorsChanged");
        }
        #endregion

        #region "INotifyDataErrorInfo implementations"
        // gets the validation errors per the given propertyName
        public System.Collections.IEnumerable GetErrors(string propertyName) {
            // This empty list is replaced by TryGetValue's out value, which is null for a name
            // with no entry, so an unknown name yields null rather than an empty list.
            List<string> errorsForName = new List<string>();
            if (propertyName != null) {
                errors_.TryGetValue(propertyName, out errorsForName);

                return errorsForName;
            }
            // A null property name also yields null, so no object-level errors are reported.
            return null;
        }

        /// <summary>
        /// True when at least one property has a nonempty message list.
        /// </summary>
        public bool HasErrors {
            get {
                try {
                    // loop through the given errors and return if ANY of the lists are not empty
                    if (errors_.Values.FirstOrDefault(lst => lst.Count > 0) != null)
                        return true;
                    return false;
                } catch {}
                // An exception during the scan is treated as having errors.
                return true;
            }
        }

        // converts property parameters into a Model (normal C# object) from a modelwrapped object (binded)
        public static StationOptionSettings ConvertFromStationOptionSettingsWrapperToModel(StationOptionSettingsWrapper wrapper) {
            // Builds a separate model: each ParentLineStationObject is recreated with new station
            // value collections, and the filter settings are copied field by field, but Vertices
            // is assigned by reference and so is shared.
            var filterOptionSettings = wrapper.FilterOptionSettings;
            ObservableCollection<ParentLineStationObject> newParentLineStationObjects = new ObservableCollection<ParentLineStationObject>();
            foreach (var p in wrapper.ParentLineStationObjects) {
                ParentLineStationObject tmp = new ParentLineStationObject();
                tmp.DisplayName = p.DisplayName;
                tmp.ParentLineHandle = p.ParentLineHandle;
                tmp.ParentLineDisplayName = p.ParentLineDisplayName;
                tmp.StationFormat = p.StationFormat;
                tmp.StationValues = new ObservableCollection<double>(p.StationValues);
                tmp.CalculatedStationValues = new ObservableCollection<double>(p.CalculatedStationValues);
                newParentLineStationObjects.Add(tmp);
            }
            return new StationOptionSettings() {
                Intervals = wrapper.Intervals,
                Vertices = wrapper.Vertices,
                ParentLineStationObjects = newParentLineStationObjects,
                AddStationsAtIntersections = wrapper.AddStationsAtIntersections,
                AddStationsBetweenLines = wrapper.AddStationsBetweenLines,
                IgnoreWhenExceeds = wrapper.IgnoreWhenExceeds,
                IgnoreDistance = wrapper.IgnoreDistance,
                FuzzFactor = wrapper.FuzzFactor,
                FilterOptionSettings = new FilterOptionSettings() {
                    IncludeLayer = filterOptionSettings.IncludeLayer,
                    IncludeLayerDescription = filterOptionSettings.IncludeLayerDescription,
                    IncludeName = filterOptionSettings.IncludeName,
                    IncludeObjectDescription = filterOptionSettings.IncludeObjectDescription,
                    IncludeStyle = filterOptionSettings.IncludeStyle,
                    IncludeSite = filterOptionSettings.IncludeSite,

                    ExcludeLayer = filterOptionSettings.ExcludeLayer,
                    ExcludeLayerDescription = filterOptionSettings.ExcludeLayerDescription,
                    ExcludeName = filterOptionSettings.ExcludeName,
                    ExcludeObjectDescription = filterOptionSettings.ExcludeObjectDescription,
                    ExcludeStyle = filterOptionSettings.ExcludeStyle,
                    ExcludeSite = filterOptionSettings.ExcludeSite
                }
            };
        }

        public static void UpdateStationOptionSettingsModel(StationOptionSettingsWrapper wrapper) {
            // Writes the wrapper's values back into the wrapped model in place; unlike the copy
            // method, Vertices and ParentLineStationObjects are handed over by reference.
            wrapper.Model.Intervals = wrapper.Intervals;
            wrapper.Model.Vertices = wrapper.Vertices;
            wrapper.Model.ParentLineStationObjects = wrapper.ParentLineStationObjects;
            wrapper.Model.AddStationsAtIntersections = wrapper.AddStationsAtIntersections;
            wrapper.Model.AddStationsBetweenLines = wrapper.AddStationsBetweenLines;
            wrapper.Model.IgnoreWhenExceeds = wrapper.IgnoreWhenExceeds;
            wrapper.Model.IgnoreDistance = wrapper.IgnoreDistance;
            wrapper.Model.FuzzFactor = wrapper.FuzzFactor;
            // Only the filter settings are rebuilt into a new model object, through
            // FilterOptionSettingsWrapper's own converter.
            wrapper.Model.FilterOptionSettings = FilterOptionSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(wrapper.FilterOptionSettings);
        }

        // gets the updated featureLine objects given the GradingFamilyWrapper
        // selected featureLines get a new station object, the others keep their existing one
        internal static ObservableCollection<ParentLineStationObject> UpdateFeatureLineObjects(GradingFamilyWrapper wrapper, ObservableCollection<Handle> selectedObjectHandles) {
            // Feature lines are looked up in the database of whichever drawing is active when this
            // runs.
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            CivilDocument currentCivilDocument = CivilApplication.ActiveDocument;

            ObservableCollection<ParentLineStationObject> updateParentLineStationObjects = new ObservableCollection<ParentLineStationObject>();
            // The delimiter position comes from the drawing's grading station settings and shapes
            // the station format built below.
            var stationDelimeterPositionType = currentCivilDocument.Settings.GetSettings<SettingsGrading>().Station.StationDelimiterPosition.Value;
            // The first ten characters of the delimiter position's enum name are dropped, and the
            // length of what remains sets how many '#' follow the '+'; a shorter name, such as
            // None, leaves none.
            string delimeterName = stationDelimeterPositionType.ToString();
            string delimeterCharacter = delimeterName.Length >= 10 ? delimeterName.Substring(10) : "";
            // For a delimiter name of 13 characters, 3 remain, so the format becomes #+###
            // followed by ">" in quotes.
            string format = "#+";
            foreach (var c in delimeterCharacter) {
                format += "#";
            }
            format += "\">\"";
            // The result follows the order of ParentFeatureLines, with one entry per handle except
            // for selected handles that fail to open.
            foreach (var parentLineHandle in wrapper.ParentFeatureLines) {
                if (selectedObjectHandles.Contains(parentLineHandle))  {
                    // Any exception for a selected handle, including a missing object or one that
                    // is not a Civil 3D feature line, skips that handle, so it is left out of the
                    // result.
                    try {
                    // Turns the stored handle into an ObjectId of the active database.
                    var parentRealHandle = db.GetObjectId(false, parentLineHandle, 0);
                    // The as-cast gives null for objects of another type, which then throws on the
                    // Name access and is caught below.
                    using (var parentLineId = parentRealHandle.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine) {
                        var displayName = parentLineId.Name + " - " + parentLineId.StyleName;
                        ParentLineStationObject obj = new ParentLineStationObject() {
                            DisplayName = displayName,
                            ParentLineHandle = parentLineHandle,
                            ParentLineDisplayName = parentLineHandle.ToString() + parentRealHandle.ToString(),
                            StationFormat = format
                        };
                        updateParentLineStationObjects.Add(obj);
                    }      
                        continue;
                    } catch { continue; }
                } else {
                    // Unselected lines keep the entry stored in the family's station settings; if
                    // none matches, null is added.
                    ParentLineStationObject tmp = wrapper.StationOptionSettings.ParentLineStationObjects.Where(p => p.ParentLineHandle == parentLineHandle).FirstOrDefault();
                    updateParentLineStationObjects.Add(tmp);
                }
            }
            return updateParentLineStationObjects;
        }
        #endregion

        #region "Helper Methods for Converting validated string values"
        // have to covert the current cell value to a valid double for the given cell property
        private double StringRegexToDouble(string cellValue, string propertyName, string errorMessage, double currentValue) {
            // remove any errors associated with this cell
            ClearErrors(propertyName);

            // Leading characters other than digits, dots and minus signs are dropped, then each
            // run of characters other than digits, dots and minus signs becomes a single dot, so
            // "12,5" becomes "12.5", "3 ft" becomes "3." and "-5" stays "-5".
            string newVal = Regex.Replace(cellValue, @"^[^\d\.\-]+", "");
            newVal = Regex.Replace(newVal, @"[^\d\.\-]+", ".");

            // remove all the "-" chars after the first character
            newVal = Regex.Replace(newVal, @"(?!^)-", "");

            // An empty, dot-only or unparsable result records the error, so HasErrors reports
            // true and the cell shows the message.
            double parsed;
            // Text like "1.2.3" survives the cleanup but fails TryParse, so it is recorded as an
            // error and the current value is returned; ClearErrors above runs first on every edit,
            // so an earlier message disappears once valid text is entered.
            if (newVal == "" || newVal == "." || !Double.TryParse(newVal, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed)) {
                SetErrors(propertyName, errorMessage);
                return currentValue;
            }

            // The parsed number is kept to two decimal places, so "3.14159" becomes 3.14.
            return Math.Round(parsed,2);
        }
        #endregion
    }
}
