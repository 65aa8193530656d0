using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.AutoGrader
{
    #region Class FilterOptionSettingsWrapper

    /// <summary>
    ///  This Wrapper class supports the FilterOptionSettings Class
    /// </summary>
    public class FilterOptionSettingsWrapper : ModelWrapper<FilterOptionSettings>
    {
        #region Constructor(s):
        /// <summary>
        /// Constructor for the 'FilterOptionSettingsWrapper' class, setting the underlying 
        /// model passed in as a parameter.
        /// </summary>
        /// <param name="model">The model that this class wraps.</param>
        public FilterOptionSettingsWrapper(FilterOptionSettings model) : base(model)
        {
        }

        #endregion Constructor(s)

        #region Protected Methods:
        /// <summary>
        /// Initializes all simple properties contained within this class (not nested objects).
        /// </summary>
        /// <param name="model">The underlying model that makes up this class.</param>
        protected override void InitializeSimpleProperties(FilterOptionSettings model)
        {
            // Each setter raises PropertyChanged, so copying the twelve filter strings here also
            // notifies any bound view of the starting values.
            IncludeLayer = model.IncludeLayer;
            IncludeLayerDescription = model.IncludeLayerDescription;
            IncludeName = model.IncludeName;
            IncludeObjectDescription = model.IncludeObjectDescription;
            IncludeStyle = model.IncludeStyle;
            IncludeSite = model.IncludeSite;
            ExcludeLayer = model.ExcludeLayer;
            ExcludeLayerDescription = model.ExcludeLayerDescription;
            ExcludeName = model.ExcludeName;
            ExcludeObjectDescription = model.ExcludeObjectDescription;
            ExcludeStyle = model.ExcludeStyle;
            ExcludeSite = model.ExcludeSite;
        }

        /// <summary>
        /// Initializes all collection properties contained within this class (lists, observablecollections, etc.).
        /// </summary>
        /// <param name="model">The underlying model that makes up this class.</param>
        protected override void InitializeCollectionProperties(FilterOptionSettings model)
        {
            // The site list comes from the drawing, not from the model, so it is rebuilt each time
            // a wrapper is built and is never copied back to stored settings by either conversion
            // method below.
            AllSites = AutoGrader.GetAllUniqueSites();
            // Sorts in place with the default string comparer so the site choices appear in a
            // stable order; this mutates the list returned above, so any other holder of that same
            // list sees the new order too.
            AllSites.Sort();
        }


        /// <summary>
        /// Initializes all complex properties contained within this class (objects that aren't simple types).
        /// </summary>
        /// <param name="model">The underlying model that makes up this class.</param>
        protected override void InitializeComplexProperties(FilterOptionSettings model)
        {
        }
        #endregion Protected Methods

        #region Public Properties
        /// <summary>
        /// Setters always raise PropertyChanged, even when the new value equals the old one; a
        /// binding that reacts to every notification will fire on each assignment.
        /// </summary>
        public string IncludeLayer
        {
            get { return includeLayer; }
            set
            {
                includeLayer = value;
                RaisePropertyChanged("IncludeLayer");
            }
        }

        public string IncludeLayerDescription
        {
            get { return includeLayerDescription; }
            set
            {
                includeLayerDescription = value;
                RaisePropertyChanged("IncludeLayerDescription");
            }
        }

        public string IncludeName
        {
            get { return includeName; }
            set
            {
                includeName = value;
                RaisePropertyChanged("IncludeName");
            }
        }

        public string IncludeObjectDescription
        {
            get { return includeObjectDescription; }
            set
            {
                includeObjectDescription = value;
                RaisePropertyChanged("IncludeObjectDescription");
            }
        }

        public string IncludeStyle
        {
            get { return includeStyle; }
            set
            {
                includeStyle = value;
                RaisePropertyChanged("IncludeStyle");
            }
        }

        public string IncludeSite
        {
            get { return includeSite; }
            set
            {
                includeSite = value;
                RaisePropertyChanged("IncludeSite");
            }
        }


        public string ExcludeLayer
        {
            get { return excludeLayer; }
            set
            {
                excludeLayer = value;
                RaisePropertyChanged("ExcludeLayer");
            }
        }

        public string ExcludeLayerDescription
        {
            get { return excludeLayerDescription; }
            set
            {
                excludeLayerDescription = value;
                RaisePropertyChanged("ExcludeLayerDescription");
            }
        }

        public string ExcludeName
        {
            get { return excludeName; }
            set
            {
                excludeName = value;
                RaisePropertyChanged("ExcludeName");
            }
        }

        public string ExcludeObjectDescription
        {
            get { return excludeObjectDescription; }
            set
            {
                excludeObjectDescription = value;
                RaisePropertyChanged("ExcludeObjectDescription");
            }
        }

        public string ExcludeStyle
        {
            get { return excludeStyle; }
            set
            {
                excludeStyle = value;
                RaisePropertyChanged("ExcludeStyle");
            }
        }

        public string ExcludeSite
        {
            get { return excludeSite; }
            set
            {
                excludeSite = value;
                RaisePropertyChanged("ExcludeSite");
            }
        }

        /// <summary>
        /// Replacing the list raises a change notification, but adding, removing or sorting items
        /// in the existing list does not, so the view refreshes only when a whole new list is
        /// assigned.
        /// </summary>
        public List<string> AllSites
        {
            get { return allSites; }
            set
            {
                allSites = value;
                RaisePropertyChanged("AllSites");
            }
        }
        #endregion Public Properties

        #region Pubilc Methods:

        /// <summary>
        /// Converts a FilterOptionSettingsWrapper instance to a FilterOptionSettings instance
        /// </summary>
        /// <param name="wrapper">The FilterOptionSettingsWrapper instance to be converted</param>
        /// <returns>A FilterOptionSettings instance.</returns>
        public static FilterOptionSettings ConvertFromFilterSettingsWrapperToModel(FilterOptionSettingsWrapper wrapper)
        {

            // Builds a new, detached settings object; the wrapped Model is left untouched, so
            // edits reach stored settings only through UpdateFilterSettingsModel. AllSites is not
            // part of the model and is dropped here.
            FilterOptionSettings filterOptionSettings =
                       new FilterOptionSettings
                       {
                           IncludeLayer = wrapper.IncludeLayer,
                           IncludeLayerDescription = wrapper.IncludeLayerDescription,
                           IncludeName = wrapper.IncludeName,
                           IncludeObjectDescription = wrapper.IncludeObjectDescription,
                           IncludeStyle = wrapper.IncludeStyle,
                           IncludeSite = wrapper.IncludeSite,
                           ExcludeLayer = wrapper.ExcludeLayer,
                           ExcludeLayerDescription = wrapper.ExcludeLayerDescription,
                           ExcludeName = wrapper.ExcludeName,
                           ExcludeObjectDescription = wrapper.ExcludeObjectDescription,
                           ExcludeStyle = wrapper.ExcludeStyle,
                           ExcludeSite = wrapper.ExcludeSite,

                       };

            return filterOptionSettings;
        }


        /// <summary>
        /// Updates a FilterOptionSettings instance from a FilterOptionSettingsWrapper instance.  The modified settings
        /// are stored in the Model property of the ModelWrapper base class.
        /// </summary>
        /// <param name="wrapper">The FilterOptionSettingsWrapper instance to update from.</param>
        public static void UpdateFilterSettingsModel(FilterOptionSettingsWrapper wrapper)
        {
            // Writes each edited value back onto the very model instance this wrapper was built
            // from, so anyone holding that instance sees the changes at once; AllSites is
            // deliberately not written back.
            wrapper.Model.IncludeLayer = wrapper.IncludeLayer;
            wrapper.Model.IncludeLayerDescription = wrapper.IncludeLayerDescription;
            wrapper.Model.IncludeName = wrapper.IncludeName;
            wrapper.Model.IncludeObjectDescription = wrapper.IncludeObjectDescription;
            wrapper.Model.IncludeStyle = wrapper.IncludeStyle;
            wrapper.Model.IncludeSite = wrapper.IncludeSite;
            wrapper.Model.ExcludeLayer = wrapper.ExcludeLayer;
            wrapper.Model.ExcludeLayerDescription = wrapper.ExcludeLayerDescription;
            wrapper.Model.ExcludeName = wrapper.ExcludeName;
            wrapper.Model.ExcludeObjectDescription = wrapper.ExcludeObjectDescription;
            wrapper.Model.ExcludeStyle = wrapper.ExcludeStyle;
            wrapper.Model.ExcludeSite = wrapper.ExcludeSite;
        }
        #endregion Public Methods:

        #region Local Fields:
        /// <summary>
        /// The backing fields start null until InitializeSimpleProperties copies values from the
        /// model; a null in the model stays null here and is copied back as null.
        /// </summary>
        private string includeLayer;
        private string includeLayerDescription;
        private string includeName;
        private string includeObjectDescription;
        private string includeStyle;
        private string includeSite;
        private string excludeLayer;
        private string excludeLayerDescription;
        private string excludeName;
        private string excludeObjectDescription;
        private string excludeStyle;
        private string excludeSite;
        private List<String> allSites;
        #endregion Local Fields
    }
    #endregion Class FilterOptionSettingsWrapper

    #region Class GradeExistingSettingsWrapper
    /// <summary>
    /// This Wrapper class supports the GradeExistingSettings Class
    /// </summary >
    public class GradeExistingSettingsWrapper : ModelWrapper<GradeExistingSettings>
    {
        #region Constructor(s):
        /// <summary>
        /// Constructor for the GradeExistingSettingsWrapper class, setting the underlying 
        /// model passed in as a parameter.
        /// </summary>
        /// <param name="model">The model that this class wraps.</param>
        public GradeExistingSettingsWrapper(GradeExistingSettings model) : base(model)
        {
        }
        #endregion Constructor(s)

        #region Protected Methods:
        /// <summary>
        /// Initializes all simple properties contained within this class (not nested objects).
        /// </summary>
        /// <param name="model">The underlying model that makes up this class.</param>
        protected override void InitializeSimpleProperties(GradeExistingSettings model)
        {
            // The three grading values are copied one for one; any property added to
            // GradeExistingSettings must also be added here, to both conversion methods and to the
            // update method, or it will silently keep its old value.
            SelectedMeasureOption = model.SelectedMeasureOption;
            IntersectionFuzzFactor = model.IntersectionFuzzFactor;
            EditPIPoints = model.EditPIPoints;
        }

        /// <summary>
        /// Initializes all collection properties contained within this class (lists, observablecollections, etc.).
        /// This class does not contain any collections.
        /// </summary>
        /// <param name="model">The underlying model that makes up this class.</param>
        protected override void InitializeCollectionProperties(GradeExistingSettings model)
        {
        }


        /// <summary>
        /// Initializes all complex properties contained within this class (objects that aren't simple types).
        /// This class does not contain any complex properties.
        /// </summary>
        /// <param name="model">The underlying model that makes up this class.</param>
        protected override void InitializeComplexProperties(GradeExistingSettings model)
        {
        }
        #endregion Protected Methods:

        #region Public Properties:
        /// <summary>
        /// The string passed to RaisePropertyChanged must match the property name exactly, or bound
        /// views will not refresh; renaming a property means renaming this string too.
        /// </summary>
        public MeasureSelectionEnum SelectedMeasureOption
        {
            get { return selectedMeasureOption; }
            set
            {
                selectedMeasureOption = value;
                RaisePropertyChanged("SelectedMeasureOption");
            }
        }

        /// <summary>
        /// No range check is made on the tolerance; whatever value is assigned, including zero or a
        /// negative number, is stored and later copied to the model unchanged.
        /// </summary>
        public double IntersectionFuzzFactor
        {
            get { return intersectionFuzzFactor; }
            set
            {
                intersectionFuzzFactor = value;
                RaisePropertyChanged("IntersectionFuzzFactor");
            }
        }

        public Boolean EditPIPoints
        {
            get { return editPIPoints; }
            set
            {
                editPIPoints = value;
                RaisePropertyChanged("EditPIPoints");
            }
        }
        #endregion Public Properties:

        #region Pubilc Methods:

        /// <summary>
        /// Converts a GradeExistingSettingsWrapper instance to a GradeExistingSettings instance
        /// </summary>
        /// <param name="wrapper">The GradeExistingSettingsWrapper instance to be converted</param>
        /// <returns>A GradeExistingSettings instance.</returns>
        public static GradeExistingSettings ConvertFromGradeExistingSettingsWrapperToModel(GradeExistingSettingsWrapper wrapper)
        {

            // Returns a fresh settings object holding the current edited values; the wrapped Model
            // is not changed by this call.
            GradeExistingSettings gradeExistingSettings =
                       new GradeExistingSettings
                       {
                           SelectedMeasureOption = wrapper.SelectedMeasureOption,
                           IntersectionFuzzFactor = wrapper.IntersectionFuzzFactor,
                           EditPIPoints = wrapper.EditPIPoints,
                       };

            return gradeExistingSettings;
        }

        /// <summary>
        /// Updates a GradeExistingSettings instance from a GradeExistingSettingsWrapper instance.  The modified settings
        /// are stored in the Model property of the ModelWrapper base class.
        /// </summary>
        /// <param name="wrapper">The GradeExistingSettingsWrapper instance to update from.</param>
        public static void UpdateGradeExistingSettingsModel(GradeExistingSettingsWrapper wrapper)
        {
            // Writes the edited grading values straight onto the wrapped model instance, so
            // changes become visible to every holder of that instance without creating a new
            // object.
            wrapper.Model.SelectedMeasureOption = wrapper.SelectedMeasureOption;
            wrapper.Model.IntersectionFuzzFactor = wrapper.IntersectionFuzzFactor;
            wrapper.Model.EditPIPoints = wrapper.EditPIPoints;
        }
        #endregion Public Methods:

        #region Local Fields:
        private MeasureSelectionEnum selectedMeasureOption;
        private double intersectionFuzzFactor;
        private Boolean editPIPoints;

        #endregion Local Fields:
    }
    #endregion Class GradeExistingSettingsWrapper
}
