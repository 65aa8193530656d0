/*
 * Holds one named parameter's identity (name, GUID, data type, shared and family flags) together
 * with a set of boolean check results, storing values only and computing nothing.
 */
namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class CustomParameter
    {
        public string Name { get; set; }
        public string GUID { get; set; }
        public bool IsShared { get; set; }
        public bool IsFamily { get; set; }
        /// <summary>
        /// Every flag from here down is a plain settable bool, so a flag that is never assigned
        /// reads as false.
        /// </summary>
        public bool MissingInMasterFile { get; set; }
        public bool NameGuidAndTypeMatches { get; set; }
        public string DataType { get; set; }
        public bool ContainsInvalidParts { get; set; }
        public bool IsGroupedProperly { get; set; }
        public bool IsPrefixedWithValidName { get; set; }
        public bool IsGroupedInOtherParameterGroup { get; set; }
        public bool IsDiffGuid { get; set; }
        public bool IsSameGuidDiffName { get; set; }
        public bool IsDiffDataType { get; set; }
    }
}
