using System.Collections.ObjectModel;
using System.Linq;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls
{
    // The option pages' construction and the save each page is asked for (written from their callers, the options
    // view model and its window): each page starts from the user settings and writes them back on save.

    internal partial class DefaultSettingsViewModel
    {
        /// <summary>The precision entry kept by its name (its value is a pattern, not a number of places).</summary>
        private const string CUSTOM_PRECISION = "0";

        internal DefaultSettingsViewModel(OptionWindowViewModel parentViewModel) : base(Commands.GetAddIn(), "Defaults")
        {
            _parentViewModel = parentViewModel;
            DefaultSettings = parentViewModel.DefaultSettings;
            BrowseEarthworkSetsPathCommand = new AddInRelayCommand(BrowseEarthworkSetsPath, null, this);
        }

        internal void SaveSettings() => UpdateProperties();
    }

    internal partial class DigitFormattingSettingsViewModel
    {
        internal DigitFormattingSettingsViewModel() : base(Commands.GetAddIn(), "Digit Formatting")
        {
            DigitFormattings = UserSettings.Current.EarthworkProcessorSettings.DigitFormattings.Clone();
        }

        internal void SaveSettings() => UpdateProperties();
    }

    internal partial class ShadeSettingsViewModel
    {
        internal ShadeSettingsViewModel() : base(Commands.GetAddIn(), "Shades")
        {
            Shadings = new ObservableCollection<ShadeWrapper>(UserSettings.Current.EarthworkProcessorSettings.ShadeSettings.Select(s => new ShadeWrapper(s.Clone())));
            SelectedShadings = new ObservableCollection<ShadeWrapper>();
            AddShadingCommand = new AddInRelayCommand(AddShading, null, this);
            DeleteSelectedShadingCommand = new AddInRelayCommand(DeleteSelectedShadings, CanExecuteOnSelectedShading, this);
            MoveSelectedShadingUpCommand = new AddInRelayCommand(MoveSelectedShadingUp, CanExecuteOnSelectedShading, this);
            MoveSelectedShadingDownCommand = new AddInRelayCommand(MoveSelectedShadingDown, CanExecuteOnSelectedShading, this);
        }

        internal void SaveSettings() => SaveShadings();
    }

    internal partial class LabelAndReportSettingsViewModel
    {
        internal LabelAndReportSettingsViewModel(OptionWindowViewModel optionWindowViewModel) : base(Commands.GetAddIn(), "Labels")
        {
            _optionWindowViewModel = optionWindowViewModel;
            var settings = UserSettings.Current.EarthworkProcessorSettings.LabelSettings;
            LabelSettings = new LabelSettingsWrapper(settings.Clone());
            LabelDataColumns = new ObservableCollection<DataColumn>(settings.DataColumns.Select(c => c.Clone()));
            DisplayLabelDataColumns = LabelDataColumns.Where(c => c.IsDisplayed).OrderBy(c => c.DisplayOrder).Select(c => c.Copy()).ToList();
            LoadTextStyles();
            LoadLayers();
            AddDeleteLabelCommand = new AddInRelayCommand(AddDeleteLabel, null, this);
            MoveUpLabelCommand = new AddInRelayCommand(MoveUpLabel, IsLabelColumnSelected, this);
            MoveDownLabelCommand = new AddInRelayCommand(MoveDownLabel, IsLabelColumnSelected, this);
            FieldFormattingCommand = new AddInRelayCommand(FieldFormatting, IsLabelColumnSelected, this);
        }
    }

    internal partial class ExcelOrTableExportSettingsViewModel
    {
        internal ExcelOrTableExportSettingsViewModel(OptionWindowViewModel parentViewModel) : base(Commands.GetAddIn(), "Export")
        {
            _parentViewModel = parentViewModel;
            var settings = UserSettings.Current.EarthworkProcessorSettings.ExcelOrTableExportSettings;
            ExcelOrTableExportSettings = new ExcelOrTableExportSettingsWrapper(settings.Clone());
            ExcelOrTableExportDataColumns = new ObservableCollection<DataColumn>(settings.DataColumns.Select(c => c.Clone()));
            DisplayExcelOrTableExportDataColumns = ExcelOrTableExportDataColumns.Where(c => c.IsDisplayed).OrderBy(c => c.DisplayOrder).Select(c => c.Clone()).ToList();
            CreateTableStylesLookupProvider();
            AddDeleteExcelOrTableExportCommand = new AddInRelayCommand(AddDeleteExportData, null, this);
            MoveUpExcelOrTableExportCommand = new AddInRelayCommand(MoveUpExportData, CanMoveUpExportData, this);
            MoveDownExcelOrTableExportCommand = new AddInRelayCommand(MoveDownExportData, o => SelectedExcelOrTableExportColumn != null, this);
            FieldFormattingCommand = new AddInRelayCommand(FieldFormatting, CanFieldFormatting, this);
        }

        internal void SaveSettings() => UpdateProperties();
    }

    internal partial class SurfaceCreationSettingsViewModel
    {
        internal SurfaceCreationSettingsViewModel(OptionWindowViewModel parentViewModel) : base(Commands.GetAddIn(), "Surfaces")
        {
            _parentViewModel = parentViewModel;
            _surfaceCreationES = EarthworkProcessor.BreaklineSettings;
            CreateSurfaceFolder = UserSettings.Current.EarthworkProcessorSettings.CreateSurfaceFolder;
            // The first set stands for the defaults; the main window's sets follow it.
            var defaults = new EarthworkSetWrapper(new EarthworkSet { Name = "Default", MatchDefault = UserSettings.Current.EarthworkProcessorSettings.MatchDefault });
            SurfaceCreationEarthworkSets = new ObservableCollection<EarthworkSetWrapper>(new[] { defaults }.Concat(EarthworkSets));
            SelectedSurfaceCreationES = defaults;
            SurfacesStylesLookupProviderInit();
            OpenBreaklinesSettingsCommand = new AddInRelayCommand(OpenBreaklinesSettingsDialogCommandHandler, o => SelectedSurfaceCreationES != null, this);
            MatchDefaultCommand = new AddInRelayCommand(MatchDefaultCommandHandler, null, this);
        }
    }
}
