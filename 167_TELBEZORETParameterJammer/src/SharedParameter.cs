using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using static TELBEZO.Revit.DashboardData.DashboardDS;
using static TELBEZO.Revit.SharedParametersFileTools.SharedParametersFileDS;

namespace TELBEZO.RET.ParameterJammer
{
    public class SharedParameter
    {
        // Class Status Required    Parameter not found, user must provide name of a parameter to be used in its place.
        // Class Status Ready       A replace Ready is available to be used for future Jamming operations
        // Class Status Jammed      All targeted IDs have had the bad parameter replaced by the One Valid Replacement. Parameter ID still exists and will need manual clean up later.
        // Class Status NoMatch     No matching parameter exists in the specific family being jammed. Typo in name or doesn't exist in this family.
        // Class Status ???         Catch all - There has been a problem finding the Bad Parameter.

        internal static string DuplicateConflict = "Parameter name matches but has different properties.";
        /// <summary>
        /// Status strings are compared by exact ordinal equality in SharedParameterMapping, so
        /// changing their text changes matching.
        /// </summary>
        internal static string CanNotJamDuplicate = "Duplicate GUID, can not jam this one.";
        internal static string NoMatch = "No Match";
        internal static string RequiredStatus = "Required";
        internal static string JammedStatus = "Jammed";
        internal static string ReadyToJamStatus = "Ready To Jam";
        internal string Name { get; private set; }
        internal ForgeTypeId SpecTypeIdForSharedParamDefinition { get; private set; }
        internal string SourceSecTypeIdForSharedParamDefinition { get; set; }
        internal ForgeTypeId GroupTypeId { get; private set; }
        internal string SourceGroupTypeId { get; private set; }
        internal int GroupID;
        internal bool IsDuplicate;
        internal string DataType;
        internal string GUID;

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Builds from one shared-parameters file row; ParameterId is stored as GroupID and is not
        /// a Revit ElementId.
        /// </summary>
        internal SharedParameter(ParameterRow spRow, int ParameterId, bool IsDuplicate)
        {
            this.Name = spRow.Name;
            this.DataType = spRow.DataType;
            // May return null when the row's data type has no spec mapping; then
            // SourceSecTypeIdForSharedParamDefinition stays null too.
            this.SpecTypeIdForSharedParamDefinition = Common.ParameterJammerApp().GetSpecTypeIdForSharedParamDefinition(spRow);
            if (this.SpecTypeIdForSharedParamDefinition != null)
            {
                // Keeps the spec id without its version suffix so it can be compared against ids
                // from other sources.
                this.SourceSecTypeIdForSharedParamDefinition = TELBEZO.Revit.DashboardData.ForgeUtils.GetForgeTypeIDWithoutVersionNumber(this.SpecTypeIdForSharedParamDefinition.TypeId);
            }

            this.GroupID = ParameterId;
            this.IsDuplicate = IsDuplicate;
            this.GUID = spRow.GUID;
            // Stays null, along with SourceGroupTypeId, when the file's legacy group enum value
            // has no row in the lookup table.
            this.GroupTypeId = null;
            GroupTypeIdRow GroupTypeIdRow = Common.DashboardDS().GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue
                (spRow.GroupID);
            if (GroupTypeIdRow != null)
            {
                this.GroupTypeId = GroupTypeIdRow.GetGroupTypeId();
                this.SourceGroupTypeId = GroupTypeIdRow.TypeId;
            }
        }

        
    }
}
