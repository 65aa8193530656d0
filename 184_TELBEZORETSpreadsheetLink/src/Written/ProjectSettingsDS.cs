// ProjectSettingsDS: the named settings kept in the project (each a UserSettings2DS as XML), in its plainest form.
using System.Data;

namespace TELBEZO.RET.SpreadsheetLink
{
    public class ProjectSettingsDS : DataSet
    {
        public ProjectSettingsDS()
        {
            DataSetName = "ProjectSettingsDS";
            Tables.Add(Setting = new SettingDataTable());
        }

        public SettingDataTable Setting { get; }

        public class SettingDataTable : TypedTable<SettingRow>
        {
            public SettingDataTable() : base("Setting", b => new SettingRow(b), "Name", typeof(string), "UserSettingsDatasetAsXml", typeof(string)) { Key("Name"); }
            public SettingRow AddSettingRow(string Name, string UserSettingsDatasetAsXml) => AddWith(Name, UserSettingsDatasetAsXml);
            public SettingRow FindByName(string Name) => FindWith(Name);
        }

        public class SettingRow : TypedRow
        {
            internal SettingRow(DataRowBuilder b) : base(b) { }
            public string Name { get => Get<string>("Name"); set => Set("Name", value); }
            public string UserSettingsDatasetAsXml { get => Get<string>("UserSettingsDatasetAsXml"); set => Set("UserSettingsDatasetAsXml", value); }
        }
    }
}
