using System;
using System.Data;
using System.Globalization;

namespace TELBEZO.Revit.FileReader
{
    /// <summary>
    /// Typed DataSet of what is read from Revit files: one RevitFile row a file, and the family types
    /// of a family file as FamlyType rows, children of the file's row. Written with the members its
    /// callers use.
    /// </summary>
    public class RevitFileDS : DataSet
    {
        private const string RelationName = "RevitFile_FamlyType";

        public RevitFileDS()
        {
            DataSetName = "RevitFileDS";
            RevitFile = new RevitFileDataTable();
            FamlyType = new FamlyTypeDataTable();
            Tables.Add(RevitFile);
            Tables.Add(FamlyType);
            Relations.Add(RelationName, RevitFile.Columns["ID"], FamlyType.Columns["RevitFileID"]);
        }

        public RevitFileDataTable RevitFile { get; }

        public FamlyTypeDataTable FamlyType { get; }

        private static T GetValue<T>(DataRow row, string column)
        {
            object value = row[column];
            if (value == DBNull.Value)
            {
                throw new StrongTypingException(string.Format("The value for column '{0}' in table '{1}' is DBNull.", column, row.Table.TableName), null);
            }
            return (T)value;
        }

        public class RevitFileDataTable : TypedTableBase<RevitFileRow>
        {
            internal RevitFileDataTable()
            {
                TableName = "RevitFile";
                Columns.Add("ID", typeof(string));
                Columns.Add("FullFileName", typeof(string));
                Columns.Add("DocumentTypeEnum", typeof(DocumentType));
                Columns.Add("DocumentTypeName", typeof(string));
                Columns.Add("WorkSharingModeEnum", typeof(WorkSharingMode));
                Columns.Add("WorkSharingModeName", typeof(string));
                Columns.Add("IsCentralFile", typeof(bool));
                Columns.Add("RevitProductEnum", typeof(RevitProductType));
                Columns.Add("RevitProductName", typeof(string));
                Columns.Add("RevitBuild", typeof(string));
                Columns.Add("RevitVersion", typeof(string));
                Columns.Add("OperatingSystemPlatformEnum", typeof(OperatingSystemPlatform));
                Columns.Add("OperatingSystemPlatformName", typeof(string));
                Columns.Add("BuildTimeStamp", typeof(DateTime));
                Columns.Add("LastSavedPath", typeof(string));
                Columns.Add("OpenWorksetDefault", typeof(int));
                Columns.Add("IsRevitLTFile", typeof(bool));
                Columns.Add("FileReadingErrorInformation", typeof(string));
                Columns.Add("PreviewImage", typeof(byte[]));
                Columns.Add("CentralModelPath", typeof(string));
                Columns.Add("CentralModelIdentity", typeof(string));
                Columns.Add("UserName", typeof(string));
                Columns.Add("Author", typeof(string));
                Columns.Add("LocaleWhenSaved", typeof(string));
                Columns.Add("FamilyCategory", typeof(string));
                Columns.Add("FamilyLastUpdateDateAndTime", typeof(DateTime));
                Columns.Add("FamilyTypeCount", typeof(int)).DefaultValue = 0;
                PrimaryKey = new[] { Columns["ID"] };
            }

            public int Count => Rows.Count;

            public RevitFileRow this[int index] => (RevitFileRow)Rows[index];

            public RevitFileRow NewRevitFileRow() => (RevitFileRow)NewRow();

            public void AddRevitFileRow(RevitFileRow row) => Rows.Add(row);

            protected override Type GetRowType() => typeof(RevitFileRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new RevitFileRow(builder);
        }

