using System;
using System.Data;
using System.IO;

namespace TELBEZO.Util.EmailTools
{
    /// <summary>
    /// Typed data set of a user's SMTP settings, kept in an XML file. The server and port are the
    /// setting that points mail at an SMTP server (this machine's loopback address in a test).
    /// </summary>
    [Serializable]
    public class SMTPSettingsDS : DataSet
    {
        private SMTPSettingsDataTable tableSMTPSettings;

        public SMTPSettingsDS()
        {
            DataSetName = "SMTPSettingsDS";
            tableSMTPSettings = new SMTPSettingsDataTable();
            Tables.Add(tableSMTPSettings);
        }

        public SMTPSettingsDataTable SMTPSettings
        {
            get { return tableSMTPSettings; }
        }

        /// <summary>
        /// Replaces the rows with one row of default settings (no server, port 25, no authentication).
        /// </summary>
        public void Initialize(string productName, string applicationDisplayName)
        {
            if (string.IsNullOrWhiteSpace(productName))
            {
                throw new ArgumentNullException(nameof(productName));
            }
            SMTPSettings.Clear();
            SMTPSettingsRow row = SMTPSettings.NewSMTPSettingsRow();
            row.ProductName = productName;
            row.ApplicationDisplayName = applicationDisplayName ?? string.Empty;
            SMTPSettings.AddSMTPSettingsRow(row);
            AcceptChanges();
        }

        /// <summary>Writes the settings to the XML file, creating its folder.</summary>
        public void Save(string productName, string filePath)
        {
            if (string.IsNullOrWhiteSpace(productName))
            {
                throw new ArgumentNullException(nameof(productName));
            }
            string folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(folder);
            AcceptChanges();
            WriteXml(filePath, XmlWriteMode.IgnoreSchema);
        }

