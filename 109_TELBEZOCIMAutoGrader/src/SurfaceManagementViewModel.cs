/*
 * Backs a surface management view with a collection of settings wrappers, the wrapper selected
 * from it, a list of layer names and the boundary creation options. Each settable property stores
 * its value and then calls RaisePropertyChanged with its own name. SortLayers fills Layers from
 * AutoGrader.GetAllLayers, sorted, with two fixed entries placed ahead of the names.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.AutoCAD.LayerManager;
using TELBEZO.C3D.Shared.Models.Civil;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.Shared.Resources.Strings;

namespace TELBEZO.CIM.AutoGrader
{
    class SurfaceManagementViewModel : CivilViewModelBase
    {
        #region Constructors
        #endregion

        #region Properties
        public ObservableCollection<SurfaceManagementSettingsWrapper> SurfaceManagementSettingsCollection
        {
            get
            {
                return surfaceManagementSettingsCollection;
            }
            set
            {
                surfaceManagementSettingsCollection = value;
                RaisePropertyChanged(nameof(SurfaceManagementSettingsCollection));
            }
        }

        public SurfaceManagementSettingsWrapper SelectedSurfaceManagementSettings
        {
            get
            {
                return selectedSurfaceManagementSettings;
            }
            set
            {
                selectedSurfaceManagementSettings = value;
                RaisePropertyChanged(nameof(SelectedSurfaceManagementSettings));
            }
        }

        public ObservableCollection<string> Layers
        {
            get { return sortedLayers; }
            set
            {
                sortedLayers = value;
                RaisePropertyChanged(nameof(Layers));
            }
        }

        /// <summary>
        /// Built anew from the descriptions of SurfaceBoundaryCreationEnum on every get, so nothing
        /// is cached between reads.
        /// </summary>
        public IEnumerable<ValueDescription> BoundaryCreationOptions => EnumHelper.GetAllValuesAndDescriptions(typeof(SurfaceBoundaryCreationEnum));

        private ObservableCollection<SurfaceManagementSettingsWrapper> surfaceManagementSettingsCollection;
        private SurfaceManagementSettingsWrapper selectedSurfaceManagementSettings;
        private ObservableCollection<string> sortedLayers;
        #endregion

        #region Methods
        void SortLayers()
        {
            var layers = AutoGrader.GetAllLayers();
            // Sorting happens before the inserts, so the two fixed entries stay out of the sorted
            // order.
            layers.Sort();
            // Inserting at index 0 and then at index 1 keeps Resources.NewLayer first and
            // Resources.EDIT second. For example, layers B and A become NewLayer, EDIT, A, B.
            layers.Insert(0, Resources.NewLayer);
            layers.Insert(1, Resources.EDIT);
            // A new collection replaces the old one, so the change is raised through the Layers
            // setter.
            Layers = new ObservableCollection<string>(layers);
        }
        #endregion
    }
}