        public class RevitFileRow : DataRow
        {
            internal RevitFileRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ID { get => GetValue<string>(this, "ID"); set => this["ID"] = value; }
            public string FullFileName { get => GetValue<string>(this, "FullFileName"); set => this["FullFileName"] = value; }
            public DocumentType DocumentTypeEnum { get => GetValue<DocumentType>(this, "DocumentTypeEnum"); set => this["DocumentTypeEnum"] = value; }
            public string DocumentTypeName { get => GetValue<string>(this, "DocumentTypeName"); set => this["DocumentTypeName"] = value; }
            public WorkSharingMode WorkSharingModeEnum { get => GetValue<WorkSharingMode>(this, "WorkSharingModeEnum"); set => this["WorkSharingModeEnum"] = value; }
            public string WorkSharingModeName { get => GetValue<string>(this, "WorkSharingModeName"); set => this["WorkSharingModeName"] = value; }
            public bool IsCentralFile { get => GetValue<bool>(this, "IsCentralFile"); set => this["IsCentralFile"] = value; }
            public RevitProductType RevitProductEnum { get => GetValue<RevitProductType>(this, "RevitProductEnum"); set => this["RevitProductEnum"] = value; }
            public string RevitProductName { get => GetValue<string>(this, "RevitProductName"); set => this["RevitProductName"] = value; }
            public string RevitBuild { get => GetValue<string>(this, "RevitBuild"); set => this["RevitBuild"] = value; }
            public string RevitVersion { get => GetValue<string>(this, "RevitVersion"); set => this["RevitVersion"] = value; }
            public OperatingSystemPlatform OperatingSystemPlatformEnum { get => GetValue<OperatingSystemPlatform>(this, "OperatingSystemPlatformEnum"); set => this["OperatingSystemPlatformEnum"] = value; }
            public string OperatingSystemPlatformName { get => GetValue<string>(this, "OperatingSystemPlatformName"); set => this["OperatingSystemPlatformName"] = value; }
            public DateTime BuildTimeStamp { get => GetValue<DateTime>(this, "BuildTimeStamp"); set => this["BuildTimeStamp"] = value; }
            public string LastSavedPath { get => GetValue<string>(this, "LastSavedPath"); set => this["LastSavedPath"] = value; }
            public int OpenWorksetDefault { get => GetValue<int>(this, "OpenWorksetDefault"); set => this["OpenWorksetDefault"] = value; }
            public bool IsRevitLTFile { get => GetValue<bool>(this, "IsRevitLTFile"); set => this["IsRevitLTFile"] = value; }
            public string FileReadingErrorInformation { get => GetValue<string>(this, "FileReadingErrorInformation"); set => this["FileReadingErrorInformation"] = value; }
            public byte[] PreviewImage { get => GetValue<byte[]>(this, "PreviewImage"); set => this["PreviewImage"] = value; }
            public bool IsPreviewImageNull() => IsNull("PreviewImage");
            public string CentralModelPath { get => GetValue<string>(this, "CentralModelPath"); set => this["CentralModelPath"] = value; }
            public string CentralModelIdentity { get => GetValue<string>(this, "CentralModelIdentity"); set => this["CentralModelIdentity"] = value; }
            public string UserName { get => GetValue<string>(this, "UserName"); set => this["UserName"] = value; }
            public string Author { get => GetValue<string>(this, "Author"); set => this["Author"] = value; }
            public string LocaleWhenSaved { get => GetValue<string>(this, "LocaleWhenSaved"); set => this["LocaleWhenSaved"] = value; }
            public string FamilyCategory { get => GetValue<string>(this, "FamilyCategory"); set => this["FamilyCategory"] = value; }
            public DateTime FamilyLastUpdateDateAndTime { get => GetValue<DateTime>(this, "FamilyLastUpdateDateAndTime"); set => this["FamilyLastUpdateDateAndTime"] = value; }
            public int FamilyTypeCount { get => GetValue<int>(this, "FamilyTypeCount"); set => this["FamilyTypeCount"] = value; }

            // The Revit release as a number; throws for a version that is no number (e.g. "NA")
            public decimal RevitVersionAsDecimal => decimal.Parse(RevitVersion, CultureInfo.InvariantCulture);

            public bool IsFileReadingErrorInformationNull() => IsNull("FileReadingErrorInformation");
            public void SetFileReadingErrorInformationNull() => this["FileReadingErrorInformation"] = DBNull.Value;
            public bool IsCentralModelPathNull() => IsNull("CentralModelPath");
            public bool IsCentralModelIdentityNull() => IsNull("CentralModelIdentity");

            public FamlyTypeRow[] GetFamlyTypeRows() => Array.ConvertAll(GetChildRows(RelationName), r => (FamlyTypeRow)r);
        }

        public class FamlyTypeDataTable : TypedTableBase<FamlyTypeRow>
        {
            internal FamlyTypeDataTable()
            {
                TableName = "FamlyType";
                Columns.Add("RevitFileID", typeof(string));
                Columns.Add("TypeName", typeof(string));
            }

            public FamlyTypeRow AddFamlyTypeRow(RevitFileRow parentRevitFileRow, string typeName)
            {
                FamlyTypeRow row = (FamlyTypeRow)NewRow();
                row["RevitFileID"] = parentRevitFileRow.ID;
                row.TypeName = typeName;
                Rows.Add(row);
                return row;
            }

            protected override Type GetRowType() => typeof(FamlyTypeRow);

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new FamlyTypeRow(builder);
        }

        public class FamlyTypeRow : DataRow
        {
            internal FamlyTypeRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string TypeName { get => GetValue<string>(this, "TypeName"); set => this["TypeName"] = value; }
        }
    }
}
