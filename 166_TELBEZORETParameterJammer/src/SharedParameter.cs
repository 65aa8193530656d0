/*
 * Describes one shared parameter: its name, its data type name with the Revit ParameterType
 * derived from it, its ids, GUID and duplicate flag. It also holds the status strings that
 * SharedParameterMapping compares against. ToString returns the name, so list controls show it.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ParameterJammer
{
    public partial class SharedParameter
    {
        #region constants

        /// <summary>
        /// Status values are plain static strings compared by value with string.Equals. UnMapped
        /// holds the text "User Mapped", the status SharedParameterMapping gives when the chosen
        /// name differs from the suggested one.
        /// </summary>
        internal static string ToDelete = "To Delete";
        internal static string Ignore = "Ignore";
        internal static string New = "New";
        internal static string NotMapped = "Not Mapped";
        internal static string Mapped = "Mapped";
        internal static string UnMapped = "User Mapped";

        #endregion constants

        #region properties

        internal string Name;
        internal ParameterType ParameterType;
        internal int ParameterId;
        internal int GroupId;
        internal bool IsDuplicate;
        internal string StringParameterType;
        internal string GUID;
        #endregion properties

        /// <summary>
        /// Constructor for the Shared Parameter class, which is used to fill the ultragrid.
        /// </summary>
        internal SharedParameter(string Name, string DataTypeName, int ParameterId, int GroupID, string GUID, bool IsDuplicate)
        {
            this.Name = Name;
            this.StringParameterType = DataTypeName;
            // Derived from the type name stored on the line above, so StringParameterType must be
            // assigned before this line.
            this.ParameterType = ParameterJammer.GetParameterType(StringParameterType);
            this.ParameterId = ParameterId;
            this.IsDuplicate = IsDuplicate;
            this.GUID = GUID;
            this.GroupId = GroupID;
        }

        /// <summary>
        /// Overrides the ToString(), for proper displaying on collections displaying SharedParameters
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
