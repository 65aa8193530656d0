using System;
using System.Data;

namespace TELBEZO.RET.SuiteSettingsDAL
{
    /// <summary>
    /// Tables of the user settings data set (its schema is built in SuiteFamilyUserSettingsDS.Designer.cs):
    /// per suite, the current user's decided permissions and the ribbon buttons found allowed or denied.
    /// Table and relation names are the hidden strings the schema uses.
    /// </summary>
    public partial class SuiteFamilyUserSettingsDS
    {
        private void OnTablesCollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            // A removed table or relation leaves the typed fields pointing at it: bind them again.
            if (e.Action == System.ComponentModel.CollectionChangeAction.Remove)
            {
                InitVars();
            }
        }

        /// <summary>Base of the tables: copies a read table's settings and binds its columns.</summary>
        public abstract class SettingsTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            protected SettingsTable(int nameId)
            {
                TableName = ResourceStrings.LookupTable.GetString(nameId);
                BuildColumns();
                BindColumns();
            }

            protected SettingsTable(DataTable table)
            {
                TableName = table.TableName;
                CaseSensitive = table.CaseSensitive;
                Locale = table.Locale;
                Namespace = table.Namespace;
                Prefix = table.Prefix;
                MinimumCapacity = table.MinimumCapacity;
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            public TRow this[int index]
            {
                get { return (TRow)Rows[index]; }
            }

            public DataColumn SuiteFamilyNameColumn { get; private set; }

            protected DataColumn AddColumn(string name, Type type, bool allowNull)
            {
                DataColumn column = new DataColumn(name, type) { AllowDBNull = allowNull };
                Columns.Add(column);
                return column;
            }

            protected virtual void BuildColumns()
            {
                AddColumn("SuiteFamilyName", typeof(string), false);
            }

            protected virtual void BindColumns()
            {
                SuiteFamilyNameColumn = Columns["SuiteFamilyName"];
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

        public class SuiteFamilyDataTable : SettingsTable<SuiteFamilyRow>
        {
            public SuiteFamilyDataTable() : base(3342)
            {
                PrimaryKey = new[] { SuiteFamilyNameColumn };
            }

            internal SuiteFamilyDataTable(DataTable table) : base(table)
            {
            }

            internal void InitVars()
            {
                BindColumns();
            }

            public SuiteFamilyRow AddSuiteFamilyRow(string suiteFamilyName)
            {
                SuiteFamilyRow row = (SuiteFamilyRow)NewRow();
                row.SuiteFamilyName = suiteFamilyName;
                Rows.Add(row);
                return row;
            }

            public SuiteFamilyRow FindBySuiteFamilyName(string suiteFamilyName)
            {
                return (SuiteFamilyRow)Rows.Find(suiteFamilyName);
            }

            protected override DataTable CreateInstance()
            {
                return new SuiteFamilyDataTable();
            }
        }

        public class SuiteFamilyCurrentUserPermissionDataTable : SettingsTable<SuiteFamilyCurrentUserPermissionRow>
        {
            internal static readonly string[] PermissionNames =
            {
                "AllowedToBorrowAFloatingLicense", "AllowedToChangeLicenseSettings", "AllowedToUseUnspecifiedRibbonButtons",
                "AllowedToDownloadLatestInstaller", "AllowedToChangeSuiteEdition", "AllowedToBuyNow"
            };

            public SuiteFamilyCurrentUserPermissionDataTable() : base(3368)
            {
            }

            internal SuiteFamilyCurrentUserPermissionDataTable(DataTable table) : base(table)
            {
            }

            internal void InitializeColumns()
            {
                BindColumns();
            }

            protected override void BuildColumns()
            {
                base.BuildColumns();
                foreach (string name in PermissionNames)
                {
                    AddColumn(name, typeof(bool), true);
                }
            }

            public SuiteFamilyCurrentUserPermissionRow AddSuiteFamilyCurrentUserPermissionRow(SuiteFamilyRow parentSuiteFamilyRow,
                bool allowedToBorrowAFloatingLicense, bool allowedToChangeLicenseSettings, bool allowedToUseUnspecifiedRibbonButtons,
                bool allowedToDownloadLatestInstaller, bool allowedToChangeSuiteEdition, bool allowedToBuyNow)
            {
                SuiteFamilyCurrentUserPermissionRow row = (SuiteFamilyCurrentUserPermissionRow)NewRow();
                row.ItemArray = new object[]
                {
                    parentSuiteFamilyRow.SuiteFamilyName, allowedToBorrowAFloatingLicense, allowedToChangeLicenseSettings,
                    allowedToUseUnspecifiedRibbonButtons, allowedToDownloadLatestInstaller, allowedToChangeSuiteEdition, allowedToBuyNow
                };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance()
            {
                return new SuiteFamilyCurrentUserPermissionDataTable();
            }
        }

        /// <summary>Base of the tables of ribbon buttons decided for the current user.</summary>
        public abstract class ButtonsTable<TRow> : SettingsTable<TRow> where TRow : DataRow
        {
            protected ButtonsTable(int nameId) : base(nameId)
            {
            }

            protected ButtonsTable(DataTable table) : base(table)
            {
            }

            public DataColumn ButtonNameColumn { get; private set; }

            protected override void BuildColumns()
            {
                base.BuildColumns();
                AddColumn("ButtonName", typeof(string), false);
            }

            protected override void BindColumns()
            {
                base.BindColumns();
                ButtonNameColumn = Columns["ButtonName"];
            }

            protected TRow AddButtonRow(SuiteFamilyRow parentSuiteFamilyRow, string buttonName)
            {
                TRow row = (TRow)NewRow();
                row[SuiteFamilyNameColumn] = parentSuiteFamilyRow.SuiteFamilyName;
                row[ButtonNameColumn] = buttonName;
                Rows.Add(row);
                return row;
            }
        }

        public class SuiteFamilyCurrentUserButtonsDeniedDataTable : ButtonsTable<SuiteFamilyCurrentUserButtonsDeniedRow>
        {
            public SuiteFamilyCurrentUserButtonsDeniedDataTable() : base(3436)
            {
            }

            internal SuiteFamilyCurrentUserButtonsDeniedDataTable(DataTable table) : base(table)
            {
            }

            internal void InitColumns()
            {
                BindColumns();
            }

            public SuiteFamilyCurrentUserButtonsDeniedRow AddSuiteFamilyCurrentUserButtonsDeniedRow(SuiteFamilyRow parentSuiteFamilyRow, string buttonName)
            {
                return AddButtonRow(parentSuiteFamilyRow, buttonName);
            }

            protected override DataTable CreateInstance()
            {
                return new SuiteFamilyCurrentUserButtonsDeniedDataTable();
            }
        }

        public class SuiteFamilyCurrentUserButtonsAllowedDataTable : ButtonsTable<SuiteFamilyCurrentUserButtonsAllowedRow>
        {
            public SuiteFamilyCurrentUserButtonsAllowedDataTable() : base(3510)
            {
            }

            internal SuiteFamilyCurrentUserButtonsAllowedDataTable(DataTable table) : base(table)
            {
            }

            internal void InitializeColumns()
            {
                BindColumns();
            }

            public SuiteFamilyCurrentUserButtonsAllowedRow AddSuiteFamilyCurrentUserButtonsAllowedRow(SuiteFamilyRow parentSuiteFamilyRow, string buttonName)
            {
                return AddButtonRow(parentSuiteFamilyRow, buttonName);
            }

            protected override DataTable CreateInstance()
            {
                return new SuiteFamilyCurrentUserButtonsAllowedDataTable();
            }
        }

        public class SuiteFamilyRow : DataRow
        {
            internal SuiteFamilyRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string SuiteFamilyName
            {
                get { return (string)this["SuiteFamilyName"]; }
                set { this["SuiteFamilyName"] = value; }
            }

            public SuiteFamilyCurrentUserPermissionRow[] GetSuiteFamilyCurrentUserPermissionRows()
            {
                return Children<SuiteFamilyCurrentUserPermissionRow>(3586);
            }

            public SuiteFamilyCurrentUserButtonsDeniedRow[] GetSuiteFamilyCurrentUserButtonsDeniedRows()
            {
                return Children<SuiteFamilyCurrentUserButtonsDeniedRow>(3686);
            }

            public SuiteFamilyCurrentUserButtonsAllowedRow[] GetSuiteFamilyCurrentUserButtonsAllowedRows()
            {
                return Children<SuiteFamilyCurrentUserButtonsAllowedRow>(3790);
            }

            private T[] Children<T>(int relationId) where T : DataRow
            {
                DataRelation relation = Table.DataSet.Relations[ResourceStrings.LookupTable.GetString(relationId)];
                return Array.ConvertAll(GetChildRows(relation), r => (T)r);
            }
        }

        public class SuiteFamilyCurrentUserPermissionRow : DataRow
        {
            internal SuiteFamilyCurrentUserPermissionRow(DataRowBuilder builder) : base(builder)
            {
            }

            public bool AllowedToBorrowAFloatingLicense { get { return Get("AllowedToBorrowAFloatingLicense"); } set { this["AllowedToBorrowAFloatingLicense"] = value; } }
            public bool AllowedToChangeLicenseSettings { get { return Get("AllowedToChangeLicenseSettings"); } set { this["AllowedToChangeLicenseSettings"] = value; } }
            public bool AllowedToUseUnspecifiedRibbonButtons { get { return Get("AllowedToUseUnspecifiedRibbonButtons"); } set { this["AllowedToUseUnspecifiedRibbonButtons"] = value; } }
            public bool AllowedToDownloadLatestInstaller { get { return Get("AllowedToDownloadLatestInstaller"); } set { this["AllowedToDownloadLatestInstaller"] = value; } }
            public bool AllowedToChangeSuiteEdition { get { return Get("AllowedToChangeSuiteEdition"); } set { this["AllowedToChangeSuiteEdition"] = value; } }
            public bool AllowedToBuyNow { get { return Get("AllowedToBuyNow"); } set { this["AllowedToBuyNow"] = value; } }

            public bool IsAllowedToBorrowAFloatingLicenseNull() { return IsNull("AllowedToBorrowAFloatingLicense"); }
            public bool IsAllowedToChangeLicenseSettingsNull() { return IsNull("AllowedToChangeLicenseSettings"); }
            public bool IsAllowedToUseUnspecifiedRibbonButtonsNull() { return IsNull("AllowedToUseUnspecifiedRibbonButtons"); }
            public bool IsAllowedToDownloadLatestInstallerNull() { return IsNull("AllowedToDownloadLatestInstaller"); }
            public bool IsAllowedToChangeSuiteEditionNull() { return IsNull("AllowedToChangeSuiteEdition"); }
            public bool IsAllowedToBuyNowNull() { return IsNull("AllowedToBuyNow"); }

            public void SetAllowedToBorrowAFloatingLicenseNull() { this["AllowedToBorrowAFloatingLicense"] = DBNull.Value; }
            public void SetAllowedToChangeLicenseSettingsNull() { this["AllowedToChangeLicenseSettings"] = DBNull.Value; }
            public void SetAllowedToUseUnspecifiedRibbonButtonsNull() { this["AllowedToUseUnspecifiedRibbonButtons"] = DBNull.Value; }
            public void SetAllowedToDownloadLatestInstallerNull() { this["AllowedToDownloadLatestInstaller"] = DBNull.Value; }
            public void SetAllowedToChangeSuiteEditionNull() { this["AllowedToChangeSuiteEdition"] = DBNull.Value; }
            public void SetAllowedToBuyNowNull() { this["AllowedToBuyNow"] = DBNull.Value; }

            private bool Get(string column)
            {
                if (IsNull(column))
                {
                    throw new StrongTypingException(string.Format("The value for column '{0}' in table '{1}' is DBNull.", column, Table.TableName), null);
                }
                return (bool)this[column];
            }
        }

        public class SuiteFamilyCurrentUserButtonsDeniedRow : DataRow
        {
            internal SuiteFamilyCurrentUserButtonsDeniedRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ButtonName
            {
                get { return (string)this["ButtonName"]; }
                set { this["ButtonName"] = value; }
            }
        }

        public class SuiteFamilyCurrentUserButtonsAllowedRow : DataRow
        {
            internal SuiteFamilyCurrentUserButtonsAllowedRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ButtonName
            {
                get { return (string)this["ButtonName"]; }
                set { this["ButtonName"] = value; }
            }
        }
    }
}
