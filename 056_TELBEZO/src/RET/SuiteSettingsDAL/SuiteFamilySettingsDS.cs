using System;
using System.Data;

namespace TELBEZO.RET.SuiteSettingsDAL
{
    /// <summary>
    /// Typed data set of a suite's shared settings, read from its .settings file: the global switches,
    /// the directory groups allowed each feature, and the groups allowed each named ribbon button.
    /// </summary>
    [Serializable]
    public class SuiteFamilySettingsDS : DataSet
    {
        public SuiteFamilySettingsDS()
        {
            DataSetName = "SuiteFamilySettingsDS";
            Tables.Add(GlobalSetting = new GlobalSettingDataTable());
            Tables.Add(AllowBorrowingAFloatingLicense = new AllowBorrowingAFloatingLicenseDataTable());
            Tables.Add(AllowChangingLicensingSettings = new AllowChangingLicensingSettingsDataTable());
            Tables.Add(ShowUnspecifiedRibbonButtons = new ShowUnspecifiedRibbonButtonsDataTable());
            Tables.Add(AllowDownloadingLatestInstaller = new AllowDownloadingLatestInstallerDataTable());
            Tables.Add(AllowBuyNow = new AllowBuyNowDataTable());
            Tables.Add(AllowChangingTheSuiteEdition = new AllowChangingTheSuiteEditionDataTable());
            Tables.Add(RibbonButton = new RibbonButtonDataTable());
            Tables.Add(RibbonButtonActiveDirectoryGroup = new RibbonButtonActiveDirectoryGroupDataTable());
            Relations.Add(RibbonButtonGroupRelationName, RibbonButton.IDColumn, RibbonButtonActiveDirectoryGroup.RibbonButtonIDColumn);
        }

        internal const string RibbonButtonGroupRelationName = "RibbonButton_RibbonButtonActiveDirectoryGroup";

        public GlobalSettingDataTable GlobalSetting { get; private set; }
        public AllowBorrowingAFloatingLicenseDataTable AllowBorrowingAFloatingLicense { get; private set; }
        public AllowChangingLicensingSettingsDataTable AllowChangingLicensingSettings { get; private set; }
        public ShowUnspecifiedRibbonButtonsDataTable ShowUnspecifiedRibbonButtons { get; private set; }
        public AllowDownloadingLatestInstallerDataTable AllowDownloadingLatestInstaller { get; private set; }
        public AllowBuyNowDataTable AllowBuyNow { get; private set; }
        public AllowChangingTheSuiteEditionDataTable AllowChangingTheSuiteEdition { get; private set; }
        public RibbonButtonDataTable RibbonButton { get; private set; }
        public RibbonButtonActiveDirectoryGroupDataTable RibbonButtonActiveDirectoryGroup { get; private set; }

        /// <summary>Base of the tables: typed rows made by the row type's (DataRowBuilder) constructor.</summary>
        public abstract class Table<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            protected Table(string name)
            {
                TableName = name;
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            public TRow this[int index]
            {
                get { return (TRow)Rows[index]; }
            }

            protected DataColumn AddColumn(string name, Type type)
            {
                DataColumn column = new DataColumn(name, type) { AllowDBNull = false };
                Columns.Add(column);
                return column;
            }

            protected TRow Add(params object[] values)
            {
                TRow row = (TRow)NewRow();
                for (int i = 0; i < values.Length; i++)
                {
                    row[i + (Columns[0].AutoIncrement ? 1 : 0)] = values[i];
                }
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance()
            {
                return (DataTable)Activator.CreateInstance(GetType());
            }

            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return (DataRow)Activator.CreateInstance(typeof(TRow), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new object[] { builder }, null);
            }
        }

        public class GlobalSettingDataTable : Table<GlobalSettingRow>
        {
            public GlobalSettingDataTable() : base("GlobalSetting")
            {
                AddColumn("AllowManualRibbonButtonVisibilityChanging", typeof(bool));
                AddColumn("UseActiveDirectoryForRibbonButtonVisiblity", typeof(bool));
            }

