// Written from its callers: MainWindow (003) creates the view model with no arguments and then calls Initialize (the
// licence and analytics); the main window's grid hands back its families after an edit of their order (UpdateFamilies).
// The constructor makes the commands the window binds to and reads the drawing's surfaces, families and surface
// settings, as the members it fills expect.
using System.Collections.ObjectModel;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Handles;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.AutoGrader
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
        /// <summary>
        /// The view model of the main window, owned by AutoCAD's main window. The default options are checked against
        /// the drawing first, then its surfaces, families and surface settings are loaded; the first family is selected.
        /// </summary>
        public MainViewModel() : base(Commands.CivilAddIn, new Win32WinFormWrapper(Application.MainWindow.Handle))
        {
            _familyDataProvider = new FamilyDataProvider();
            _surfaceDataProvider = new SurfaceManagementDataProvider();
            CivilDoc = CivilApplication.ActiveDocument;
            GradingFamilies = new ObservableCollection<GradingFamilyWrapper>();
            SurfaceManagementSettingsCollection = new ObservableCollection<SurfaceManagementSettingsWrapper>();
            AllSurfaces = new ObservableCollection<ComboBoxItemSurface>();

            RunGradingFamilyCommand = new AddInRelayCommand(RunGradingFamily);
            ZoomToGradingFamilyCommand = new AddInRelayCommand(ZoomToGradingFamily);
            AddFamilyCommand = new AddInRelayCommand(AddFamily);
            RemoveFamilyCommand = new AddInRelayCommand(RemoveFamily);
            OpenEditFamilyCommand = new AddInRelayCommand(OpenEditFamily);
            CopyFamilyCommand = new AddInRelayCommand(CopyFamily);
            SaveFamilyToFileCommand = new AddInRelayCommand(SaveFamilyToFile);
            LoadFamilyFromFileCommand = new AddInRelayCommand(LoadFamilyFromFile);
            MoveUpFamilyCommand = new AddInRelayCommand(MoveUpFamily);
            MoveDownFamilyCommand = new AddInRelayCommand(MoveDownFamily);
            OpenCreateSurfaceCommand = new AddInRelayCommand(OpenCreateSurface);
            RunAllGradingFamiliesCommand = new AddInRelayCommand(RunAllGradingFamilies);

            UpdateDefaultOptionSettings();
            LoadSurfaces();
            LoadFamilies();
            LoadSurfaceManagementSettings();
            UpdateSurfaceManagement();
            if (GradingFamilies.Count != 0)
            {
                SelectedFamily = GradingFamilies[0];
            }
        }

        /// <summary>
        /// Takes the families as the main window's grid holds them after an edit and checks them again.
        /// </summary>
        internal void UpdateFamilies(ObservableCollection<GradingFamilyWrapper> families)
        {
            GradingFamilies = families;
            CheckForFamilyErrors(GradingFamilies);
        }
    }
}
