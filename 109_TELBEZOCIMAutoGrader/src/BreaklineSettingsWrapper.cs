/*
 * Wraps a BreaklineSettings model in bindable properties that raise change notifications and keep
 * per-property validation errors for INotifyDataErrorInfo. Values are loaded from the model
 * through the public setters. The text and distance setters go through OnPropertyChanged, which
 * raises the notification and then runs the matching validation rule. Each rule clears that
 * property's entry in errorsByPropertyName and adds a message when the current values break it.
 * Every add or clear raises ErrorsChanged and a HasErrors notification, and a static converter
 * copies the edited values back into a new model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TELBEZO.CIM.AutoGrader.Enums;

namespace TELBEZO.CIM.AutoGrader
{
    public class BreaklineSettingsWrapper : ModelWrapper<BreaklineSettings>, INotifyDataErrorInfo
    {
        #region Constructor
        /// <summary>
        /// The error dictionary is created by its field initializer, so it exists before the base
        /// constructor calls back into the initialize methods and the setters that validate.
        /// </summary>
        public BreaklineSettingsWrapper(BreaklineSettings model) : base(model) { }
        #endregion

        #region InitializeProperties
        /// <summary>
        /// Assigns through the setters rather than the fields, so the initial values are validated
        /// as they load. The order affects the cross checks: when SuppDistanceValue is set,
        /// WeedingDistanceValue still holds its current value. The pair is consistent once
        /// WeedingDistanceValue's own setter revalidates both.
        /// </summary>
        protected override void InitializeSimpleProperties(BreaklineSettings model)
        {
            SelectedFamilyDescription = model.SelectedFamilyDescription;
            DescriptionText = model.DescriptionText;
            SelectedBreaklineType = model.SelectedBreaklineType;
            SelectedSurfaceBuildOrder = model.SelectedSurfaceBuildOrder;
            SuppDistanceCheck = model.SuppDistanceCheck;
            SuppDistanceValue = model.SuppDistanceValue;
            SuppMidOrdDistanceValue = model.SuppMidOrdDistanceValue;
            WeedingDistanceCheck = model.WeedingDistanceCheck;
            WeedingAngleCheck = model.WeedingAngleCheck;
            WeedingDistanceValue = model.WeedingDistanceValue;
            WeedingAngleValue = model.WeedingAngleValue;
            WallOnRightSide = model.WallOnRightSide;
            WallElevation = model.WallElevation;
        }

        /// <summary>
        /// No collection or nested properties are wrapped; every setting is a simple value copied
        /// above.
        /// </summary>
        protected override void InitializeCollectionProperties(BreaklineSettings model) { }

        protected override void InitializeComplexProperties(BreaklineSettings model) { }

        #endregion

        #region Properties
        /// <summary>
        /// A description is required only for CustomDescription, so changing the selection reruns
        /// the DescriptionText rule.
        /// </summary>
        public Enums.FamilyDescriptionEnum SelectedFamilyDescription
        {
            get { return selectedFamilyDescription; }
            set
            {
                selectedFamilyDescription = value;
                RaisePropertyChanged("SelectedFamilyDescription");
                OnPropertyChanged("DescriptionText");
            }
        }
        /// <summary>
        /// Uses OnPropertyChanged instead of RaisePropertyChanged so every assignment reruns
        /// FamilyDescriptionValidation.
        /// </summary>
        public string DescriptionText
        {
            get { return descriptionText; }
            set { descriptionText = value; OnPropertyChanged("DescriptionText"); }
        }
        public Enums.BreaklineTypeSelectionEnum SelectedBreaklineType
        {
            get { return selectedBreaklineType; }
            set { selectedBreaklineType = value; RaisePropertyChanged("SelectedBreaklineType"); }
        }
        public SurfaceBuildOrderSelectionEnum SelectedSurfaceBuildOrder
        {
            get { return selectedSurfaceBuildOrder; }
            set { selectedSurfaceBuildOrder = value; RaisePropertyChanged("SelectedSurfaceBuildOrder"); }
        }
        public bool CreateSurfaceBoundary
        {
            get { return createSurfaceBoundary; }
            set { createSurfaceBoundary = value; RaisePropertyChanged("CreateSurfaceBoundary"); }
        }
        /// <summary>
        /// This flag decides which rule applies to both distances, so both are revalidated. For
        /// example, turning it on while weeding is also on switches the supplementary rule from the
        /// 0.1 minimum to the at-least-weeding comparison.
        /// </summary>
        public bool SuppDistanceCheck
        {
            get { return suppDistanceCheck; }
            set { suppDistanceCheck = value; RaisePropertyChanged("SuppDistanceCheck"); OnPropertyChanged("SuppDistanceValue"); OnPropertyChanged("WeedingDistanceValue"); }
        }
        /// <summary>
        /// The supplementary and weeding distances are checked against each other, so a change to
        /// either revalidates both; otherwise an error left on the other value would go stale.
        /// </summary>
        public double SuppDistanceValue
        {
            get { return suppDistanceValue; }
            set { suppDistanceValue = value; OnPropertyChanged("SuppDistanceValue"); OnPropertyChanged("WeedingDistanceValue"); }
        }
        public double SuppMidOrdDistanceValue
        {
            get { return suppMidOrdDistanceValue; }
            set { suppMidOrdDistanceValue = value; OnPropertyChanged("SuppMidOrdDistanceValue"); }
        }
        public bool WeedingDistanceCheck
        {
            get { return weedingDistanceCheck; }
            // Like SuppDistanceCheck, this flag selects the rules for both distances, so both are
            // revalidated.
            set { weedingDistanceCheck = value; RaisePropertyChanged("WeedingDistanceCheck"); OnPropertyChanged("SuppDistanceValue"); OnPropertyChanged("WeedingDistanceValue"); }
        }
        public bool WeedingAngleCheck
        {
            get { return weedingAngleCheck; }
            set { weedingAngleCheck = value; RaisePropertyChanged("WeedingAngleCheck"); }
        }
        public double WeedingDistanceValue
        {
            get { return weedingDistanceValue; }
            set { weedingDistanceValue = value; OnPropertyChanged("WeedingDistanceValue"); OnPropertyChanged("SuppDistanceValue"); }
        }
        public double WeedingAngleValue
        {
            get { return weedingAngleValue; }
            set { weedingAngleValue = value; OnPropertyChanged("WeedingAngleValue"); }
        }
        public bool WallOnRightSide
        {
            get { return wallOnRightSide; }
            set { wallOnRightSide = value; RaisePropertyChanged("WallOnRightSide"); }
        }
        public double WallElevation
        {
            get { return wallElevation; }
            set { wallElevation = value; RaisePropertyChanged("WallElevation"); }
        }
        public double NumberOfCheckPoints
        {
            get { return numberOfCheckPoints; }
            set { numberOfCheckPoints = value; RaisePropertyChanged("NumberOfCheckPoints"); }
        }
        public double NumberToIncrease
        {
            get { return numberToIncrease; }
            set { numberToIncrease = value; RaisePropertyChanged("NumberToIncrease"); }
        }
        #endregion

        #region INotifyDataErrorInfo
        /* INotifyDataErrorInfo inherits the event ErrorsChanged. So need to implement it*/
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            add { this.errorsChanged += value; }
            remove { this.errorsChanged -= value; }
        }
        /// <summary>
        /// Creates the list on a property's first error and skips a message already present. It
        /// notifies only when a message was actually added.
        /// </summary>
        private void pAddError(string propertyName, string error)
        {
            if (!this.errorsByPropertyName.ContainsKey(propertyName))
            {
                this.errorsByPropertyName[propertyName] = new List<string>();
            }
            if (!errorsByPropertyName[propertyName].Contains(error))
            {
                errorsByPropertyName[propertyName].Add(error);
                pNotifyError(propertyName);
            }
        }
        /// <summary>
        /// Removes the whole entry rather than emptying the list, and notifies only when an entry
        /// existed, so clearing a property with no errors raises nothing.
        /// </summary>
        private void pClearError(string propertyName)
        {
            if (errorsByPropertyName.ContainsKey(propertyName))
            {
                errorsByPropertyName.Remove(propertyName);
                pNotifyError(propertyName);
            }
        }
        /// <summary>
        /// Raises ErrorsChanged for the property when there are subscribers, then a HasErrors
        /// change notification so bindings to it refresh.
        /// </summary>
        private void pNotifyError(string name)
        {
            if (this.errorsChanged != null)
            {
                errorsChanged(this, new DataErrorsChangedEventArgs(name));
            }
            RaisePropertyChanged("HasErrors");
        }
        /// <summary>
        /// A null property name returns null. For any other name, the result is TryGetValue's out
        /// value, which replaces the list created above.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            List<string> errorsForName = new List<string>();
            if (propertyName != null)
            {
                errorsByPropertyName.TryGetValue(propertyName, out errorsForName);
                return errorsForName;
            }
            return null;
        }

        public bool HasErrors
        {
            get
            {
                try
                {
                    // True when any property's list holds a message. Because pClearError removes
                    // entries outright, an entry that is present normally has at least one
                    // message.
                    if (errorsByPropertyName.Values.FirstOrDefault(error => error.Count > 0) != null)
                        return true;
                    else
                        return false;
                }
                catch { }
                // Reached only if reading the dictionary throws, in which case errors are reported
                // as present.
                return true;
            }
        }
        /// <summary>
        /// Names other than these four only raise the notification. The validators read the
        /// properties, so they see the value that was just assigned.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            RaisePropertyChanged(name);
            if (name == "DescriptionText")
                FamilyDescriptionValidation();
            else if (name == "SuppDistanceValue")
                SuppDistanceValidation();
            else if (name == "SuppMidOrdDistanceValue")
                SuppMidOrdDistanceValidation();
            else if (name == "WeedingDistanceValue")
                WeedingDistanceValidation();
        }
        /// <summary>
        /// Fails only for null or empty text, and only while CustomDescription is selected; any
        /// other family choice leaves no error.
        /// </summary>
        private void FamilyDescriptionValidation()
        {
            pClearError("DescriptionText");
            if (SelectedFamilyDescription == FamilyDescriptionEnum.CustomDescription && string.IsNullOrEmpty(DescriptionText))
                pAddError("DescriptionText", "Family description must not contain only spaces and cannot be empty.");
        }
        /// <summary>
        /// With both checks on, supplementary must be at least weeding: 2.0 against 3.0 fails and
        /// 3.0 against 3.0 passes. With only the supplementary check on, the minimum is 0.1, so
        /// 0.05 fails. With the check off, no error is kept.
        /// </summary>
        private void SuppDistanceValidation()
        {
            pClearError("SuppDistanceValue");
            if (this.SuppDistanceCheck && this.WeedingDistanceCheck)
            {
                if (this.SuppDistanceValue < this.WeedingDistanceValue)
                    pAddError("SuppDistanceValue", "Supplementary distance cannot be lower than weeding distance.");
            }
            else if (this.SuppDistanceCheck && this.SuppDistanceValue < 0.1)
                pAddError("SuppDistanceValue", "Supplementary distance cannot be lower than 0.1ft");
        }
        /// <summary>
        /// Applies whatever the check flags are; 0 fails, as does any negative value.
        /// </summary>
        private void SuppMidOrdDistanceValidation()
        {
            pClearError("SuppMidOrdDistanceValue");
            if (this.SuppMidOrdDistanceValue <= 0)
                pAddError("SuppMidOrdDistanceValue", "Supplementary mid ordinate cannot be lower than or equal to 0.");
        }
        /// <summary>
        /// Mirrors the supplementary rule. With both checks on, weeding above supplementary fails
        /// (4.0 against 3.0), so one bad pair flags both properties. With only weeding on,
        /// negatives fail and 0 passes.
        /// </summary>
        private void WeedingDistanceValidation()
        {
            pClearError("WeedingDistanceValue");
            if (this.SuppDistanceCheck && this.WeedingDistanceCheck)
            {
                if (this.WeedingDistanceValue > this.SuppDistanceValue)
                    pAddError("WeedingDistanceValue", "Weeding distance can not be higher than supplementary distance.");
            }
            else if (this.WeedingDistanceCheck && this.WeedingDistanceValue < 0)
                pAddError("WeedingDistanceValue", "Weeding distance can not be lower than 0.");
        }
        /// <summary>
        /// Always null; no object-level message is produced.
        /// </summary>
        public string Error
        {
            get { return null; }
        }
        /// <summary>
        /// Returns a single message or an empty string, computed on each read and separate from
        /// errorsByPropertyName.
        /// </summary>
        public string this[string columnName]
        {
            get { return GetValidationError(columnName); }
        }
        /// <summary>
        /// Ignores both check flags and tests the 0.1 minimum first, so 0.05 gets the minimum
        /// message even when it is also below weeding. Names other than the two listed return an
        /// empty string.
        /// </summary>
        private string GetValidationError(string propertyName)
        {
            string error = string.Empty;
            switch (propertyName)
            {
                case "SuppDistanceValue":
                    if (this.SuppDistanceValue < 0.1)
                        error = "Supplementary distance cannot be lower than 0.1ft";
                    else if (this.SuppDistanceValue < this.WeedingDistanceValue)
                        error = "Supplementary distance cannot be lower than weeding distance.";
                    break;
                case "SuppMidOrdDistanceValue":
                    if (this.SuppMidOrdDistanceValue <= 0)
                        return "Supplementary mid ordinate cannot be lower than or equal to 0.";
                    break;
                default:
                    break;
            }
            return error;
        }
        #endregion

        #region Convertor
        /// <summary>
        /// Builds a new model from the wrapper's current values without consulting HasErrors, so
        /// values that failed validation are copied as they are.
        /// </summary>
        public static BreaklineSettings ConvertFromBreaklineSettingsWrapperToModel(BreaklineSettingsWrapper wrapper)
        {
            return new BreaklineSettings
            {
                SelectedFamilyDescription = wrapper.SelectedFamilyDescription,
                DescriptionText = wrapper.DescriptionText,
                SelectedBreaklineType = wrapper.SelectedBreaklineType,
                SuppDistanceCheck = wrapper.SuppDistanceCheck,
                SuppDistanceValue = wrapper.SuppDistanceValue,
                SuppMidOrdDistanceValue = wrapper.SuppMidOrdDistanceValue,
                WeedingDistanceCheck = wrapper.WeedingDistanceCheck,
                WeedingAngleCheck = wrapper.WeedingAngleCheck,
                WeedingDistanceValue = wrapper.WeedingDistanceValue,
                WeedingAngleValue = wrapper.WeedingAngleValue,
                WallOnRightSide = wrapper.WallOnRightSide,
                WallElevation = wrapper.WallElevation
            };
        }
        #endregion

        #region Private members
        private Enums.FamilyDescriptionEnum selectedFamilyDescription;
        private string descriptionText;
        private Enums.BreaklineTypeSelectionEnum selectedBreaklineType;
        private SurfaceBuildOrderSelectionEnum selectedSurfaceBuildOrder;
        private bool createSurfaceBoundary;
        private bool suppDistanceCheck;
        private double suppDistanceValue;
        private double suppMidOrdDistanceValue;
        private bool weedingDistanceCheck;
        private bool weedingAngleCheck;
        private double weedingDistanceValue;
        private double weedingAngleValue;
        private bool wallOnRightSide;
        private double wallElevation;
        private double numberOfCheckPoints;
        private double numberToIncrease;
        /// <summary>
        /// Maps each property name to its messages; an entry exists only while it holds errors,
        /// because pClearError removes it.
        /// </summary>
        private readonly Dictionary<string, List<string>> errorsByPropertyName = new Dictionary<string, List<string>>();
        /// <summary>
        /// Backing delegate for the explicit ErrorsChanged accessors; it is null until something
        /// subscribes, which pNotifyError checks.
        /// </summary>
        private EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> errorsChanged;
        #endregion
    }
}