            public GlobalSettingRow AddGlobalSettingRow(bool allowManualRibbonButtonVisibilityChanging, bool useActiveDirectoryForRibbonButtonVisiblity)
            {
                return Add(allowManualRibbonButtonVisibilityChanging, useActiveDirectoryForRibbonButtonVisiblity);
            }
        }

        public class GlobalSettingRow : DataRow
        {
            internal GlobalSettingRow(DataRowBuilder builder) : base(builder)
            {
            }

            public bool AllowManualRibbonButtonVisibilityChanging
            {
                get { return (bool)this["AllowManualRibbonButtonVisibilityChanging"]; }
                set { this["AllowManualRibbonButtonVisibilityChanging"] = value; }
            }

            public bool UseActiveDirectoryForRibbonButtonVisiblity
            {
                get { return (bool)this["UseActiveDirectoryForRibbonButtonVisiblity"]; }
                set { this["UseActiveDirectoryForRibbonButtonVisiblity"] = value; }
            }
        }

        /// <summary>Base of the one-column tables of groups allowed a feature.</summary>
        public abstract class GroupTable<TRow> : Table<TRow> where TRow : DataRow
        {
            protected GroupTable(string name, string groupColumnName) : base(name)
            {
                AddColumn(groupColumnName, typeof(string));
            }

            protected TRow AddGroup(string groupName)
            {
                return Add(groupName);
            }
        }

        public class AllowBorrowingAFloatingLicenseDataTable : GroupTable<AllowBorrowingAFloatingLicenseRow>
        {
            public AllowBorrowingAFloatingLicenseDataTable() : base("AllowBorrowingAFloatingLicense", "ActiveDirectoryGroupName") { }
            public AllowBorrowingAFloatingLicenseRow AddAllowBorrowingAFloatingLicenseRow(string activeDirectoryGroupName) { return AddGroup(activeDirectoryGroupName); }
        }

        public class AllowChangingLicensingSettingsDataTable : GroupTable<AllowChangingLicensingSettingsRow>
        {
            public AllowChangingLicensingSettingsDataTable() : base("AllowChangingLicensingSettings", "ActiveDirectoryGroupName") { }
            public AllowChangingLicensingSettingsRow AddAllowChangingLicensingSettingsRow(string activeDirectoryGroupName) { return AddGroup(activeDirectoryGroupName); }
        }

        public class ShowUnspecifiedRibbonButtonsDataTable : GroupTable<ShowUnspecifiedRibbonButtonsRow>
        {
            public ShowUnspecifiedRibbonButtonsDataTable() : base("ShowUnspecifiedRibbonButtons", "ActiveDirectoryGroupName") { }
            public ShowUnspecifiedRibbonButtonsRow AddShowUnspecifiedRibbonButtonsRow(string activeDirectoryGroupName) { return AddGroup(activeDirectoryGroupName); }
        }

        public class AllowDownloadingLatestInstallerDataTable : GroupTable<AllowDownloadingLatestInstallerRow>
        {
            public AllowDownloadingLatestInstallerDataTable() : base("AllowDownloadingLatestInstaller", "ActiveDirectoryUserGroupName") { }
            public AllowDownloadingLatestInstallerRow AddAllowDownloadingLatestInstallerRow(string activeDirectoryUserGroupName) { return AddGroup(activeDirectoryUserGroupName); }
        }

        public class AllowBuyNowDataTable : GroupTable<AllowBuyNowRow>
        {
            public AllowBuyNowDataTable() : base("AllowBuyNow", "ActiveDirectoryUserGroupName") { }
            public AllowBuyNowRow AddAllowBuyNowRow(string activeDirectoryUserGroupName) { return AddGroup(activeDirectoryUserGroupName); }
        }

