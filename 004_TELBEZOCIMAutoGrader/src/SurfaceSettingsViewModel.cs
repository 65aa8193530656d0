/*
 * Backs the breakline settings dialog for one grading family by editing that family's breakline
 * settings in place. It picks which line collection is offered for adding to the surface by
 * grading type, and keeps a per-surface management settings collection in step with the selected
 * surface. The constructor loads sorted surface and layer lists and wires two commands: one copies
 * a previous family's settings, the other resets values from the active drawing's Add Surface
 * Breaklines command settings. The window calls SurfaceSelectionChanged when the surface pick
 * changes and AssignAddToSurfaceCollection on OK.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.Windows;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DataGridForColors = System.Windows.Controls.DataGrid;

namespace TELBEZO.CIM.AutoGrader
{
    internal class SurfaceSettingsViewModel : CivilViewModelBase
    {
        #region Fields

        private ICommand _copyFromPreviousCommand;
        private ICommand _setToDefaultCommand;

        private GradingFamilyWrapper _gradingFamily;
        private ObservableCollection<ChildFeatureLineWrapper> _addToSurfaceCollection;
        private BreaklineSettingsWrapper _previousFamilySettings;
        private SurfaceManagementSettingsWrapper _surfaceManagementSettings;
        private ObservableCollection<SurfaceManagementSettingsWrapper> _surfaceManagementSettingsCollection;
        private ObservableCollection<ComboBoxItemSurface> _allSurfaces;
        private ObservableCollection<string> _layers;

        #endregion

        #region Constructor

        /// <summary>
        /// Perpendicular families offer their parallel connecting lines and every other grading
        /// type offers the child feature lines; AssignAddToSurfaceCollection repeats this test to
        /// write the list back.
        /// </summary>
        public SurfaceSettingsViewModel(GradingFamilyWrapper gradingFamily, SurfaceManagementSettingsWrapper surfaceManagementSettings,
            ObservableCollection<SurfaceManagementSettingsWrapper> surfaceManagementSettingsCollection,
            BreaklineSettingsWrapper previousFamilySettings = null) : base(Commands.CivilAddIn, "Breakline Settings", new TELBEZO.Wpf.Shared.Handles.Win32WinFormWrapper(MainWindow.Instance))
        {
            GradingFamily = gradingFamily;
            if (GradingFamily.GradingType == GradingTypeEnum.Perpendicular)
            {
                AddToSurfaceCollection = GradingFamily.ParallelConnectingLines;
            }
            else
            {
                AddToSurfaceCollection = GradingFamily.ChildFeatureLines;
            }
            SurfaceManagementSettings = surfaceManagementSettings;
            SurfaceManagementSettingsCollection = surfaceManagementSettingsCollection;
            if (previousFamilySettings != null)
            {
                PreviousFamilySettings = previousFamilySettings;
            }

            // Both lists are filled before the window binds to them; surfaces are read from the
            // drawing only here, so surfaces added later need another LoadSurfaces call.
            LoadSurfaces();
            LoadLayers();

            CopyFromPreviousCommand = new AddInRelayCommand(p => CopyFromPrevious(p));
            SetToDefaultCommand = new AddInRelayCommand(p => SetToDefault(p));
        }

        #endregion

        #region Properties

        public ICommand CopyFromPreviousCommand { get => _copyFromPreviousCommand; set { _copyFromPreviousCommand = value; } }
        public ICommand SetToDefaultCommand { get => _setToDefaultCommand; set { _setToDefaultCommand = value; } }

        public GradingFamilyWrapper GradingFamily
        {
            get => _gradingFamily; set
            {
                _gradingFamily = value; RaisePropertyChanged(nameof(GradingFamily));
            }
        }

        public ObservableCollection<ChildFeatureLineWrapper> AddToSurfaceCollection
        {
            get => _addToSurfaceCollection; set
            {
                _addToSurfaceCollection = value; RaisePropertyChanged(nameof(AddToSurfaceCollection));
            }
        }

        public BreaklineSettingsWrapper PreviousFamilySettings { get => _previousFamilySettings; set { _previousFamilySettings = value; RaisePropertyChanged(nameof(PreviousFamilySettings)); } }
        public SurfaceManagementSettingsWrapper SurfaceManagementSettings { get => _surfaceManagementSettings; set { _surfaceManagementSettings = value; RaisePropertyChanged(nameof(SurfaceManagementSettings)); } }
        public ObservableCollection<SurfaceManagementSettingsWrapper> SurfaceManagementSettingsCollection { get => _surfaceManagementSettingsCollection; set { _surfaceManagementSettingsCollection = value; RaisePropertyChanged(nameof(SurfaceManagementSettingsCollection)); } }
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces { get => _allSurfaces; set { _allSurfaces = value; RaisePropertyChanged(nameof(AllSurfaces)); } }
        public ObservableCollection<string> Layers { get => _layers; set { _layers = value; RaisePropertyChanged(nameof(Layers)); } }

        /// <summary>
        /// Each read calls EnumHelper again, so these lists are rebuilt from the enum types rather
        /// than cached.
        /// </summary>
        public IEnumerable<ValueDescription> BreaklineTypeOptions => EnumHelper.GetAllValuesAndDescriptions(typeof(Enums.BreaklineTypeSelectionEnum));
        public IEnumerable<ValueDescription> BoundaryCreationOptions => EnumHelper.GetAllValuesAndDescriptions(typeof(SurfaceBoundaryCreationEnum));
        public IEnumerable<ValueDescription> SurfaceBuildOrderOptions => EnumHelper.GetAllValuesAndDescriptions(typeof(Enums.SurfaceBuildOrderSelectionEnum));
        #endregion

        #region Methods

        /// <summary>
        /// Runs from CopyFromPreviousCommand; with no previous family it only shows a warning and
        /// changes nothing, and any exception goes to the add-in's handler instead of escaping the
        /// command.
        /// </summary>
        private void CopyFromPrevious(object obj)
        {
            try
            {
                if(PreviousFamilySettings != null)
                {
                    CopyPreviousFamilySettings();
                }
                else
                {
                    MessageBox.Show("There are no previous settings", "No previous settings", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "copying from previous");
            }
        }

        /// <summary>
        /// Resets the family's breakline values from the active drawing's Add Surface Breaklines
        /// command settings; breakline type and wall settings are left as they are, unlike
        /// CopyPreviousFamilySettings.
        /// </summary>
        private void SetToDefault(object obj)
        {
            try
            {
                var settings = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Settings.GetSettings<SettingsCmdAddSurfaceBreaklines>();

                this.GradingFamily.BreaklineSettings.SuppDistanceValue = settings.DataOptions.SupplementingDistance.Value;
                this.GradingFamily.BreaklineSettings.SuppMidOrdDistanceValue = settings.DataOptions.MidOrdinateDistance.Value;
                this.GradingFamily.BreaklineSettings.WeedingDistanceValue = settings.DataOptions.WeedingDistance.Value;

                // Multiplying by 180/π converts the stored angle from radians to degrees, e.g.
                // 0.0873 rad becomes about 5.0°.
                double angle = settings.DataOptions.WeedingAngle.Value * 57.29577951308232;
                this.GradingFamily.BreaklineSettings.WeedingAngleValue = angle;

                if (settings.DataOptions.ApplySupplementing.Value)
                {
                    GradingFamily.BreaklineSettings.SuppDistanceCheck = true;
                }
                else
                {
                    GradingFamily.BreaklineSettings.SuppDistanceCheck = false;
                }

                // One ApplyWeeding flag drives both the weeding distance and weeding angle
                // checkboxes, so they are always set together here.
                if (settings.DataOptions.ApplyWeeding.Value)
                {
                    GradingFamily.BreaklineSettings.WeedingDistanceCheck = true;
                    GradingFamily.BreaklineSettings.WeedingAngleCheck = true;
                }
                else
                {
                    GradingFamily.BreaklineSettings.WeedingDistanceCheck = false;
                    GradingFamily.BreaklineSettings.WeedingAngleCheck = false;
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "setting to default");
            }
        }

        /// <summary>
        /// Leaves SurfaceManagementSettingsCollection holding only entries named after the selected
        /// surface: at most one name/handle pair is gathered, a default entry (no boundary, layer
        /// from user settings) is added when no entry has that name, and every entry with another
        /// name is removed. With no surface selected the collection ends empty.
        /// </summary>
        public void SurfaceSelectionChanged()
        {
            Dictionary<string, Handle> selectedSurface = new Dictionary<string, Handle>();

            // default(Handle) means no surface is picked, which leaves the dictionary empty.
            if (GradingFamily.SelectedSurface != default(Handle))
            {
                string surfaceName = AutoGrader.GetSurfaceName(GradingFamily.SelectedSurface);
                if (!selectedSurface.Keys.Contains(surfaceName))
                {
                    selectedSurface.Add(surfaceName, GradingFamily.SelectedSurface);
                }                
            }

            for (int i = 0; i < selectedSurface.Count; i++)
            {
                string surfaceName = selectedSurface.Keys.ElementAt(i);

                if (!SurfaceManagementSettingsCollection.Any(s => s.SurfaceName == surfaceName))
                {
                    var handle = selectedSurface.Values.ElementAt(i);
                    // An empty layer setting falls back to "Drawing Settings", the fixed second
                    // entry that LoadLayers puts in the layer list; the value is written to
                    // UserSettings.Default, so later entries see it too.
                    if (string.IsNullOrWhiteSpace(UserSettings.Default.BoundaryLineLayer))
                    {
                        UserSettings.Default.BoundaryLineLayer = "Drawing Settings";
                    }
                    SurfaceManagementSettings SurfaceSetting = new SurfaceManagementSettings
                    {
                        SurfaceName = surfaceName,
                        SurfaceHandle = handle,
                        SelectedBoundaryMethod = SurfaceBoundaryCreationEnum.DontCreate,
                        LayerName = UserSettings.Default.BoundaryLineLayer
                    };

                    SurfaceManagementSettingsWrapper newSettings = new SurfaceManagementSettingsWrapper(SurfaceSetting);

                    SurfaceManagementSettingsCollection.Add(newSettings);
                }
            }

            // Walking backwards lets Remove shift later items without skipping any; removing index
            // 2 of 3 leaves indices 0 and 1 in place for the next steps.
            for (int i = SurfaceManagementSettingsCollection.Count - 1; i >= 0; i--)
            {
                var setting = SurfaceManagementSettingsCollection[i];

                if (!selectedSurface.Keys.Contains(setting.SurfaceName))
                {
                    SurfaceManagementSettingsCollection.Remove(setting);
                }
            }

            // Selects the entry for the chosen surface, or null when none matches; with no surface
            // selected the collection is already empty, so the name lookup never runs.
            this.SurfaceManagementSettings = SurfaceManagementSettingsCollection.Where(s => s.SurfaceName.Equals(AutoGrader.GetSurfaceName(this.GradingFamily.SelectedSurface))).FirstOrDefault();
        }

        /// <summary>
        /// Called from the window's OK handler before the dialog closes; it writes
        /// AddToSurfaceCollection back to the same family member the constructor read, chosen by
        /// the same grading-type test.
        /// </summary>
        public void AssignAddToSurfaceCollection()
        {
            if (GradingFamily.GradingType == GradingTypeEnum.Perpendicular)
            {
                GradingFamily.ParallelConnectingLines = AddToSurfaceCollection;
            }
            else
            {
                GradingFamily.ChildFeatureLines = AddToSurfaceCollection;
            }
        }

        /// <summary>
        /// Copies all ten breakline values, including breakline type and wall side and elevation,
        /// from the previous family onto this family's settings; CopyFromPrevious has already
        /// checked PreviousFamilySettings for null.
        /// </summary>
        private void CopyPreviousFamilySettings()
        {
            GradingFamily.BreaklineSettings.SelectedBreaklineType = PreviousFamilySettings.SelectedBreaklineType;
            GradingFamily.BreaklineSettings.SuppDistanceCheck = PreviousFamilySettings.SuppDistanceCheck;
            GradingFamily.BreaklineSettings.SuppDistanceValue = PreviousFamilySettings.SuppDistanceValue;
            GradingFamily.BreaklineSettings.SuppMidOrdDistanceValue = PreviousFamilySettings.SuppMidOrdDistanceValue;
            GradingFamily.BreaklineSettings.WeedingDistanceCheck = PreviousFamilySettings.WeedingDistanceCheck;
            GradingFamily.BreaklineSettings.WeedingAngleCheck = PreviousFamilySettings.WeedingAngleCheck;
            GradingFamily.BreaklineSettings.WeedingDistanceValue = PreviousFamilySettings.WeedingDistanceValue;
            GradingFamily.BreaklineSettings.WeedingAngleValue = PreviousFamilySettings.WeedingAngleValue;
            GradingFamily.BreaklineSettings.WallOnRightSide = PreviousFamilySettings.WallOnRightSide;
            GradingFamily.BreaklineSettings.WallElevation = PreviousFamilySettings.WallElevation;
        }

        /// <summary>
        /// Assigns AllSurfaces twice, first with the drawing's surfaces and then with a new
        /// collection ordered by SurfaceName, e.g. "Top", "EG" become "EG", "Top"; each assignment
        /// raises a change notification.
        /// </summary>
        public void LoadSurfaces()
        {
            AllSurfaces = AutoGrader.GetAllSurfacesAsComboBoxItemSurfaces();
            List<ComboBoxItemSurface> tempCombobox = AllSurfaces.OrderBy(x => x.SurfaceName).ToList();
            AllSurfaces = new ObservableCollection<ComboBoxItemSurface>(tempCombobox);
        }

        /// <summary>
        /// Sorted layer names follow two fixed choices, e.g. layers "B", "A" give "Current",
        /// "Drawing Settings", "A", "B".
        /// </summary>
        private void LoadLayers()
        {
            List<string> layerNames = AutoGrader.GetAllLayers();
            layerNames.Sort();
            layerNames.Insert(0, "Current");
            layerNames.Insert(1, "Drawing Settings");
            Layers = new ObservableCollection<string>(layerNames);
        }
        #endregion                

    }
}
