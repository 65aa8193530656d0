/*
 * Holds an editable, observable copy of daylight frequency settings taken from a
 * DaylightFrequencySettings model, and reports validation errors for it through
 * INotifyDataErrorInfo. Values are copied from the model into the wrapper's own fields when it is
 * initialized. Every setter raises a change notification. The setters for LineDistanceValue,
 * CurveDistanceValue and BendAngle go through OnPropertyChanged, which also checks that the value
 * is above zero and records or clears an entry in a per-property error map. Edits reach a model
 * only when one of the two static copy methods is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using TELBEZO.CIM.AutoGrader.Enums;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Wraps the model for binding: the getters and setters work on private fields, so the model
    /// itself keeps its old values until UpdateDaylightSettingsModel or
    /// ConvertFromDaylightFrequencySettingsWrapperToModel copies them back.
    /// </summary>
    public class DaylightFrequencySettingsWrapper : ModelWrapper<DaylightFrequencySettings>, INotifyDataErrorInfo
    {
        /// <summary>
        /// Maps a property name to its current error messages; a name has an entry only while that
        /// property has at least one error, because RemoveError drops the whole entry.
        /// </summary>
        private readonly Dictionary<string, List<string>> _errorMap;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DaylightFrequencySettingsWrapper(DaylightFrequencySettings model) : base(model)
        {
            _errorMap = new Dictionary<string, List<string>>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeSimpleProperties(DaylightFrequencySettings model)
        {
            // These assignments go through the public setters rather than the fields, so change
            // notifications are raised. The three validated doubles are also checked against the
            // model's values here, so a model holding, for example, a LineDistanceValue of 0
            // leaves an error recorded right after initialization.
            InsertAtTriangleCrossing = model.InsertAtTriangleCrossing;
            InsertAlongLine = model.InsertAlongLine;
            LineDistanceValue = model.LineDistanceValue;
            InsertAlongCurve = model.InsertAlongCurve;
            SelectedCurveMethod = model.SelectedCurveMethod;
            CurveMidOrdinateDistanceValue = model.CurveMidOridnateDistanceValue;
            CurveDistanceValue = model.CurveDistanceValue;
            InsertAtBend = model.InsertAtBend;
            BendAngle = model.BendAngle;
            InsertAtSplit = model.InsertAtSplit;
            AddTargetAsBreakline = model.AddTargetAsBreakline;
        }

        /// <summary>
        /// The settings have no collection members, so there is nothing to copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeCollectionProperties(DaylightFrequencySettings model)
        {
        }

        /// <summary>
        /// The settings have no nested objects, so there is nothing to copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeComplexProperties(DaylightFrequencySettings model)
        {
        }

        //Simple Properties
        public bool InsertAtTriangleCrossing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _insertAtTriangleCrossing;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _insertAtTriangleCrossing = value;
                RaisePropertyChanged("InsertAtTriangleCrossing");
            }
        }
        private bool _insertAtTriangleCrossing;

        public bool InsertAlongLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _insertAlongLine;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _insertAlongLine = value;
                RaisePropertyChanged("InsertAlongLine");
            }
        }
        private bool _insertAlongLine;

        public double LineDistanceValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _lineDistanceValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _lineDistanceValue = value;
                // Uses OnPropertyChanged instead of RaisePropertyChanged so that the new value is
                // validated as well as announced.
                OnPropertyChanged("LineDistanceValue");
            }
        }
        private double _lineDistanceValue;

        public bool InsertAlongCurve
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _insertAlongCurve;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _insertAlongCurve = value;
                RaisePropertyChanged("InsertAlongCurve");
            }
        }
        private bool _insertAlongCurve;

        public CurveMethodSelectionEnum SelectedCurveMethod
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _selectedCurveMethod;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _selectedCurveMethod = value;
                RaisePropertyChanged("SelectedCurveMethod");
            }
        }
        private CurveMethodSelectionEnum _selectedCurveMethod;

        public double CurveMidOrdinateDistanceValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _curveMidOrdinateDistanceValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _curveMidOrdinateDistanceValue = value;
                // Raised directly, so unlike the line distance, curve distance and bend angle,
                // this value is never checked by the validation below.
                RaisePropertyChanged("CurveMidOrdinateDistanceValue");
            }
        }
        private double _curveMidOrdinateDistanceValue;

        public double CurveDistanceValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _curveDistanceValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _curveDistanceValue = value;
                OnPropertyChanged("CurveDistanceValue");
            }
        }
        private double _curveDistanceValue;

        public bool InsertAtBend
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _insertAtBend;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _insertAtBend = value;
                RaisePropertyChanged("InsertAtBend");
            }
        }
        private bool _insertAtBend;

        public double BendAngle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _bendAngle;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _bendAngle = value;
                OnPropertyChanged("BendAngle");
            }
        }
        private double _bendAngle;

        public bool InsertAtSplit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _insertAtSplit;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _insertAtSplit = value;
                RaisePropertyChanged("InsertAtSplit");
            }
        }
        private bool _insertAtSplit;

        public bool AddTargetAsBreakline
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _addTargetAsBreakline;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _addTargetAsBreakline = value;
                RaisePropertyChanged("AddTargetAsBreakline");
            }
        }
        private bool _addTargetAsBreakline;

        //Collection Properties
        //None Currently

        //Complex Objects
        //None Currently

        #region ----------CHECKING FOR ERRORS ---------
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        /// <summary>
        /// Adds one message under a property name and creates the list on first use. Registering a
        /// message that is already stored changes nothing and raises no event, so repeated
        /// validation of the same bad value cannot stack duplicates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RegisterError(string propertyName, string error)
        {
            if (!_errorMap.ContainsKey(propertyName))
            {
                _errorMap[propertyName] = new List<string>();
            }
            // Notification is raised only when the list actually changes.
            if (!_errorMap[propertyName].Contains(error))
            {
                _errorMap[propertyName].Add(error);
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Clears every message for the property at once; for a name with no entry it does nothing
        /// and raises no event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RemoveError(string propertyName)
        {
            if (_errorMap.ContainsKey(propertyName))
            {
                _errorMap.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Raises ErrorsChanged for the property and then announces HasErrors, so bindings on
        /// either refresh after each add or removal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnErrorsChanged(string propertyName)
        {
            if (ErrorsChanged != null)
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
            RaisePropertyChanged("HasErrors");
        }

        /// <summary>
        /// Returns the live list stored in the map, not a copy, or null when no property name is
        /// given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable GetErrors(string propertyName)
        {
            var errors = new List<string>();
            if (propertyName != null)
            {
                // TryGetValue sets errors to null when the name is missing, so a property without
                // errors also yields null rather than the empty list created above.
                _errorMap.TryGetValue(propertyName, out errors);
                return errors;
            }

            return null;
        }

        /// <summary>
        /// True when any stored list has a message.
        /// </summary>
        public bool HasErrors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    var firstError = _errorMap.Values.FirstOrDefault(r => r.Count > 0);
                    if (firstError != null)
                        return true;
                    return false;
                }
                catch
                {
                }

                // Reached only when the lookup above throws; the property then reports errors
                // rather than claiming the data is valid.
                return true;
            }
        }

        /// <summary>
        /// Raises the change notification first and then runs the matching check. Names other than
        /// the three validated values are only announced. The returns stop after the one matching
        /// check, since a name can match only one branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnPropertyChanged(string name)
        {
            //Some properties have separate Errors
            RaisePropertyChanged(name);

            if (name == nameof(LineDistanceValue))
            {
                ValidateLineDistanceValue();
                return;
            }

            if (name == nameof(CurveDistanceValue))
            {
                ValidateCurveDistanceValue();
                return;
            }

            if (name == nameof(BendAngle))
            {
                ValidateBendAngleValue();
            }
        }

        /// <summary>
        /// Clears any old message before testing, so a value fixed from 0 to 2.5 loses its error. A
        /// value that stays bad, for example -1 set twice, is removed and registered again, which
        /// raises ErrorsChanged twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateLineDistanceValue()
        {
            RemoveError(nameof(LineDistanceValue));

            // Zero counts as invalid as well as negative values, and the same applies to the curve
            // distance and bend angle checks below.
            if (LineDistanceValue <= 0.0)
            {
                RegisterError(nameof(LineDistanceValue), Resources.DistanceMustBeGreaterThanZero);
            }
        }

        /// <summary>
        /// Same remove-then-test order as the line distance check, applied to CurveDistanceValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateCurveDistanceValue()
        {
            RemoveError(nameof(CurveDistanceValue));

            if (CurveDistanceValue <= 0.0)
            {
                RegisterError(nameof(CurveDistanceValue), Resources.DistanceMustBeGreaterThanZero);
            }
        }

        /// <summary>
        /// Same remove-then-test order, applied to BendAngle; it registers the same resource
        /// message as the two distance checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateBendAngleValue()
        {
            RemoveError(nameof(BendAngle));

            if (BendAngle <= 0.0)
            {
                RegisterError(nameof(BendAngle), Resources.DistanceMustBeGreaterThanZero);
            }
        }

        #endregion //---------- Checking for errors
        /// <summary>
        /// Builds a new model from the wrapper's current values, leaving the wrapped model
        /// untouched. Values are copied whether or not HasErrors is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DaylightFrequencySettings ConvertFromDaylightFrequencySettingsWrapperToModel(
            DaylightFrequencySettingsWrapper wrapper)
        {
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
        /// Writes the wrapper's current values back into the model instance it wraps, in place.
        /// This is how edits reach that model, and like the conversion above it copies invalid
        /// values too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDaylightSettingsModel(DaylightFrequencySettingsWrapper wrapper)
        {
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
    }
}
