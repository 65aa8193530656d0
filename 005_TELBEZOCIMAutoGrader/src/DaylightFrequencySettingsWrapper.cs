using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TELBEZO.CIM.AutoGrader.Enums;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Domain wrapper specifically for daylight frequency settings model class.
    /// Maps properties from DaylightFrequencySettings to user interface elements
    /// and provides validation logic specific to daylight frequency calculations.
    /// Implements INotifyDataErrorInfo for comprehensive validation feedback.
    /// </summary>
    public class DaylightFrequencySettingsWrapper : ModelWrapper<DaylightFrequencySettings>, INotifyDataErrorInfo
    {

        #region Backing fields

        /// <summary>
        /// LineDistanceValue, CurveDistanceValue and BendAngle are the only fields whose setters
        /// run validation. All other fields only raise change notification.
        /// </summary>
        private bool _insertAtTriangleCrossing;
        private bool _insertAlongLine;
        private double _lineDistanceValue;
        private bool _insertAlongCurve;
        private CurveMethodSelectionEnum _selectedCurveMethod;
        private double _curveMidOrdinateDistanceValue;
        private double _curveDistanceValue;
        private bool _insertAtBend;
        private double _bendAngle;
        private bool _insertAtSplit;
        private bool _addTargetAsBreakline;

        #endregion

        /// <summary>
        /// Dictionary for storing validation errors keyed by property name
        /// Maintains list of error messages for each property requiring user attention
        /// </summary>
        private readonly Dictionary<string, List<string>> propErrors = new Dictionary<string, List<string>>();

        /// <summary>
        /// Initializes a new instance of the DaylightFrequencySettingsWrapper class.
        /// Sets up model binding and performs initial simple property synchronization from domain model.
        /// </summary>
        /// <param name="model">The DaylightFrequencySettings model instance to wrap</param>
        public DaylightFrequencySettingsWrapper(DaylightFrequencySettings model) : base(model)
        {
        }

        /// <summary>
        /// Synchronizes basic daylight frequency properties from model to wrapper.
        /// </summary>
        protected override void InitializeSimpleProperties(DaylightFrequencySettings model)
        {
            // Assigning through the public setters, not the backing fields, means the three
            // validated values are checked as soon as the wrapper is built. A stored value of 0 or
            // less therefore shows an error on first display, before the user edits anything.
            InsertAtTriangleCrossing = model.InsertAtTriangleCrossing;
            InsertAlongLine = model.InsertAlongLine;
            LineDistanceValue = model.LineDistanceValue;
            InsertAlongCurve = model.InsertAlongCurve;
            SelectedCurveMethod = model.SelectedCurveMethod;
            // The model member is spelled CurveMidOridnateDistanceValue. This wrapper maps it to
            // CurveMidOrdinateDistanceValue here, in the conversion method and in the update
            // method, so a rename must touch all three places.
            CurveMidOrdinateDistanceValue = model.CurveMidOridnateDistanceValue;
            CurveDistanceValue = model.CurveDistanceValue;
            InsertAtBend = model.InsertAtBend;
            BendAngle = model.BendAngle;
            InsertAtSplit = model.InsertAtSplit;
            AddTargetAsBreakline = model.AddTargetAsBreakline;
        }

        /// <summary>
        /// Initializes collection properties for daylight frequency settings.
        /// Currently no collections needed for daylight frequency settings.
        /// </summary>
        protected override void InitializeCollectionProperties(DaylightFrequencySettings model)
        {
            // No collections to initialize for daylight frequency settings
        }

        /// <summary>
        /// Initializes complex properties for daylight frequency settings.
        /// Currently no complex properties needed for daylight frequency settings.
        /// </summary>
        protected override void InitializeComplexProperties(DaylightFrequencySettings model)
        {
            // No complex properties to initialize for daylight frequency settings
        }

        #region Properties

        /// <summary>
        /// Gets or sets whether to insert daylight at triangle crossing points
        /// </summary>
        public bool InsertAtTriangleCrossing
        {
            get => _insertAtTriangleCrossing;
            set
            {
                _insertAtTriangleCrossing = value;
                RaisePropertyChanged(nameof(InsertAtTriangleCrossing));
            }
        }

        /// <summary>
        /// Gets or sets whether to insert daylight along line at specified distance
        /// </summary>
        public bool InsertAlongLine
        {
            get => _insertAlongLine;
            set
            {
                _insertAlongLine = value;
                RaisePropertyChanged(nameof(InsertAlongLine));
            }
        }

        /// <summary>
        /// Gets or sets the distance value for line insertion
        /// </summary>
        public double LineDistanceValue
        {
            // No range check is applied to CurveMidOrdinateDistanceValue, because its setter calls
            // RaisePropertyChanged rather than the validating OnPropertyChanged.
            get => _lineDistanceValue;
            set
            {
                _lineDistanceValue = value;
                // Calls this class's OnPropertyChanged, which hides the base member. It raises
                // change notification and then runs ValidateLineDistanceValue. Switching this to
                // RaisePropertyChanged would silently drop the validation.
                OnPropertyChanged(nameof(LineDistanceValue));
            }
        }

        /// <summary>
        /// Gets or sets whether to insert daylight along curve at specified distance
        /// </summary>
        public bool InsertAlongCurve
        {
            get => _insertAlongCurve;
            set
            {
                _insertAlongCurve = value;
                RaisePropertyChanged(nameof(InsertAlongCurve));
            }
        }

        /// <summary>
        /// Gets or sets the selected method for curve measurement
        /// </summary>
        public CurveMethodSelectionEnum SelectedCurveMethod
        {
            get => _selectedCurveMethod;
            set
            {
                _selectedCurveMethod = value;
                RaisePropertyChanged(nameof(SelectedCurveMethod));
            }
        }

        /// <summary>
        /// Gets or sets the midpoint ordinate distance value for curve insertion
        /// </summary>
        public double CurveMidOrdinateDistanceValue
        {
            get => _curveMidOrdinateDistanceValue;
            set
            {
                _curveMidOrdinateDistanceValue = value;
                RaisePropertyChanged(nameof(CurveMidOrdinateDistanceValue));
            }
        }

        /// <summary>
        /// Gets or sets the curve distance value for daylight insertion
        /// </summary>
        public double CurveDistanceValue
        {
            get => _curveDistanceValue;
            set
            {
                _curveDistanceValue = value;
                // Routed through OnPropertyChanged so every assignment, including the one made at
                // construction, re-checks that the value is above 0.
                OnPropertyChanged(nameof(CurveDistanceValue));
            }
        }

        /// <summary>
        /// Gets or sets whether to insert daylight at bend points
        /// </summary>
        public bool InsertAtBend
        {
            get => _insertAtBend;
            set
            {
                _insertAtBend = value;
                RaisePropertyChanged(nameof(InsertAtBend));
            }
        }

        /// <summary>
        /// Gets or sets the bend angle value for bend detection
        /// </summary>
        public double BendAngle
        {
            get => _bendAngle;
            set
            {
                _bendAngle = value;
                // Routed through OnPropertyChanged so every assignment re-checks that the angle is
                // above 0. The value is passed through without any unit conversion.
                OnPropertyChanged(nameof(BendAngle));
            }
        }

        /// <summary>
        /// Gets or sets whether to insert daylight at split positions
        /// </summary>
        public bool InsertAtSplit
        {
            get => _insertAtSplit;
            set
            {
                _insertAtSplit = value;
                RaisePropertyChanged(nameof(InsertAtSplit));
            }
        }

        /// <summary>
        /// Gets or sets whether to add target as breakline
        /// </summary>
        public bool AddTargetAsBreakline
        {
            get => _addTargetAsBreakline;
            set
            {
                _addTargetAsBreakline = value;
                RaisePropertyChanged(nameof(AddTargetAsBreakline));
            }
        }

        #endregion

        #region Validation methods

        /// <summary>
        /// Clear any validation errors associated with the supplied property name.
        /// </summary>
        /// <param name="propertyName">The property name whose errors you want to clear.</param>
        internal void ClearErrors(string propertyName)
        {
            //is this property currently in our error list
            if (propErrors.ContainsKey(propertyName))
            {
                //remove error and notify
                propErrors.Remove(propertyName);
                // ErrorsChanged and the HasErrors notification are raised only when an entry was
                // actually removed. Clearing a property with no errors raises nothing.
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Handler for when error messages change for a specific property
        /// </summary>
        private void OnErrorsChanged(string propertyName)
        {
            // Notify that errors have changed
            if (ErrorsChanged != null)
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));

            //finally notify any dependent properties
            RaisePropertyChanged("HasErrors");
        }

        /// <summary>
        /// Add a model validation error to the wrapper for display
        /// </summary>
        /// <param name="propertyName">The property name that failed validation</param>
        /// <param name="error">The validation error message</param>
        internal void AddError(string propertyName, string error)
        {
            //if we have this property in our error dictionary no biggie
            //if not, then add it.
            if (!propErrors.ContainsKey(propertyName))
                propErrors[propertyName] = new List<string>();

            //only add error messages we don't already have
            if (!propErrors[propertyName].Contains(error))
            {
                // A message that is already listed is not added again and raises no event. Calling
                // a validator repeatedly therefore cannot stack duplicate text.
                propErrors[propertyName].Add(error);
                //notify we have an updated error toggle on the property
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Data Error Changed event handler
        /// </summary>
        public event System.EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Loop through our error messages and return the error messages for the
        /// property if they exist.
        /// </summary>
        /// <param name="propertyName">The property being evaluated for errors</param>
        /// <returns>IEnumerable of string errors or null</returns>
        public IEnumerable GetErrors(string propertyName)
        {
            var col = new List<string>();

            if (propertyName != null)
            {
                // TryGetValue writes null into col when the key is absent, so a property with no
                // recorded errors returns null rather than the empty list created above.
                propErrors.TryGetValue(propertyName, out col);
                return col;
            }
            // A null property name returns null. Entity-level errors are never reported, because
            // every key in propErrors is a property name.
            return null;
        }

        /// <summary>
        /// Demand based property for any error messages that exist on the object
        /// </summary>
        public bool HasErrors
        {
            get
            {
                try
                {
                    // The result is true only if at least one list is non-empty. An empty list
                    // left under a key does not count as an error.
                    if (propErrors.Values.FirstOrDefault<List<string>>((List<string> r) => r.Count > 0) != null)
                        return true;
                    else
                        return false;
                }
                catch { }

                // Reached only if enumerating the dictionary throws. In that case the object
                // reports that it has errors.
                return true;
            }
        }


        /// <summary>
        /// Domain-specific property change handling with validation logic.
        /// Implements business rules and validation requirements for daylight frequency settings.
        /// </summary>
        public new void OnPropertyChanged(string name)
        {
            // Change notification is raised before validation, so bindings read the new value
            // first and then receive ErrorsChanged for the same property.
            RaisePropertyChanged(name);
            
            // Only these three names trigger validation. A new validated property needs both a
            // case here and a setter that calls this method.
            switch (name)
            {
                case "LineDistanceValue":
                    ValidateLineDistanceValue();
                    break;
                case "CurveDistanceValue":
                    ValidateCurveDistanceValue();
                    break;
                case "BendAngle":
                    ValidateBendAngleValue();
                    break;
            }
        }

        /// <summary>
        /// Validates the LineDistanceValue property and manages related validation state.
        /// Ensures distance is greater than 0.
        /// </summary>
        private void ValidateLineDistanceValue()
        {
            // Clearing first replaces the old message instead of adding to it. When the value is
            // valid again, the error disappears.
            ClearErrors("LineDistanceValue");

            // Zero and negative values are rejected. Any positive value passes, however small.
            if (LineDistanceValue <= 0)
            {
                AddError("LineDistanceValue", "Line Distance can not be less than or equal to 0");
            }
        }

        /// <summary>
        /// Validates the CurveDistanceValue property and manages related validation state.
        /// Ensures curve distance is greater than 0.
        /// </summary>
        private void ValidateCurveDistanceValue()
        {
            // Clearing first means a corrected value removes the previous message.
            ClearErrors("CurveDistanceValue");

            if (CurveDistanceValue <= 0)
            {
                AddError("CurveDistanceValue", "Curve Distance can not be less than or equal to 0");
            }
        }

        /// <summary>
        /// Validates the BendAngle property and manages related validation state.
        /// Ensures bend angle is greater than 0.
        /// </summary>
        private void ValidateBendAngleValue()
        {
            // Clearing first means a corrected value removes the previous message.
            ClearErrors("BendAngle");

            // Zero and negative angles are rejected. No upper bound is checked here.
            if (BendAngle <= 0)
            {
                AddError("BendAngle", "Bend Angle can not be less than or equal to 0");
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Convert the wrapper to an instance of DaylightFrequencySettings model
        /// </summary>
        /// <param name="wrapper">The wrapper instance to convert</param>
        /// <returns>An instance of DaylightFrequencySettings model</returns>
        public static DaylightFrequencySettings ConvertFromDaylightFrequencySettingsWrapperToModel(DaylightFrequencySettingsWrapper wrapper)
        {
            // Builds a separate model from the current wrapper values. It does not consult
            // HasErrors, so a value that failed validation is copied unchanged.
            return new DaylightFrequencySettings
            {
                InsertAtTriangleCrossing = wrapper.InsertAtTriangleCrossing,
                InsertAlongLine = wrapper.InsertAlongLine,
                LineDistanceValue = wrapper.LineDistanceValue,
                InsertAlongCurve = wrapper.InsertAlongCurve,
                SelectedCurveMethod = wrapper.SelectedCurveMethod,
                CurveMidOridnateDistanceValue = wrapper.CurveMidOrdinateDistanceValue,
                CurveDistanceValue = wrapper.CurveDistanceValue,
                InsertAtBend = wrapper.InsertAtBend,
                BendAngle = wrapper.BendAngle,
                InsertAtSplit = wrapper.InsertAtSplit,
                AddTargetAsBreakline = wrapper.AddTargetAsBreakline
            };
        }

        /// <summary>
        /// Updates the model with settings from the wrapper
        /// </summary>
        /// <param name="wrapper">Daylight frequency settings wrapper with updated settings</param>
        public static void UpdateDaylightSettingsModel(DaylightFrequencySettingsWrapper wrapper)
        {
            // Writes into the wrapped model in place, so any other holder of the same model
            // instance sees the changes. Validation state is not checked first.
            wrapper.Model.InsertAtTriangleCrossing = wrapper.InsertAtTriangleCrossing;
            wrapper.Model.InsertAlongLine = wrapper.InsertAlongLine;
            wrapper.Model.LineDistanceValue = wrapper.LineDistanceValue;
            wrapper.Model.InsertAlongCurve = wrapper.InsertAlongCurve;
            wrapper.Model.SelectedCurveMethod = wrapper.SelectedCurveMethod;
            wrapper.Model.CurveMidOridnateDistanceValue = wrapper.CurveMidOrdinateDistanceValue;
            wrapper.Model.CurveDistanceValue = wrapper.CurveDistanceValue;
            wrapper.Model.InsertAtBend = wrapper.InsertAtBend;
            wrapper.Model.BendAngle = wrapper.BendAngle;
            wrapper.Model.InsertAtSplit = wrapper.InsertAtSplit;
            wrapper.Model.AddTargetAsBreakline = wrapper.AddTargetAsBreakline;
        }

        #endregion
    }
}
