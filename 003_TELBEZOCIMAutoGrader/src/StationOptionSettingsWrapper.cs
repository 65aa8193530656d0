using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.C3D.Shared.Classes;
using System;
using System.Linq;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Editable view of StationOptionSettings. Each numeric field has a string "CellValue" twin
    /// that parses typed text and records a "missing value" error through INotifyDataErrorInfo when
    /// nothing was entered.
    /// </summary>
    public class StationOptionSettingsWrapper : ModelWrapper<StationOptionSettings>, INotifyDataErrorInfo
    {
        #region Constructor

        public StationOptionSettingsWrapper(StationOptionSettings model) : base(model)
        {
            // Error lists are keyed by property name. A key exists only while that property has at
            // least one message.
            _errorDictionary = new Dictionary<string, List<string>>();
        }

        #endregion

        #region Methods - Model

        /// <summary>
        /// Base method used to set up the Simple properties in the StationOptionSettingsWrapper class using the provided StationOptionSettings model.
        /// </summary>
        /// <param name="model">The StationOptionSettings model used to set up the simple properties.</param>
        protected override void InitializeSimpleProperties(StationOptionSettings model)
        {
            Intervals = model.Intervals;
            IncrementFrom = model.IncrementFrom;
            AddStationsAtIntersections = model.AddStationsAtIntersections;
            AddStationsBetweenLines = model.AddStationsBetweenLines;
            IgnoreWhenExceeds = model.IgnoreWhenExceeds;
            IgnoreDistance = model.IgnoreDistance;
            FuzzFactor = model.FuzzFactor;
        }

        /// <summary>
        /// Base method used to set up the List Properties in the StationOptionSettingsWrapper class using the provided StationOptionSettings model.
        /// </summary>
        /// <param name="model">The StationOptionSettings model used to set up the list properties.</param>
        protected override void InitializeCollectionProperties(StationOptionSettings model)
        {
            Vertices = model.Vertices;
            ParentLineStationObjects = model.ParentLineStationObjects;
        }

        /// <summary>
        /// Base method used to set up FilterSettingsWrapper objects when inheriting from ModelWrapper in the StationOptionSettingsWrapper class using the provided StationOptionSettings model.
        /// </summary>
        /// <param name="model">The StationOptionSettings model used to set up the FilterSettingsWrapper object.</param>
        protected override void InitializeComplexProperties(StationOptionSettings model)
        {
            // FilterSettings is wrapped in its own wrapper rather than assigned directly, so
            // filter edits go through FilterSettingsWrapper.
            FilterSettings = new FilterSettingsWrapper(model.FilterSettings);
        }

        #endregion

        #region Properties - UI
        private double _Intervals;
        /// <summary>
        /// The Intervals are used to measure the distance between stations in Stationing Annotations.
        /// </summary>
        public double Intervals
        {
            get { return _Intervals; }
            set { _Intervals = value; RaisePropertyChanged("Intervals"); }
        }

        private string _IntervalsCellValue;
        /// <summary>
        /// Acts as the CellValue for the Intervals field. Used to make sure the Intervals field is not empty.
        /// </summary>
        public string IntervalsCellValue
        {
            get
            {
                // The cell text is filled from Intervals on the first read only. After that it
                // changes only through this setter, so assigning Intervals directly does not
                // refresh the displayed text.
                if (_IntervalsCellValue == null)
                {
                    _IntervalsCellValue = Intervals.ToString();
                }
                return _IntervalsCellValue;
            }
            set
            {
                double convertedValue = ConvertStationIntervalsToDouble(value);
                Intervals = convertedValue;
                // The stored text is the parsed number, not what the user typed, so "100.50" reads
                // back as "100.5".
                _IntervalsCellValue = convertedValue.ToString();
                RaisePropertyChanged("IntervalsCellValue");
            }
        }


        private double _IncrementFrom;
        /// <summary>
        /// The starting value of a station for Stationing Annotations.
        /// </summary>
        public double IncrementFrom
        {
            get { return _IncrementFrom; }
            set
            {
                // This equality guard ends the round trip: the IncrementFromCellValue setter
                // parses the text and assigns IncrementFrom again with the same value, and this
                // check stops that second assignment from recursing.
                if (_IncrementFrom != value)
                {
                    _IncrementFrom = value;
                    RaisePropertyChanged("IncrementFrom");

                    // NegativeInfinity is never pushed into the cell text. The cell getter still
                    // returns IncrementFrom.ToString() directly, so the displayed text follows
                    // IncrementFrom either way.
                    if (!IncrementFrom.Equals(double.NegativeInfinity))
                    {
                        IncrementFromCellValue = IncrementFrom.ToString();
                    }
                }
            }
        }
        private string _IncrementFromCellValue;
        /// <summary>
        /// Acts as the CellValue for the IncrementFrom field. Used to make sure the IncrementFrom value is not empty.
        /// </summary>
        public string IncrementFromCellValue
        {
            get
            {
                // Unlike the other cells, this text always comes from the current IncrementFrom,
                // and the backing field is never read.
                return IncrementFrom.ToString();
            }
            set
            {
                double convertedValue = ConvertStationIncrementFromToDouble(value);
                IncrementFrom = convertedValue;
                _IncrementFromCellValue = convertedValue.ToString();
                RaisePropertyChanged("IncrementFromCellValue");
            }
        }

        private Dictionary<string, bool> _Vertices;
        /// <summary>
        /// A dictionary of all the possible vertices of entities in a FeatureLine.
        /// Used to determine whence additional stations are placed.
        /// </summary>
        public Dictionary<string, bool> Vertices
        {
            get { return _Vertices; }
            set { _Vertices = value; RaisePropertyChanged("Vertices"); }
        }

        private ObservableCollection<ParentLineStationObject> _ParentLineStationObjects;
        /// <summary>
        /// A collection of ParentLineStationObjects that holds the originating FeatureLine handle and the original, pre-calculation station values.
        /// </summary>
        public ObservableCollection<ParentLineStationObject> ParentLineStationObjects
        {
            get { return _ParentLineStationObjects; }
            set { _ParentLineStationObjects = value; RaisePropertyChanged("ParentLineStationObjects"); }
        }

        private bool _AddStationsAtIntersections;
        /// <summary>
        /// When enabled, will add additional stations at the locations of lines intersecting this line are.
        /// </summary>
        public bool AddStationsAtIntersections
        {
            get { return _AddStationsAtIntersections; }
            set { _AddStationsAtIntersections = value; RaisePropertyChanged("AddStationsAtIntersections"); }
        }

        private bool _AddStationsBetweenLines;
        /// <summary>
        /// When enabled, will add additional stations between any two stations where no station exists on this line.
        /// </summary>
        public bool AddStationsBetweenLines
        {
            get { return _AddStationsBetweenLines; }
            set { _AddStationsBetweenLines = value; RaisePropertyChanged("AddStationsBetweenLines"); }
        }

        private bool _IgnoreWhenExceeds;
        /// <summary>
        /// Checkbox to enable using the Ignore Distance field to limit the distance an additional station is added.
        /// </summary>
        public bool IgnoreWhenExceeds
        {
            get { return _IgnoreWhenExceeds; }
            set { _IgnoreWhenExceeds = value; RaisePropertyChanged("IgnoreWhenExceeds"); }
        }

        private double _IgnoreDistance;
        /// <summary>
        /// The distance stations can exceed before a station is added. This is used to add additional stationing between two stations when IgnoreWhenExceeds is enabled.
        /// </summary>
        public double IgnoreDistance
        {
            get { return _IgnoreDistance; }
            set { _IgnoreDistance = value; RaisePropertyChanged("IgnoreDistance"); }
        }

        private string _IgnoreDistanceCellValue;
        /// <summary>
        /// Acts as the CellValue for the IgnoreDistance field. Used to make sure the IgnoreDistance field is not empty.
        /// </summary>
        public string IgnoreDistanceCellValue
        {
            get
            {
                // The text is filled once from IgnoreDistance and then changes only through the
                // setter below.
                if (_IgnoreDistanceCellValue == null)
                {
                    _IgnoreDistanceCellValue = IgnoreDistance.ToString();
                }
                return _IgnoreDistanceCellValue;
            }
            set
            {
                double convertedValue = ConvertIgnoreDistanceToDouble(value);
                IgnoreDistance = convertedValue;
                _IgnoreDistanceCellValue = convertedValue.ToString();
                RaisePropertyChanged("IgnoreDistanceCellValue");
            }
        }


        private double _FuzzFactor;
        /// <summary>
        /// When enabled, makes this PolylineObject and AlignmentObjects that are falling within FuzzFactor distance of another stationed point be recognized as the same point.
        /// </summary>
        public double FuzzFactor
        {
            get { return _FuzzFactor; }
            set { _FuzzFactor = value; RaisePropertyChanged("FuzzFactor"); }
        }

        private string _FuzzFactorCellValue;
        /// <summary>
        /// Acts as the CellValue for the FuzzFactor field. Used to make sure the FuzzFactor field is not empty.
        /// </summary>
        public string FuzzFactorCellValue
        {
            get
            {
                // The text is filled once from FuzzFactor and then changes only through the setter
                // below.
                if (_FuzzFactorCellValue == null)
                {
                    _FuzzFactorCellValue = FuzzFactor.ToString();
                }
                return _FuzzFactorCellValue;
            }
            set
            {
                double convertedValue = ConvertFuzzFactorToDouble(value);
                FuzzFactor = convertedValue;
                _FuzzFactorCellValue = convertedValue.ToString();
                RaisePropertyChanged("FuzzFactorCellValue");
            }
        }


        private FilterSettingsWrapper _FilterSettings;
        /// <summary>
        /// The FilterSettingsWrapper object that will hold all of the information regarding the Filters that are applied with the Station Options.
        /// </summary>
        public FilterSettingsWrapper FilterSettings
        {
            get { return _FilterSettings; }
            set { _FilterSettings = value; RaisePropertyChanged("FilterSettings"); }
        }


        #endregion

        #region INotifyDataErrorInfo

        private readonly Dictionary<string, List<string>> _errorDictionary;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Adds an error to the given property dictionary if an error message to the given property exists.
        /// </summary>
        /// <param name="propertyName">The property name to be validated.</param>
        /// <param name="error">The error message to add to the property if found.</param>
        internal void ValidateProperty(string propertyName, string error)
        {
            // A list is created on the first error for a property, so callers need no setup.
            if (!_errorDictionary.ContainsKey(propertyName))
            {
                _errorDictionary[propertyName] = new List<string>();
            }

            // A message already present is not added again and raises no event, so repeated
            // validation of the same input stays quiet.
            if (!_errorDictionary[propertyName].Contains(error))
            {
                _errorDictionary[propertyName].Add(error);
                RaiseErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Clears the error of a given property.
        /// </summary>
        /// <param name="propertyName">The name of the property to clear any errors from.</param>
        internal void ClearPropertyErrors(string propertyName)
        {
            if (_errorDictionary.ContainsKey(propertyName))
            {
                _errorDictionary.Remove(propertyName);
                RaiseErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Raises the ErrorsChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property for raising the event.</param>
        void RaiseErrorsChanged(string propertyName)
        {
            if (ErrorsChanged != null)
            {
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
            }
            // HasErrors is computed from the dictionary, so bindings are told it changed whenever
            // any property's errors change.
            RaisePropertyChanged("HasErrors");
        }

        /// <summary>
        /// Gets the list of errors associated with a property.
        /// </summary>
        /// <param name="propertyName">The name of the property being validated.</param>
        /// <returns>A list of errors found in a specific property.</returns>
        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            List<string> errorsForName = new List<string>();
            if (propertyName != null)
            {
                // TryGetValue sets errorsForName to null when the property has no entry, so a
                // property without errors returns null, the same as a null property name.
                _errorDictionary.TryGetValue(propertyName, out errorsForName);
                return errorsForName;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Checks if there are any errors in the StationOptionSettingsWrapper.
        /// </summary>
        /// <returns>Returns true if there is an error.</returns>
        public bool HasErrors
        {
            get
            {
                try
                {
                    // Only a list with at least one message counts as an error.
                    return _errorDictionary.Values.FirstOrDefault(x => { return x.Count > 0; }) != null;
                }
                catch
                {
                    // Reading the error collection failed, so errors are assumed to be present.
                    return true;
                }
            }
        }

        #endregion

        #region API
        /// <summary>
        /// Converts a given StationOptionSettingsWrapper model into a StationOptionSettings model.
        /// </summary>
        /// <param name="wrapper">The StationOptionSettingsWrapper model to convert.</param>
        /// <returns>The converted StationOptionSettings model.</returns>
        public static StationOptionSettings ConvertFromStationOptionSettingsWrapperToModel(StationOptionSettingsWrapper wrapper)
        {
            // FilterSettings is expected to be set; its fields are copied one by one into a new
            // FilterSettings.
            FilterSettingsWrapper filterSettingsWrapper = wrapper.FilterSettings;

            // Each ParentLineStationObject is rebuilt with fresh StationValues and
            // CalculatedStationValues collections, so the returned model does not share those
            // lists with the wrapper. Vertices, in contrast, is passed as the same dictionary.
            ObservableCollection<ParentLineStationObject> parentLinestationObjectModels = new ObservableCollection<ParentLineStationObject>();
            foreach (ParentLineStationObject stationObject in wrapper.ParentLineStationObjects)
            {
                ParentLineStationObject tempParentLineStationObject = new ParentLineStationObject
                {
                    DisplayName = stationObject.DisplayName,
                    ParentLineHandle = stationObject.ParentLineHandle,
                    ParentLineDisplayName = stationObject.ParentLineDisplayName,
                    StationFormat = stationObject.StationFormat,
                    StationValues = new ObservableCollection<double>(stationObject.StationValues),
                    CalculatedStationValues = new ObservableCollection<double>(stationObject.CalculatedStationValues)
                };
                parentLinestationObjectModels.Add(tempParentLineStationObject);
            }

            StationOptionSettings stationOptionSettings = new StationOptionSettings
            {
                Intervals = wrapper.Intervals,
                IncrementFrom = wrapper.IncrementFrom,
                Vertices = wrapper.Vertices,
                ParentLineStationObjects = parentLinestationObjectModels,
                AddStationsAtIntersections = wrapper.AddStationsAtIntersections,
                AddStationsBetweenLines = wrapper.AddStationsBetweenLines,
                IgnoreWhenExceeds = wrapper.IgnoreWhenExceeds,
                IgnoreDistance = wrapper.IgnoreDistance,
                FuzzFactor = wrapper.FuzzFactor,
                FilterSettings = new FilterSettings
                {
                    Layer = filterSettingsWrapper.Layer,
                    LayerDesc = filterSettingsWrapper.LayerDescription,
                    ObjectName = filterSettingsWrapper.Name,
                    ObjectDesc = filterSettingsWrapper.ObjectDescription,
                    ObjectStyle = filterSettingsWrapper.Style,
                    Site = filterSettingsWrapper.Site,
                    FilterSelectedObjects = filterSettingsWrapper.FilterSelectedFeatureLines,
                    ManuallySelectedObjects = filterSettingsWrapper.ManuallySelectedFeatureLines,
                }
            };

            return stationOptionSettings;
        }

        /// <summary>
        /// Updates the StationOptionSettings model.
        /// </summary>
        /// <param name="wrapper">The wrapper containing the new values for the model.</param>
        public static void UpdateStationOptionSettingsModel(StationOptionSettingsWrapper wrapper)
        {
            // Unlike the conversion above, this writes into the wrapper's existing model and hands
            // it the wrapper's own Vertices and ParentLineStationObjects instances. Later edits to
            // those collections are therefore seen by the model too.
            wrapper.Model.Intervals = wrapper.Intervals;
            wrapper.Model.IncrementFrom = wrapper.IncrementFrom;
            wrapper.Model.Vertices = wrapper.Vertices;
            wrapper.Model.ParentLineStationObjects = wrapper.ParentLineStationObjects;
            wrapper.Model.AddStationsAtIntersections = wrapper.AddStationsAtIntersections;
            wrapper.Model.AddStationsBetweenLines = wrapper.AddStationsBetweenLines;
            wrapper.Model.IgnoreWhenExceeds = wrapper.IgnoreWhenExceeds;
            wrapper.Model.IgnoreDistance = wrapper.IgnoreDistance;
            wrapper.Model.FuzzFactor = wrapper.FuzzFactor;
            // Filter settings are the only part rebuilt as a new model object.
            wrapper.Model.FilterSettings = FilterSettingsWrapper.ConvertFromFilterSettingsWrapperToModel(wrapper.FilterSettings);
        }

        /// <summary>
        /// Refreshes the ParentLineStationObject information that is saved for the given GradingFamilyWrapper ParentFeatureLines.
        /// </summary>
        /// <param name="model">The GradingFamilyWrapper containing the ParentLineStationObjects to refresh.</param>
        internal static ObservableCollection<ParentLineStationObject> AddNewParentLineObjects(GradingFamilyWrapper model, ObservableCollection<Handle> parentlineHandlesFound) =>
            RefreshParentFeatureLines(model, parentlineHandlesFound);

        internal static ObservableCollection<ParentLineStationObject> RefreshParentFeatureLines(GradingFamilyWrapper model, ObservableCollection<Handle> parentlineHandlesFound)
        {                        
            // Handles are resolved against the drawing that is active when this runs.
            Database currentDatabase = Application.DocumentManager.MdiActiveDocument.Database;
            CivilDocument civilDoc = CivilApplication.ActiveDocument;

            ObservableCollection<ParentLineStationObject> tempParentLineStationObjects = new ObservableCollection<ParentLineStationObject>();
            string delimiterName = civilDoc.Settings.GetSettings<SettingsGrading>().Station.StationDelimiterPosition.Value.ToString();
            string delimiterString = delimiterName.Length >= 10 ? delimiterName.Substring(10) : "";

            // Every refreshed object is stamped with the station format current at refresh time.
            string stationFormat = AutoGrader.GetCurrentStationFormat();

            #region TransactionBlock
            // The result keeps the order of model.ParentFeatureLines, one entry per handle unless
            // the handle is dropped below.
            foreach (var parentLineHandle in model.ParentFeatureLines)
            {
                //Checking if the given handle was found by the last FilterList
                #region Found FeatureLines
                if (parentlineHandlesFound.Contains(parentLineHandle))
                {
                    try
                    {
                        #region Gets existing hard FeatureLines
                        // With createIfNotFound set to false, a handle missing from this database
                        // throws, and the catch below leaves that handle out of the result.
                        ObjectId tempObjectId = currentDatabase.GetObjectId(false, parentLineHandle, 0);

                        // An object that is not a FeatureLine comes back null here. The member
                        // access that follows then throws into the same catch, so that handle is
                        // also left out.
                        using (var tempFeatureLine = tempObjectId.GetObject(OpenMode.ForRead) as FeatureLine)
                        {
                            //Calculates the DisplayName using the name and Style.
                            string tempDisplayName = tempFeatureLine.Name + " (" + tempFeatureLine.StyleName;

                            //Creates a new object using the handle
                            ParentLineStationObject tempParentLineStationObject = new ParentLineStationObject
                            {
                                DisplayName = tempDisplayName,
                                ParentLineHandle = parentLineHandle,
                                ParentLineDisplayName = parentLineHandle.ToString() + tempObjectId.ToString(),
                                StationFormat = stationFormat
                            };

                            //Finally adding the new handle to the temp list.
                            tempParentLineStationObjects.Add(tempParentLineStationObject);
                        }
                        continue;
                        #endregion
                    }
                    catch
                    {
                        //If GetObject fails, then likely the Handle is tied to a deleted object.
                        continue;
                    }
                }
                //If no Handle was found we will refrain from modifying the information.
                //By doing this we can ensure that if a FeatureLine got used to find points, we don't mess up the ParentLineHandle
                else
                {
                    // A handle not found by the last filter keeps its earlier stored object
                    // unchanged. If there was no earlier object with that handle, FirstOrDefault
                    // yields null, and null is what gets added.
                    ParentLineStationObject tempParentLineStationObject =
                        model.StationOptionSettings.ParentLineStationObjects.Where(p => p.ParentLineHandle == parentLineHandle).FirstOrDefault();
                    tempParentLineStationObjects.Add(tempParentLineStationObject);
                    continue;
                }
                #endregion //Found Feature Lines
            }
            #endregion //TransactionBlock

            return tempParentLineStationObjects;
        }


        #endregion

        #region Private Methods

        #region Property_Changed / ValidateProperty

        /// <summary>
        /// Converts user valid string to a station interval distance (double).
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private double ConvertStationIntervalsToDouble(string value)
        {
            // Earlier errors are cleared before each parse so a valid entry removes the old
            // "missing value" message. ErrorsChanged is raised only if the property actually had
            // an entry.
            ClearPropertyErrors("IntervalsCellValue");

            // Runs of whitespace collapse to a single "+", so input that was only whitespace
            // reduces to "+" and fails the parse below along with a blank entry.
            string valueNoWhitespace = Regex.Replace(value, "\\s+", "+");

            //Makes sure kilometers and miles delimiters properly get parsed
            valueNoWhitespace = Regex.Replace(valueNoWhitespace, @"[,kKmM]", "");
            // Text that does not parse, such as either form or letters only, records the error.
            // The "missing value" error is filed under the cell property name, because that is
            // the name the bound cell asks GetErrors for.
            if (!double.TryParse(valueNoWhitespace, out double convertedValue))
            {
                ValidateProperty("IntervalsCellValue", "missing value");
                return Intervals;
            }
            return convertedValue;
        }

        /// <summary>
        /// Converts user valid string to station increment from (label starts here) (double).
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private double ConvertStationIncrementFromToDouble(string value)
        {
            ClearPropertyErrors("IncrementFromCellValue");

            string valueNoWhitespace = Regex.Replace(value, "\\s+", "+");

            //Makes sure kilometers and miles delimiters properly get parsed
            valueNoWhitespace = Regex.Replace(valueNoWhitespace, @"[,kKmM]", "");


            if (!double.TryParse(valueNoWhitespace, out double convertedValue))
            {
                ValidateProperty("IncrementFromCellValue", "missing value");
                return IncrementFrom;
            }
            return convertedValue;
        }

        /// <summary>
        /// Converts a string representative of a double into a stationinterval format string.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string ConvertToStationIntervalFormat(double value)
        {
            // The "+" in this pattern is a literal, with at least six integer digits padded with
            // zeros. For example, 1234.5 becomes "0012+34.50".
            string convertedValue = value.ToString("0000+00.00");

            //Adjusting the value based upon stationdelimiter Settings
            StationDelimiterPositionType stationDelimiterValue = CivilApplication.ActiveDocument.Settings.GetSettings<SettingsGrading>().Station.StationDelimiterPosition.Value;
            // With no delimiter, the padded pattern text is returned as it is.
            if (stationDelimiterValue != StationDelimiterPositionType.None)
            {
                string delimiterString = stationDelimiterValue.ToString().Substring(9);
                if (convertedValue.Length > delimiterString.Length + 2)
                {
                    // Another "+" is inserted so that exactly delimiterString.Length + 2
                    // characters sit to its right. For a length of 3 and "0012+34.50", the split
                    // point is 5 characters from the end.
                    string firstHalf = convertedValue.Substring(0, convertedValue.Length - delimiterString.Length - 2);
                    string secondHalf = convertedValue.Substring(convertedValue.Length - delimiterString.Length - 2);
                    convertedValue = firstHalf + "+" + secondHalf;
                }
                else if (convertedValue.Length == delimiterString.Length + 2)
                {
                    // When the text is exactly as long as the right-hand part, a leading "0" is
                    // added instead of a "+".
                    convertedValue = "0" + convertedValue;
                }
                else
                {
                    // Shorter text is padded with leading spaces up to the right-hand width and
                    // then prefixed with "0".
                    int difference = delimiterString.Length + 2 - convertedValue.Length;
                    for (int i = 0; i < difference; i++)
                    {
                        convertedValue = " " + convertedValue;
                    }
                    convertedValue = "0" + convertedValue;
                }
            }
            return convertedValue;
        }

        /// <summary>
        /// Converts user valid string to a ignore distance (double).
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private double ConvertIgnoreDistanceToDouble(string value)
        {
            ClearPropertyErrors("IgnoreDistanceCellValue");

            string valueNoWhitespace = Regex.Replace(value, "\\s+", "+");

            //Makes sure kilometers and miles delimiters properly get parsed
            valueNoWhitespace = Regex.Replace(valueNoWhitespace, @"[,kKmM]", "");


            if (!double.TryParse(valueNoWhitespace, out double convertedValue))
            {
                ValidateProperty("IgnoreDistanceCellValue", "missing value");
                return IgnoreDistance;
            }
            return convertedValue;
        }

        /// <summary>
        /// Converts user valid string to a fuzz factor (double).
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private double ConvertFuzzFactorToDouble(string value)
        {
            ClearPropertyErrors("FuzzFactorCellValue");

            string valueNoWhitespace = Regex.Replace(value, "\\s+", "+");

            //Makes sure kilometers and miles delimiters properly get parsed
            valueNoWhitespace = Regex.Replace(valueNoWhitespace, @"[,kKmM]", "");


            if (!double.TryParse(valueNoWhitespace, out double convertedValue))
            {
                ValidateProperty("FuzzFactorCellValue", "missing value");
                return FuzzFactor;
            }
            return convertedValue;
        }
        #endregion       

        #endregion
    }
}
