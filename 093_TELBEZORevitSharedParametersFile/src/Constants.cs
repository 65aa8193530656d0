namespace TELBEZO.Revit.SharedParametersFileTools
{
    /// <summary>
    /// Texts of the comparison and list reports and the name of the embedded sample file (no file in the
    /// tree holds them).
    /// </summary>
    internal static class Constants
    {
        internal const string DataSourceOne = "File 1";
        internal const string DataSourceTwo = "File 2";
        internal const string TextGroupHeaderNameColumnName = "Group Name";
        internal const string TextGroupHeaderIDColumnName = "ID";
        internal const string TextParamHeaderNameColumnName = "Parameter Name";
        internal const string TextParamHeaderTypeColumnName = "Type";
        internal const string TextParamHeaderVisibleColumnName = "Visible";
        internal const string TextParamHeaderGUIDColumnName = "GUID";
        internal const string TextParamHeaderUserModifiableColumnName = "User Modifiable";
        internal const string TextParamHeaderTooltipColumnName = "Tooltip";
        internal const string TextParamDetailsLine1Delimiter = "-";
    }

    internal static class Resources
    {
        /// <summary>Name of the embedded sample shared parameter file (an empty file with the headers only).</summary>
        internal const string _2013_10_24SampleSharedParametersFile = "2013_10_24SampleSharedParametersFile.txt";
    }

    public partial class SharedParametersFileDS
    {
        public partial class ParameterDataTable
        {
            /// <summary>Names of the columns the comparison leaves out.</summary>
            public static string NameColumnName { get { return ResourceHost.StringTable.GetString(6606); } }
            public static string GroupIDColumnName { get { return ResourceHost.StringTable.GetString(1758); } }
        }
    }
}
