// MainForm's members that pieces .ParameterMapping, .WizardHandlers and .RunAndLayout use and that no piece declares. The pieces come from versions that
// named the form's controls, state and methods differently (MainForm.cs's names, readable ones in .WizardHandlers, obfuscated ones in
// .ParameterMapping and .RunAndLayout); each such name here is another name for MainForm.cs's field or for a piece's method that does the same
// (the control's place in LayoutControls, .WizardHandlers's handlers and the calls show which).
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Infragistics.Win.UltraWinGrid;
using TELBEZO.Analytics.Shared;
using TELBEZO.RET.ParameterJammer.UserControls;

namespace TELBEZO.RET.ParameterJammer
{
    internal partial class MainForm
    {
        private AddInRevitCommandHandler _externalCommandHandler;

        // The wizard and its first page: the shared parameter file, and the schedules and families to map.
        private WizardControl wizardControl1 => AssistantWizard;
        private TextBox pathTextBox => serverTextBox;
        private Label errorLabel => label2;
        private CheckedListBox enabledCategoryTypesCheckedListBox => checkedListBox1;
        private CheckedListBox availableFamiliesCheckedListBox => checkedListBox2;

        // The second page: the mapping grid and the add-as-new choice that fills empty mappings.
        private UltraGrid parameterJamGridView => UltraGridSearchResults;
        private ComboBox importExportFormatCombobox => comboBox1;

        private StatusStrip statusStrip => StatusStrip;

        // State.
        private ref TELBEZO.Licensing.Client.LicenseManager _licenseManager => ref LicenseManager;
        private ref IAppAnalyticsClient _analyticsClient => ref AppAnalyticsClient;
        private AddInRevitCommandInfo _revitCommandInfo => OPJ;
        private ref int _currentIndex => ref PreviousWizardPageIndex;
        private ref bool _suspendCheckEvents => ref IsUpdatingControls;
        private ref KeyValuePair<string, CheckState> _lastCheckedFamilyConfigOption => ref LastItemCheckState;

        // Commands: each goes to Revit through the external event (RunAddInRevitCommand).
        private void DispatchExternalEvent(AddInRevitCommand command) => RunAddInRevitCommand(command);
        private void RaiseExternalEvent(AddInRevitCommand command) => RunAddInRevitCommand(command);
        private void MyOnActivated(AddInRevitCommand command) => RunAddInRevitCommand(command);
        private void RunRevitCommand(AddInRevitCommand command) => RunAddInRevitCommand(command);
        private void ReloadProjectData() => RunAddInRevitCommand(AddInRevitCommand.RefreshProjectData);
        private void RepopulateAvailableParameterFamilies() => RunAddInRevitCommand(AddInRevitCommand.UpdateAvailableFamilies);

        /// <summary>The handler of the form's external event (made once, for this form).</summary>
        internal AddInRevitCommandHandler GetExternalEventHandler() => _externalCommandHandler ?? (_externalCommandHandler = new AddInRevitCommandHandler(this));

        // What each command does in Revit (PostHandlerActivities' dispatch).
        private void LaunchAutomapping(Document document) => AutoMapParameters(document);
        private void RefreshProjectData(Document document) => RetrieveScheduleNames(document);
        private void RefreshSelectableFamilyData(Document document) => SetScheduleFieldParameterSelectallCheckbox(document);

        // The other pieces' names for the form's own methods.
        private void UpdateProgressBarPercentage(int percentCompleted, string labelText, bool showProgressBar) => UpdateStatusStrip(percentCompleted, labelText, showProgressBar);
        private BindingList<RevitFamily> CollectParametersListFromGrid() => BoundData();
        private BindingList<RevitFamily> GetRevitFamilies() => BoundData();
        private List<string> GetEnabledTypeCatagories() => CheckedItems();
        private void RefreshWizard() => PageControl();
        private void CloseForm() => MainForm_FormClosing();
        private void ShowAbout() => toolStripButton2_Click();
        private void AdvanceWizard() => NextButton_Click(this, System.EventArgs.Empty);

        /// <summary>Hides the form while the user picks in Revit (false) and shows it again (true).</summary>
        private void Suspend(bool visible) => Visible = visible;

        /// <summary>The mapping grid makes each mapping's replacement a drop-down list as its rows are initialized.</summary>
        private void SetupDataGrids() => UltraGridSearchResults.InitializeRow += MappingGrid_InitializeRow;
    }
}
