/*
 * Shows the program's stored default settings in a dialog and writes them back when the user
 * confirms. The constructor reads each value from the shared object returned by
 * UserSettings.GetSettings() into the designer's controls. The OK handler copies every control
 * back onto that same object, then calls HandleChanges and closes. Cancel closes without touching
 * the settings, so edits made in the dialog are discarded.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.CIM.CorridorMapper.Classes;

namespace TELBEZO.CIM.CorridorMapper
{
    internal partial class OptionsForm : Form
    {

        internal OptionsForm()
        {
            InitializeComponent();

            // Any exception while loading is swallowed, so the dialog still opens; controls not
            // yet assigned when it happens keep their designer defaults.
            try
            {
                this.checkBox_RememberLastSizeAndPosition.Checked = UserSettings.GetSettings().RememberLastWindowSizeAndPosition;
                this.checkBox_DefaultConfirmTargetsBeforeAssigning.Checked = UserSettings.GetSettings().DefaultConfirmTargetsBeforeAssigning;
                this.checkBox_DefaultXrefLayersProcessed.Checked = UserSettings.GetSettings().DefaultXrefLayersIncluded;

                // The list holds AssignmentMethod members. The stored string must match a member
                // name exactly, or Enum.Parse throws and the remaining loads are skipped.
                this.comboBox_DefaultAssignmentMethod.DataSource = Enum.GetValues(typeof(AssignmentMethod));
                this.comboBox_DefaultAssignmentMethod.SelectedItem = (AssignmentMethod)Enum.Parse(typeof(AssignmentMethod), UserSettings.GetSettings().DefaultAssignmentMethod);

                // Only members whose numeric value is below 3 are offered here, so a member with
                // value 3 is left out. The slope and elevation list below shows every member.
                this.comboBox_DefaultTargetToOptionWidthOffset.DataSource = Enum.GetValues(typeof(TargetToOption))
                    .Cast<TargetToOption>()
                    .Where(r => (int)r < 3)
                    .ToArray();
                this.comboBox_DefaultTargetToOptionWidthOffset.SelectedItem = (TargetToOption)Enum.Parse(typeof(TargetToOption), UserSettings.GetSettings().DefaultTargetToOptionWidthOffset);

                this.comboBox_DefaultTargetToOptionSlopeElevation.DataSource = Enum.GetValues(typeof(TargetToOption));
                this.comboBox_DefaultTargetToOptionSlopeElevation.SelectedItem = (TargetToOption)Enum.Parse(typeof(TargetToOption), UserSettings.GetSettings().DefaultTargetToOptionSlopeElevation);
                
                this.checkBox_DefaultSameSideAsSubassembly.Checked = UserSettings.GetSettings().DefaultSameSideAsSubassembly;
                this.checkBox_DefaultPolylinesIncluded.Checked = UserSettings.GetSettings().DefaultPolylinesIncluded;
                this.checkBox_DefaultAlignmentsIncluded.Checked = UserSettings.GetSettings().DefaultAlignmentsIncluded;
                this.checkBox_DefaultFeatureLinesIncluded.Checked = UserSettings.GetSettings().DefaultFeatureLinesIncluded;
                this.checkBox_DefaultProfilesIncluded.Checked = UserSettings.GetSettings().DefaultProfilesIncluded;
                this.checkBox_DefaultSurveyFigures.Checked = UserSettings.GetSettings().DefaultSurveyFiguresIncluded;
                this.checkBox_Default3DPolylinesIncluded.Checked = UserSettings.GetSettings().Default3DPolylinesIncluded;
            }
            catch { }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is written to the settings object on this path.
                this.Close();
            }
            catch (Exception ex)
            {
                Common.DisplayError(ex, "Error closing the 'Options' window.", this);
            }
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            try
            {
                UserSettings.GetSettings().RememberLastWindowSizeAndPosition = this.checkBox_RememberLastSizeAndPosition.Checked;
                UserSettings.GetSettings().DefaultConfirmTargetsBeforeAssigning = this.checkBox_DefaultConfirmTargetsBeforeAssigning.Checked;
                UserSettings.GetSettings().DefaultXrefLayersIncluded = this.checkBox_DefaultXrefLayersProcessed.Checked;
                // Saves the selected item's displayed text, which for an enum item is its member
                // name, so the constructor's Enum.Parse can read it back the next time the dialog
                // opens.
                UserSettings.GetSettings().DefaultAssignmentMethod = this.comboBox_DefaultAssignmentMethod.Text;

                UserSettings.GetSettings().DefaultTargetToOptionWidthOffset = this.comboBox_DefaultTargetToOptionWidthOffset.Text;
                UserSettings.GetSettings().DefaultTargetToOptionSlopeElevation = this.comboBox_DefaultTargetToOptionSlopeElevation.Text;

                UserSettings.GetSettings().DefaultSameSideAsSubassembly = this.checkBox_DefaultSameSideAsSubassembly.Checked;
                UserSettings.GetSettings().DefaultPolylinesIncluded = this.checkBox_DefaultPolylinesIncluded.Checked;
                UserSettings.GetSettings().DefaultAlignmentsIncluded = this.checkBox_DefaultAlignmentsIncluded.Checked;
                UserSettings.GetSettings().DefaultFeatureLinesIncluded = this.checkBox_DefaultFeatureLinesIncluded.Checked;
                UserSettings.GetSettings().DefaultProfilesIncluded = this.checkBox_DefaultProfilesIncluded.Checked;
                UserSettings.GetSettings().DefaultSurveyFiguresIncluded = this.checkBox_DefaultSurveyFigures.Checked;
                UserSettings.GetSettings().Default3DPolylinesIncluded = this.checkBox_Default3DPolylinesIncluded.Checked;

                // Called only after every value is assigned, so it acts on the complete set. A
                // throw here or earlier shows the error and leaves the dialog open.
                UserSettings.GetSettings().HandleChanges();

                this.Close();
            }
            catch(Exception ex)
            {
                Common.DisplayError(ex, "Error processing 'Options' changes.", this);
            }
        }
    }
}
