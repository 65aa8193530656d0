using TELBEZO.CIM.AutoGrader.Enums;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Wrapper class for GradeExistingSettings model - provides view-centric interface for
    /// user input for grade existing settings. Acts as bridge between UI and
    /// GradeExistingSettings model. Raises property change notification for WPF data binding.
    /// </summary>
    public class GradeExistingSettingsWrapper : ModelWrapper<GradeExistingSettings>
    {

        #region Backing fields

        /// <summary>
        /// None of these settings are validated. Every setter only raises change notification.
        /// </summary>
        private MeasureSelectionEnum _selectedMeasureOption;
        private TELBEZO.CIM.AutoGrader.Enums.ChildStartElevationEnum _selectedChildStartElevation;
        /// <summary>
        /// IntersectionFuzzFactor accepts any double, including zero and negative values. No range
        /// check is applied in this wrapper.
        /// </summary>
        private double _intersectionFuzzFactor;
        private bool _editPIPoints;

        #endregion

        /// <summary>
        /// Initializes a new instance of the GradeExistingSettingsWrapper class.
        /// Sets up model binding and performs initial simple property synchronization from domain model.
        /// </summary>
        /// <param name="model">The GradeExistingSettings model instance to wrap</param>
        public GradeExistingSettingsWrapper(GradeExistingSettings model) : base(model)
        {
        }

        /// <summary>
        /// Synchronizes basic grade existing settings properties from model to wrapper.
        /// </summary>
        protected override void InitializeSimpleProperties(GradeExistingSettings model)
        {
            // All four values are copied from the model in a single pass, and each assignment
            // raises its change notification.
            SelectedMeasureOption = model.SelectedMeasureOption;
            SelectedChildStartElevation = model.SelectedChildStartElevation;
            IntersectionFuzzFactor = model.IntersectionFuzzFactor;
            EditPIPoints = model.EditPIPoints;
        }

        /// <summary>
        /// Initializes collection properties for grade existing settings.
        /// Currently no collections needed for grade existing settings.
        /// </summary>
        protected override void InitializeCollectionProperties(GradeExistingSettings model)
        {
            // No collections to initialize for grade existing settings
        }

        /// <summary>
        /// Initializes complex properties for grade existing settings.
        /// Currently no complex properties needed for grade existing settings.
        /// </summary>
        protected override void InitializeComplexProperties(GradeExistingSettings model)
        {
            // No complex properties to initialize for grade existing settings
        }

        #region Properties

        /// <summary>
        /// Gets or sets the SelectedMeasureOption with standard property change notification
        /// </summary>
        public MeasureSelectionEnum SelectedMeasureOption
        {
            get => _selectedMeasureOption;
            set
            {
                _selectedMeasureOption = value;
                RaisePropertyChanged(nameof(SelectedMeasureOption));
            }
        }

        /// <summary>
        /// Gets or sets the SelectedChildStartElevation with standard property change notification
        /// </summary>
        public TELBEZO.CIM.AutoGrader.Enums.ChildStartElevationEnum SelectedChildStartElevation
        {
            get => _selectedChildStartElevation;
            set
            {
                _selectedChildStartElevation = value;
                RaisePropertyChanged(nameof(SelectedChildStartElevation));
            }
        }

        /// <summary>
        /// Gets or sets the IntersectionFuzzFactor with standard property change notification
        /// </summary>
        public double IntersectionFuzzFactor
        {
            get => _intersectionFuzzFactor;
            set
            {
                _intersectionFuzzFactor = value;
                RaisePropertyChanged(nameof(IntersectionFuzzFactor));
            }
        }

        /// <summary>
        /// Gets or sets the EditPIPoints with standard property change notification
        /// </summary>
        public bool EditPIPoints
        {
            get => _editPIPoints;
            set
            {
                _editPIPoints = value;
                RaisePropertyChanged(nameof(EditPIPoints));
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Convert the wrapper to an instance of the model
        /// </summary>
        /// <param name="wrapper">The wrapper instance that holds the UI input fields</param>
        /// <returns>An instance of GradeExistingSettings</returns>
        public static GradeExistingSettings ConvertFromGradeExistingSettingsWrapperToModel(GradeExistingSettingsWrapper wrapper)
        {
            // Creates a new model from the current wrapper values. The wrapped model is left
            // untouched.
            return new GradeExistingSettings
            {
                SelectedMeasureOption = wrapper.SelectedMeasureOption,
                SelectedChildStartElevation = wrapper.SelectedChildStartElevation,
                IntersectionFuzzFactor = wrapper.IntersectionFuzzFactor,
                EditPIPoints = wrapper.EditPIPoints
            };
        }

        /// <summary>
        /// Updates the model with settings from the wrapper
        /// </summary>
        /// <param name="wrapper">Grade existing settings wrapper with updated settings</param>
        public static void UpdateGradeExistingSettingsModel(GradeExistingSettingsWrapper wrapper)
        {
            // Overwrites the wrapped model in place, so every holder of that model instance sees
            // the new values.
            wrapper.Model.SelectedMeasureOption = wrapper.SelectedMeasureOption;
            wrapper.Model.SelectedChildStartElevation = wrapper.SelectedChildStartElevation;
            wrapper.Model.IntersectionFuzzFactor = wrapper.IntersectionFuzzFactor;
            wrapper.Model.EditPIPoints = wrapper.EditPIPoints;
        }

        #endregion
    }
}