        /// <summary>
        /// Reads the settings file; a file without a settings row gets the default row for the product.
        /// </summary>
        /// <param name="fileIsReadOnly">true when the file can't be written back.</param>
        public static SMTPSettingsDS Load(string productName, string filePath, out bool fileIsReadOnly)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("The SMTP settings file was not found.", filePath);
            }
            SMTPSettingsDS ds = new SMTPSettingsDS();
            ds.ReadXml(filePath, XmlReadMode.IgnoreSchema);
            if (ds.SMTPSettings.Count == 0)
            {
                ds.Initialize(productName, productName);
            }
            ds.AcceptChanges();
            fileIsReadOnly = !DataFileIsWriteable(filePath);
            return ds;
        }

        /// <summary>
        /// True when the file (or, if it does not exist yet, its folder) can be written.
        /// </summary>
        public static bool DataFileIsWriteable(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    if ((File.GetAttributes(filePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        return false;
                    }
                    using (new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                    }
                    return true;
                }
                string folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
                if (!Directory.Exists(folder))
                {
                    return false;
                }
                string probe = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public class SMTPSettingsDataTable : TypedTableBase<SMTPSettingsRow>
        {
            public SMTPSettingsDataTable()
            {
                TableName = "SMTPSettings";
                ProductNameColumn = AddColumn("ProductName", typeof(string), string.Empty);
                ApplicationDisplayNameColumn = AddColumn("ApplicationDisplayName", typeof(string), string.Empty);
                EmailServerColumn = AddColumn("EmailServer", typeof(string), string.Empty);
                EmailServerPortColumn = AddColumn("EmailServerPort", typeof(int), 25);
                EmailFromAddressColumn = AddColumn("EmailFromAddress", typeof(string), string.Empty);
                EmailFromDisplayTextColumn = AddColumn("EmailFromDisplayText", typeof(string), string.Empty);
                EmailServerRequiresAuthenticationColumn = AddColumn("EmailServerRequiresAuthentication", typeof(bool), false);
                EmailServerAuthUserNameColumn = AddColumn("EmailServerAuthUserName", typeof(string), string.Empty);
                EmailServerAuthPasswordColumn = AddColumn("EmailServerAuthPassword", typeof(string), string.Empty);
                EmailServerSendUsingSSLColumn = AddColumn("EmailServerSendUsingSSL", typeof(bool), false);
            }

            private DataColumn AddColumn(string name, Type type, object defaultValue)
            {
                DataColumn column = new DataColumn(name, type) { AllowDBNull = false, DefaultValue = defaultValue };
                Columns.Add(column);
                return column;
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            public DataColumn ProductNameColumn { get; private set; }
            public DataColumn ApplicationDisplayNameColumn { get; private set; }
            public DataColumn EmailServerColumn { get; private set; }
            public DataColumn EmailServerPortColumn { get; private set; }
            public DataColumn EmailFromAddressColumn { get; private set; }
            public DataColumn EmailFromDisplayTextColumn { get; private set; }
            public DataColumn EmailServerRequiresAuthenticationColumn { get; private set; }
            public DataColumn EmailServerAuthUserNameColumn { get; private set; }
            public DataColumn EmailServerAuthPasswordColumn { get; private set; }
            public DataColumn EmailServerSendUsingSSLColumn { get; private set; }

            public SMTPSettingsRow this[int index]
            {
                get { return (SMTPSettingsRow)Rows[index]; }
            }

            public SMTPSettingsRow NewSMTPSettingsRow()
            {
                return (SMTPSettingsRow)NewRow();
            }

            public void AddSMTPSettingsRow(SMTPSettingsRow row)
            {
                Rows.Add(row);
            }

            protected override DataTable CreateInstance()
            {
                return new SMTPSettingsDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(SMTPSettingsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SMTPSettingsRow(builder);
            }
        }

        public class SMTPSettingsRow : DataRow
        {
            private readonly SMTPSettingsDataTable table;

            internal SMTPSettingsRow(DataRowBuilder builder) : base(builder)
            {
                table = (SMTPSettingsDataTable)Table;
            }

            public string ProductName
            {
                get { return (string)this[table.ProductNameColumn]; }
                set { this[table.ProductNameColumn] = value; }
            }

            public string ApplicationDisplayName
            {
                get { return (string)this[table.ApplicationDisplayNameColumn]; }
                set { this[table.ApplicationDisplayNameColumn] = value; }
            }

            public string EmailServer
            {
                get { return (string)this[table.EmailServerColumn]; }
                set { this[table.EmailServerColumn] = value; }
            }

            public int EmailServerPort
            {
                get { return (int)this[table.EmailServerPortColumn]; }
                set { this[table.EmailServerPortColumn] = value; }
            }

            public string EmailFromAddress
            {
                get { return (string)this[table.EmailFromAddressColumn]; }
                set { this[table.EmailFromAddressColumn] = value; }
            }

            public string EmailFromDisplayText
            {
                get { return (string)this[table.EmailFromDisplayTextColumn]; }
                set { this[table.EmailFromDisplayTextColumn] = value; }
            }

            public bool EmailServerRequiresAuthentication
            {
                get { return (bool)this[table.EmailServerRequiresAuthenticationColumn]; }
                set { this[table.EmailServerRequiresAuthenticationColumn] = value; }
            }

            public string EmailServerAuthUserName
            {
                get { return (string)this[table.EmailServerAuthUserNameColumn]; }
                set { this[table.EmailServerAuthUserNameColumn] = value; }
            }

            public string EmailServerAuthPassword
            {
                get { return (string)this[table.EmailServerAuthPasswordColumn]; }
                set { this[table.EmailServerAuthPasswordColumn] = value; }
            }

            public bool EmailServerSendUsingSSL
            {
                get { return (bool)this[table.EmailServerSendUsingSSLColumn]; }
                set { this[table.EmailServerSendUsingSSLColumn] = value; }
            }
        }
    }
}
