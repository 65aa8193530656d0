// Stand-in for Revit's Autodesk.Revit.DB.FamilyParameter (members the family utilities call): group, unit, formula,
// storage type, as written in the document file's "FamilyParameters".
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class FamilyParameter
    {
        /// <summary>(Stand-in) the group type id of the parameter; empty is the general group.</summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Group { get; set; }

        /// <summary>(Stand-in) the unit type id the parameter's values are shown in.</summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Unit { get; set; }

        /// <summary>(Stand-in) the id of the built-in parameter this stands for, if any.</summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string BuiltInParameterTypeId { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Formula { get; internal set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool IsReadOnly { get; set; }

        [JsonIgnore]
        public bool IsDeterminedByFormula => !string.IsNullOrEmpty(Formula);

        [JsonIgnore]
        public bool CanAssignFormula => !IsReadOnly;

        [JsonIgnore]
        public StorageType StorageType
        {
            get
            {
                string dataType = DataType ?? string.Empty;
                if (dataType == SpecTypeId.Int.Integer.TypeId || dataType == SpecTypeId.Boolean.YesNo.TypeId) return StorageType.Integer;
                if (dataType.Length == 0 || dataType.StartsWith("autodesk.spec:spec.string")) return StorageType.String;
                if (dataType.StartsWith("autodesk.spec.reference") || dataType.StartsWith("autodesk.revit.category.family")) return StorageType.ElementId;
                return StorageType.Double;
            }
        }

        public ForgeTypeId GetUnitTypeId() => new ForgeTypeId(Unit);
    }
}
