using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Wrapper class for FilterSettings model - provides view-centric interface for filter configuration.
    /// Acts as bridge between UI and FilterSettings model - handles UI state and transformations.
    /// Implements property change notification for WPF data binding.
    /// </summary>
    public class FilterSettingsWrapper : ModelWrapper<TELBEZO.C3D.Shared.Classes.FilterSettings>
    {

        #region Backing fields

        private TELBEZO.C3D.Shared.Classes.FilterSettings.FilterProperty _layer;
        private TELBEZO.C3D.Shared.Classes.FilterSettings.FilterProperty _layerDescription;
        private TELBEZO.C3D.Shared.Classes.FilterSettings.FilterProperty _name;
        private TELBEZO.C3D.Shared.Classes.FilterSettings.FilterProperty _objectDescription;
        private TELBEZO.C3D.Shared.Classes.FilterSettings.FilterProperty _style;
        private TELBEZO.C3D.Shared.Classes.FilterSettings.FilterProperty _site;
        /// <summary>
        /// AllSites is filled from the drawing, not from the model, and is never written back to
        /// the model.
        /// </summary>
        private List<string> _allSites;
        /// <summary>
        /// Feature lines are tracked by Handle rather than by object id.
        /// </summary>
        private List<Handle> _manuallySelectedFeatureLines;
        private List<Handle> _filterSelectedFeatureLines;

        #endregion

        /// <summary>
        /// Initializes a new instance of the FilterSettingsWrapper class.
        /// Sets up model binding and performs initial simple property synchronization from domain model.
        /// </summary>
        /// <param name="model">The FilterSettings model instance to wrap</param>
        public FilterSettingsWrapper(TELBEZO.C3D.Shared.Classes.FilterSettings model) : base(model)
        {
        }

        /// <summary>
        /// Synchronizes basic filter properties from model to wrapper.
        /// </summary>
        protected override void InitializeSimpleProperties(TELBEZO.C3D.Shared.Classes.FilterSettings model)
        {
            // The wrapper names differ from the model names: LayerDescription maps to LayerDesc,
            // Name maps to ObjectName, ObjectDescription maps to ObjectDesc and Style maps to
            // ObjectStyle. The same pairing is repeated in both conversion methods.
            Layer = model.Layer;
            LayerDescription = model.LayerDesc;
            Name = model.ObjectName;
            ObjectDescription = model.ObjectDesc;
            Style = model.ObjectStyle;
            Site = model.Site;
        }

        /// <summary>
        /// Initializes collection properties from model to wrapper with backing field initialization.
        /// </summary>
        protected override void InitializeCollectionProperties(TELBEZO.C3D.Shared.Classes.FilterSettings model)
        {
            // The site list is read fresh from the drawing each time the wrapper is initialized,
            // so it reflects the sites present then.
            AllSites = AutoGrader.GetAllSitesAsStringList();
            // List.Sort orders the list in place with the default string comparer. The AllSites
            // notification was raised before the sort and is not raised again afterward.
            AllSites.Sort();
            // The model's list instance is assigned, not copied. Adding or removing handles
            // through the wrapper therefore also changes the model's list.
            ManuallySelectedFeatureLines = model.ManuallySelectedObjects;
            // This list is shared with the model by reference in the same way as the manually
            // selected list.
            FilterSelectedFeatureLines = model.FilterSelectedObjects;
        }

        /// <summary>
        /// Initializes complex properties for filter settings.
        /// Currently no complex properties needed for filter settings.
        /// </summary>
        protected override void InitializeComplexProperties(TELBEZO.C3D.Shared.Classes.FilterSettings model)
        {
            // No complex properties to initialize for filter settings
        }

        #region Properties

        /// <summary>
        /// Gets or sets the Layer property with standard property change notification
        /// </summary>
        public TELBEZO.C3D.Shared.Classes.FilterSettings.FilterProperty Layer
        {
            get => _layer;
            set
            {
                _layer = value;
                RaisePropertyChanged(nameof(Layer));
            }
        }

        /// <summary>
        /// Gets or sets the LayerDescription property with standard property change notification
        /// </summary>
        public TELBEZO.C3D.Shared.Classes.FilterSettings.FilterProperty LayerDescription
        {
            get => _layerDescription;
            set
            {
                _layerDescription = value;
                RaisePropertyChanged(nameof(LayerDescription));
            }
        }

        /// <summary>
        /// Gets or sets the Name property with standard property change notification
        /// </summary>
        public TELBEZO.C3D.Shared.Classes.FilterSettings.FilterProperty Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Gets or sets the ObjectDescription property with standard property change notification
        /// </summary>
        public TELBEZO.C3D.Shared.Classes.FilterSettings.FilterProperty ObjectDescription
        {
            get => _objectDescription;
            set
            {
                _objectDescription = value;
                RaisePropertyChanged(nameof(ObjectDescription));
            }
        }

        /// <summary>
        /// Gets or sets the Style property with standard property change notification
        /// </summary>
        public TELBEZO.C3D.Shared.Classes.FilterSettings.FilterProperty Style
        {
            get => _style;
            set
            {
                _style = value;
                RaisePropertyChanged(nameof(Style));
            }
        }

        /// <summary>
        /// Gets or sets the Site property with standard property change notification
        /// </summary>
        public TELBEZO.C3D.Shared.Classes.FilterSettings.FilterProperty Site
        {
            get => _site;
            set
            {
                _site = value;
                RaisePropertyChanged(nameof(Site));
            }
        }

        /// <summary>
        /// Gets or sets the AllSites collection with simple property change notification
        /// </summary>
        public List<string> AllSites
        {
            get => _allSites;
            set
            {
                _allSites = value;
                RaisePropertyChanged(nameof(AllSites));
            }
        }

        /// <summary>
        /// Gets or sets the collection of manually selected feature line handles 
        /// with simple property change notification
        /// </summary>
        public List<Handle> ManuallySelectedFeatureLines
        {
            get => _manuallySelectedFeatureLines;
            set
            {
                _manuallySelectedFeatureLines = value;
                RaisePropertyChanged(nameof(ManuallySelectedFeatureLines));
            }
        }

        /// <summary>
        /// Gets or sets the collection of filter selected feature line handles 
        /// with simple property change notification
        /// </summary>
        public List<Handle> FilterSelectedFeatureLines
        {
            get => _filterSelectedFeatureLines;
            set
            {
                _filterSelectedFeatureLines = value;
                RaisePropertyChanged(nameof(FilterSelectedFeatureLines));
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Convert the wrapper to an instance of the model
        /// </summary>
        /// <param name="wrapper">The wrapper instance that holds the UI input fields</param>
        /// <returns>An instance of FilterSettings</returns>
        public static TELBEZO.C3D.Shared.Classes.FilterSettings ConvertFromFilterSettingsWrapperToModel(FilterSettingsWrapper wrapper)
        {
            // The new model receives the same list instances the wrapper holds. Later edits to
            // those lists affect both the wrapper and the returned model.
            return new TELBEZO.C3D.Shared.Classes.FilterSettings
            {
                Layer = wrapper.Layer,
                LayerDesc = wrapper.LayerDescription,
                ObjectName = wrapper.Name,
                ObjectDesc = wrapper.ObjectDescription,
                ObjectStyle = wrapper.Style,
                Site = wrapper.Site,
                ManuallySelectedObjects = wrapper.ManuallySelectedFeatureLines,
                FilterSelectedObjects = wrapper.FilterSelectedFeatureLines
            };
        }

        /// <summary>
        /// Updates the Filter Settings model with the input from the user.
        /// </summary>
        /// <param name="wrapper">The wrapper that holds the input from the user</param>
        public static void UpdateFilterSettingsModel(FilterSettingsWrapper wrapper)
        {
            wrapper.Model.Layer = wrapper.Layer;
            wrapper.Model.LayerDesc = wrapper.LayerDescription;
            wrapper.Model.ObjectName = wrapper.Name;
            wrapper.Model.ObjectDesc = wrapper.ObjectDescription;
            wrapper.Model.ObjectStyle = wrapper.Style;
            wrapper.Model.Site = wrapper.Site;
            // After this runs, the model and the wrapper refer to the same handle lists. Clearing
            // one list also clears the other.
            wrapper.Model.ManuallySelectedObjects = wrapper.ManuallySelectedFeatureLines;
            wrapper.Model.FilterSelectedObjects = wrapper.FilterSelectedFeatureLines;
        }

        #endregion
    }
}
