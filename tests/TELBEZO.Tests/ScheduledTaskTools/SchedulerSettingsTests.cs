using System;
using System.IO;
using System.Windows.Forms;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.ScheduledTaskTools;
using Xunit;

namespace TELBEZO.Tests.ScheduledTaskTools
{
    [Collection("WinForms")]
    public class SchedulerSettingsTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "sched_" + Guid.NewGuid().ToString("N"));

        public SchedulerSettingsTests() { Directory.CreateDirectory(_dir); }

        public void Dispose() { Directory.Delete(_dir, true); }

        private static CallingAppSettingsDS CallingApp()
        {
            var ds = new CallingAppSettingsDS();
            var row = ds.AppSetting.NewAppSettingRow();
            row.AppDisplayName = "Model Compare";
            row.PipeDelimitedRevitVersionsSupported = "2022|2023";
            ds.AppSetting.AddAppSettingRow(row);
            return ds;
        }

        private static SchedulerDefaultSettingsDS Defaults(string folder)
        {
            var ds = new SchedulerDefaultSettingsDS();
            var row = ds.Settings.NewSettingsRow();
            row.SaveLogFiles = true;
            row.SaveLogFilesFolder = folder;
            row.DeleteOldLogFilesOlderThanDays = 30;
            ds.Settings.AddSettingsRow(row);
            return ds;
        }

        [Fact]
        public void SettingsForm_ShowsTheRecord_AndOkWritesTheEditsBack_ThroughTheSavedFile()
        {
            var defaults = Defaults(_dir);
            using (var form = new frmSchedulerSettings(defaults, CallingApp(), string.Empty))
            {
                form.Show();
                var ctl = (ctlConfigFileProcessingSettings)form.Controls.Find("ctlConfigFileProcessingSettings1", true)[0];
                Assert.True(ctl.FolderCheckBox.Checked);
                Assert.Equal(_dir, ctl.FolderPathTextBox.Text);
                Assert.True(ctl.LatestRevitRadioButton.Checked);

                ctl.TimeLimitCheckBox.Checked = true;
                ctl.TimeLimitTextBox.Text = "45";
                ((Button)form.Controls.Find("OkButton", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            var file = Path.Combine(_dir, "SchedulerDefaults.xml");
            defaults.Save(file);
            var row = SchedulerDefaultSettingsDS.Load(file).Settings[0];
            Assert.True(row.DeleteOldLogFiles);
            Assert.Equal(45, row.DeleteOldLogFilesOlderThanDays);
            Assert.Equal(_dir, row.SaveLogFilesFolder);
        }

        [Fact]
        public void Validation_BlocksMissingEntries_AndOnlyWarnsOfAFolderStillToBeMade()
        {
            using (var ctl = new ctlConfigFileProcessingSettings())
            {
                ctl.LoadSettings(CallingApp(), string.Empty);
                ctl.FolderCheckBox.Checked = true;
                ctl.FolderPathTextBox.Text = Path.Combine(_dir, "later");
                ctl.TimeLimitTextBox.Text = "30";
                ctl.LatestRevitRadioButton.Checked = true;
                var log = ctl.BuildValidationLog();
                Assert.Equal(0, log.GetEventCount(SeverityLevel.Error));
                Assert.Equal(1, log.GetEventCount(SeverityLevel.Warning));

                ctl.FolderPathTextBox.Text = " ";
                ctl.EmailCheckBox.Checked = true;
                ctl.EmailTextBox.Text = string.Empty;
                ctl.SpecificRevitRadioButton.Checked = true;
                ctl.RevitPathTextBox.Text = string.Empty;
                Assert.Equal(3, ctl.BuildValidationLog().GetEventCount(SeverityLevel.Error));
            }
        }

        [Fact]
        public void Validation_TakesARevitExeOfAnyCase_AndOnlyWarnsThatItIsMissing()
        {
            using (var ctl = new ctlConfigFileProcessingSettings())
            {
                ctl.LoadSettings(CallingApp(), string.Empty);
                ctl.TimeLimitTextBox.Text = "30";
                ctl.SpecificRevitRadioButton.Checked = true;
                ctl.RevitPathTextBox.Text = Path.Combine(_dir, "Revit.exe");
                var log = ctl.BuildValidationLog();
                Assert.Equal(0, log.GetEventCount(SeverityLevel.Error));
                Assert.Equal(1, log.GetEventCount(SeverityLevel.Warning));
            }
        }

        [Fact]
        public void SettingsForm_RefusesAnythingButOneRecord()
        {
            var none = new SchedulerDefaultSettingsDS();
            Assert.Throws<Exception>(() => new frmSchedulerSettings(none, CallingApp(), string.Empty));
            Assert.Throws<ArgumentNullException>(() => new frmSchedulerSettings(null, CallingApp(), string.Empty));
            Assert.ThrowsAny<Exception>(() => new ctlConfigFileProcessingSettings().LoadSettings(new CallingAppSettingsDS(), string.Empty));
        }
    }
}