        public class AllowChangingTheSuiteEditionDataTable : GroupTable<AllowChangingTheSuiteEditionRow>
        {
            public AllowChangingTheSuiteEditionDataTable() : base("AllowChangingTheSuiteEdition", "ActiveDirectoryUserGroupName") { }
            public AllowChangingTheSuiteEditionRow AddAllowChangingTheSuiteEditionRow(string activeDirectoryUserGroupName) { return AddGroup(activeDirectoryUserGroupName); }
        }

        public class GroupRow : DataRow
        {
            internal GroupRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ActiveDirectoryGroupName
            {
                get { return (string)this["ActiveDirectoryGroupName"]; }
            }
        }

        public class UserGroupRow : DataRow
        {
            internal UserGroupRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ActiveDirectoryUserGroupName
            {
                get { return (string)this["ActiveDirectoryUserGroupName"]; }
            }
        }

        public class AllowBorrowingAFloatingLicenseRow : GroupRow { internal AllowBorrowingAFloatingLicenseRow(DataRowBuilder builder) : base(builder) { } }
        public class AllowChangingLicensingSettingsRow : GroupRow { internal AllowChangingLicensingSettingsRow(DataRowBuilder builder) : base(builder) { } }
        public class ShowUnspecifiedRibbonButtonsRow : GroupRow { internal ShowUnspecifiedRibbonButtonsRow(DataRowBuilder builder) : base(builder) { } }
        public class AllowDownloadingLatestInstallerRow : UserGroupRow { internal AllowDownloadingLatestInstallerRow(DataRowBuilder builder) : base(builder) { } }
        public class AllowBuyNowRow : UserGroupRow { internal AllowBuyNowRow(DataRowBuilder builder) : base(builder) { } }
        public class AllowChangingTheSuiteEditionRow : UserGroupRow { internal AllowChangingTheSuiteEditionRow(DataRowBuilder builder) : base(builder) { } }

        public class RibbonButtonDataTable : Table<RibbonButtonRow>
        {
            public RibbonButtonDataTable() : base("RibbonButton")
            {
                IDColumn = new DataColumn("ID", typeof(int)) { AutoIncrement = true, AutoIncrementSeed = 1 };
                Columns.Add(IDColumn);
                PrimaryKey = new[] { IDColumn };
                AddColumn("Name", typeof(string));
            }

            public DataColumn IDColumn { get; private set; }

            public RibbonButtonRow AddRibbonButtonRow(string name)
            {
                return Add(name);
            }
        }

        public class RibbonButtonRow : DataRow
        {
            internal RibbonButtonRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Name
            {
                get { return (string)this["Name"]; }
            }

            public RibbonButtonActiveDirectoryGroupRow[] GetRibbonButtonActiveDirectoryGroupRows()
            {
                return Array.ConvertAll(GetChildRows(RibbonButtonGroupRelationName), r => (RibbonButtonActiveDirectoryGroupRow)r);
            }
        }

        public class RibbonButtonActiveDirectoryGroupDataTable : Table<RibbonButtonActiveDirectoryGroupRow>
        {
            public RibbonButtonActiveDirectoryGroupDataTable() : base("RibbonButtonActiveDirectoryGroup")
            {
                RibbonButtonIDColumn = AddColumn("RibbonButtonID", typeof(int));
                AddColumn("ActiveDirectoryGroupName", typeof(string));
            }

            public DataColumn RibbonButtonIDColumn { get; private set; }

            public RibbonButtonActiveDirectoryGroupRow AddRibbonButtonActiveDirectoryGroupRow(RibbonButtonRow parentRibbonButtonRow, string activeDirectoryGroupName)
            {
                return Add(parentRibbonButtonRow["ID"], activeDirectoryGroupName);
            }
        }

        public class RibbonButtonActiveDirectoryGroupRow : GroupRow
        {
            internal RibbonButtonActiveDirectoryGroupRow(DataRowBuilder builder) : base(builder)
            {
            }
        }
    }
}
