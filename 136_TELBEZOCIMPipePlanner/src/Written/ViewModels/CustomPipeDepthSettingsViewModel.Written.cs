using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using TELBEZO.CIM.PipePlanner.Wrappers;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    /// <summary>
    /// The depth table's start (written: the pieces hold none) and the names the options window calls it by.
    /// </summary>
    public partial class CustomPipeDepthSettingsViewModel
    {
        /// <summary>The rows are wrappers around copies of the saved ranges, so editing leaves the settings alone until saved.</summary>
        public CustomPipeDepthSettingsViewModel() : base(Commands.CivilAddIn, "Custom pipe depth settings")
        {
            _depthRanges = new ObservableCollection<DepthRangeWrapper>(UserSettings.Default.DepthRangeSettings.Select(r => new DepthRangeWrapper(r.Clone())));
            _selectedDepthRanges = new ArrayList();
            AddDepthRangeCommand = new AddInRelayCommand(AddDepthRange, null, this, "adding a depth range");
            DeleteSelectedDepthRangesCommand = new AddInRelayCommand(DeleteSelectedDepthRanges, CanDeleteSelectedDepthRanges, this, "deleting depth ranges");
        }

        internal bool IsDepthRangesUpdated() => HasChanges();

        internal void UpdateUserSettings() => SaveSettings();
    }
}
