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
    public partial class EditPerpendicularViewModel : CivilViewModelBase
    {
        public EditPerpendicularViewModel(MainViewModel mainViewModel, GradingFamilyWrapper gradingFamily, CivilDocument civilDoc, SurfaceManagementSettingsWrapper surfaceSettings)
            : base(Commands.CivilAddIn, "Perpendicular Grading Family", new Win32WinFormWrapper(MainWindow.Instance))
        {
            MainViewModel = mainViewModel;
            GradingFamily = gradingFamily;
            CivilDoc = civilDoc;
            _surfaceSettings = surfaceSettings;
            AllSurfaces = new ObservableCollection<ComboBoxItemSurface>();
            AllLines = new ObservableCollection<ComboBoxItemSurface>();
            AnchorOptions = new ObservableCollection<string>();

            ParentLineSelectionCommand = new AddInRelayCommand(ParentLineSelection);
            ClearParentLineSelectionCommand = new AddInRelayCommand(ClearParentLineSelection);
            ZoomToGradingFamilyCommand = new AddInRelayCommand(ZoomToGradingFamily);
            RangeSelectionMethodChangedCommand = new AddInRelayCommand(RangeSelectionMethodChanged);
            SelectMinStationByUserCommand = new AddInRelayCommand(SelectMinStationByUser);
            SelectMaxStationByUserCommand = new AddInRelayCommand(SelectMaxStationByUser);
            LinesToGradeMethodChangedCommand = new AddInRelayCommand(LinesToGradeMethodChanged);
            OpenChildFormattingCommand = new AddInRelayCommand(OpenChildFormatting);
            OpenChildStationSettingsCommand = new AddInRelayCommand(OpenChildStationSettings);
            ChildLineSelectionCommand = new AddInRelayCommand(ChildLineSelection);
            TargetLineSelectionCommand = new AddInRelayCommand(TargetLineSelection);
            ClearTargetLineSelectionCommand = new AddInRelayCommand(ClearTargetLineSelection);
            OpenGradeExistingSettingsCommand = new AddInRelayCommand(OpenGradeExistingSettings);
            ClearChildLineSelectionCommand = new AddInRelayCommand(ClearChildLineSelection);
            OpenDaylightFrequencySettingsCommand = new AddInRelayCommand(OpenDaylightFrequencySettings);
            AddCreateParallelFormatCommand = new AddInRelayCommand(AddCreateParallelFormat);
            AddChildFeatureLineCommand = new AddInRelayCommand(AddChildFeatureLine);
            RemoveChildFeatureLineCommand = new AddInRelayCommand(RemoveChildFeatureLine);
            CopyChildFeatureLineCommand = new AddInRelayCommand(CopyChildFeatureLine);
            MoveUpChildFeatureLineCommand = new AddInRelayCommand(MoveUpChildFeatureLine);
            MoveDownChildFeatureLineCommand = new AddInRelayCommand(MoveDownChildFeatureLine);
            OpenSlopeSettingsCommand = new AddInRelayCommand(OpenSlopeSettings);
            OpenBreaklineSettingsCommand = new AddInRelayCommand(OpenBreaklineSettings);
            RunCommand = new AddInRelayCommand(Run);

            LoadSurfaces();
            LoadAnchorOptions();
        }
    }
}
