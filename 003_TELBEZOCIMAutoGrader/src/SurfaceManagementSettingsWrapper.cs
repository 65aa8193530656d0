using System.Linq;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Wrapper class specifically for the surface management
    /// settings model
    /// </summary>
    public class SurfaceManagementSettingsWrapper :
        ModelWrapper<SurfaceManagementSettings>
    {
        /// <summary>
        /// Constructor taking in the model this wrapper wraps around
        /// </summary>
        /// <param name="model">Model this wrapper wraps around</param>
        public SurfaceManagementSettingsWrapper(
            SurfaceManagementSettings model) :
            base(model)
        {
        }

        #region Wrapper Logic

        /// <summary>
        /// Function that initializes simple properties
        /// </summary>
        /// <param name="model">Model to initialize properties with</param>
        protected override void InitializeSimpleProperties(
            SurfaceManagementSettings model)
        {
            // Go through each model property, and add as a new wrapper property
            SurfaceName = model.SurfaceName;
            // Copies the handle value from the model, so the wrapper keeps its own value until it
            // is written back.
            SurfaceHandle = model.SurfaceHandle;
            SelectedBoundaryMethod = model.SelectedBoundaryMethod;
            LayerName = model.LayerName;
        }

        /// <summary>
        /// Function that initializes collection properties
        /// </summary>
        /// <param name="model">Model to initialize properties with</param>
        protected override void InitializeCollectionProperties(
            SurfaceManagementSettings model)
        {
            // Go through each model property collection,
            // and implement as required
        }

        /// <summary>
        /// Function that initializes complex properties
        /// </summary>
        /// <param name="model">Model to initialize properties with</param>
        protected override void InitializeComplexProperties(
            SurfaceManagementSettings model)
        {
            // Go through each model property collection,
            // which contains multiple properties, and implement as required
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each setter raises a change notification on every assignment, even when the value is the
        /// same, so bound views refresh on any set.
        /// </summary>
        public string SurfaceName
        {
            get
            {
                return _SurfaceName;
            }
            set
            {
                _SurfaceName = value;
                RaisePropertyChanged(nameof(SurfaceName));
            }
        }

        /// <summary>
        /// Handle identifies the surface within its drawing's database, not across drawings.
        /// </summary>
        public Autodesk.AutoCAD.DatabaseServices.Handle SurfaceHandle
        {
            get
            {
                return _SurfaceHandle;
            }
            set
            {
                _SurfaceHandle = value;
                RaisePropertyChanged(nameof(SurfaceHandle));
            }
        }

        /// <summary>
        /// Holds the boundary creation choice the view binds to. The model only sees it once it is
        /// written back.
        /// </summary>
        public SurfaceBoundaryCreationEnum 
            SelectedBoundaryMethod
        {
            get
            {
                return _SelectedBoundaryMethod;
            }
            set
            {
                _SelectedBoundaryMethod = value;
                RaisePropertyChanged(nameof(SelectedBoundaryMethod));
            }
        }

        public string LayerName
        {
            get
            {
                return _LayerName;
            }
            set
            {
                _LayerName = value;
                RaisePropertyChanged(nameof(LayerName));
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Backing fields start at their defaults (null strings, an empty Handle, the enum's zero
        /// value) until InitializeSimpleProperties runs through the base constructor.
        /// </summary>
        string _SurfaceName;
        Autodesk.AutoCAD.DatabaseServices.Handle
            _SurfaceHandle;
        SurfaceBoundaryCreationEnum
            _SelectedBoundaryMethod;
        string _LayerName;

        #endregion

        #region Static Methods

        /// <summary>
        /// Function that converts surface management settings wrapper to model
        /// </summary>
        /// <param name="wrapper">
        /// SurfaceManagementSettings wrapper to grab data from</param>
        /// <returns>New settings model populated from the wrapper</returns>
        public static SurfaceManagementSettings
            ConvertFromBoundarySettingsWrapperToModel(
            SurfaceManagementSettingsWrapper wrapper)
        {
            // Create new SurfaceManagementSettings model
            // and populate with wrapper data
            SurfaceManagementSettings boundarySettings =
                new SurfaceManagementSettings()
                {
                    SurfaceName = wrapper.SurfaceName,
                    SurfaceHandle = wrapper.SurfaceHandle,
                    SelectedBoundaryMethod = wrapper.SelectedBoundaryMethod,
                    LayerName = wrapper.LayerName,
                };

            // Return model;
            return boundarySettings;
        }

        /// <summary>
        /// Function to update surface management settings model with wrapper data
        /// </summary>
        /// <param name="wrapper">
        /// SurfaceManagementSettings wrapper to grab data from</param>
        public static void UpdateBoundarySettingsModel(
            SurfaceManagementSettingsWrapper wrapper)
        {
            // Writes into the same model instance the wrapper was built from, so anything else
            // holding that model sees the edits. Use ConvertFromBoundarySettingsWrapperToModel to
            // get a separate copy instead.
            wrapper.Model.SurfaceName = wrapper.SurfaceName;
            wrapper.Model.SurfaceHandle = wrapper.SurfaceHandle;
            wrapper.Model.SelectedBoundaryMethod = wrapper.SelectedBoundaryMethod;
            wrapper.Model.LayerName = wrapper.LayerName;
        }

        #endregion
    }
}
