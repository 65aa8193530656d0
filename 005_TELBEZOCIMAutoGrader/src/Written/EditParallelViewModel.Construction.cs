// Written from its caller, MainViewModel.OpenEditFamily (005), which opens the family's window over this view model:
// the main view model, a copy of the family, the Civil document and the family surface's settings. The constructor makes
// the commands the window binds to and loads the lists the window offers.
using System.Collections.ObjectModel;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Handles;

namespace TELBEZO.CIM.AutoGrader
{
    public partial class EditParallelViewModel : CivilViewModelBase
    {
        public EditParallelViewModel(MainViewModel mainViewModel, GradingFamilyWrapper gradingFamily, CivilDocument civilDoc, SurfaceManagementSettingsWrapper surfaceSettings)
            : base(Commands.CivilAddIn, "Parallel Grading Family", new Win32WinFormWrapper(MainWindow.Instance))
        {
            MainViewModel = mainViewModel;
            GradingFamily = gradingFamily;
            CivilDoc = civilDoc;
            _surfaceSettings = surfaceSettings;
            AllSurfaces = new ObservableCollection<ComboBoxItemSurface>();
            AnchorOptions = new ObservableCollection<string>();

            ParentLineSelectionCommand = new AddInRelayCommand(ParentLineSelection);
            ClearParentLineSelectionCommand = new AddInRelayCommand(ClearParentLineSelection);
            ZoomToGradingFamilyCommand = new AddInRelayCommand(ZoomToGradingFamily);
            SelectMinStationByUserCommand = new AddInRelayCommand(SelectMinStationByUser);
            SelectMaxStationByUserCommand = new AddInRelayCommand(SelectMaxStationByUser);
            OpenChildFormattingCommand = new AddInRelayCommand(OpenChildFormatting);
            OpenDaylightFrequencySettingsCommand = new AddInRelayCommand(OpenDaylightFrequencySettings);
            AddChildFeatureLineCommand = new AddInRelayCommand(AddChildFeatureLine);
            RemoveChildFeatureLineCommand = new AddInRelayCommand(RemoveChildFeatureLine);
            CopyChildFeatureLineCommand = new AddInRelayCommand(CopyChildFeatureLine);
            MoveUpChildFeatureLineCommand = new AddInRelayCommand(MoveUpChildFeatureLine);
            MoveDownChildFeatureLineCommand = new AddInRelayCommand(MoveDownChildFeatureLine);
            OpenBreaklineSettingsCommand = new AddInRelayCommand(OpenBreaklineSettings);
            RunCommand = new AddInRelayCommand(Run);

            LoadSurfaces();
            LoadAnchorOptions();
            CheckChildLineSurface();
        }
    }
}
