/*
 * Gives a view model bindable access to three settings of a GradeExistingSettings model:
 * SelectedMeasureOption, IntersectionFuzzFactor and EditPIPoints. InitializeSimpleProperties
 * copies them through the setters, raising a change notification for each.
 * UpdateGradeExistingSettingsModel writes them back into the wrapped Model, and
 * ConvertFromGradeExistingSettingsWrapperToModel builds a new, separate model from them.
 */
using Autodesk.AutoCAD.DatabaseServices;

using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.AutoGrader;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// This class wraps the GradeExistingSettings model.
    /// The wrapper may hold a combination of view model properties, model properties, or properties to
    /// support the view model.
    /// </summary>
    public class GradeExistingSettingsWrapper : ModelWrapper<GradeExistingSettings>
    {
        #region Constructors

        /// <summary>
        /// Constructs the wrapper using the passed in GradeExistingSettings model.
        /// </summary>
        /// <param name="model">The underlying model.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GradeExistingSettingsWrapper(GradeExistingSettings model) : base(model)
        {
        }

        #endregion Constructors

        #region Initialization Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeSimpleProperties(GradeExistingSettings model)
        {
            // All three values are value types (an enum, a double and a bool), so the wrapper
            // holds its own copies. Edits made here do not reach the model until
            // UpdateGradeExistingSettingsModel runs.
            SelectedMeasureOption = model.SelectedMeasureOption;
            IntersectionFuzzFactor = model.IntersectionFuzzFactor;
            EditPIPoints = model.EditPIPoints;
        }

        /// <summary>
        /// Nothing is loaded here or in InitializeComplexProperties; only the three simple values
        /// are wrapped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeCollectionProperties(GradeExistingSettings model)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeComplexProperties(GradeExistingSettings model)
        {
        }

        #endregion Initialization Methods

        #region Public Properties
        public MeasureSelectionEnum SelectedMeasureOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return selectedMeasureOption; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                selectedMeasureOption = value;
                // Raises the notification on every assignment, even when the value is unchanged.
                RaisePropertyChanged(nameof(SelectedMeasureOption));
            }
        }

        /// <summary>
        /// Stored and passed on as given with no range check, so zero, negative or NaN values reach
        /// the model unchanged.
        /// </summary>
        public double IntersectionFuzzFactor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return intersectionFuzzFactor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                intersectionFuzzFactor = value;
                RaisePropertyChanged(nameof(IntersectionFuzzFactor));
            }
        }

        public bool EditPIPoints
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return editPIPoints; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                editPIPoints = value;
                RaisePropertyChanged(nameof(EditPIPoints));
            }
        }

        #endregion Public Properties

        #region Private Fields

        private MeasureSelectionEnum selectedMeasureOption;
        private double intersectionFuzzFactor;
        private bool editPIPoints;
        #endregion Private Fields

        #region Wrapping methods

        /// <summary>
        /// Returns a fresh GradeExistingSettings holding copies of the three values, so later edits
        /// to the wrapper do not affect it. The wrapper's own Model is left as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GradeExistingSettings ConvertFromGradeExistingSettingsWrapperToModel(GradeExistingSettingsWrapper wrapper)
        {
            var settings = new GradeExistingSettings
            {
                SelectedMeasureOption = wrapper.SelectedMeasureOption,
                IntersectionFuzzFactor = wrapper.IntersectionFuzzFactor,
                EditPIPoints = wrapper.EditPIPoints
            };
            return settings;
        }

        /// <summary>
        /// Updates the underlying model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateGradeExistingSettingsModel(GradeExistingSettingsWrapper wrapper)
        {
            // Overwrites the wrapped model in place; this is the path that commits wrapper edits
            // to the object the wrapper was built from.
            wrapper.Model.SelectedMeasureOption = wrapper.SelectedMeasureOption;
            wrapper.Model.IntersectionFuzzFactor = wrapper.IntersectionFuzzFactor;
            wrapper.Model.EditPIPoints = wrapper.EditPIPoints;
        }

        #endregion Wrapping methods
    }
}
