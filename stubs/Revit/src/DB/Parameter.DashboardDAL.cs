// Stand-in for Revit's Autodesk.Revit.DB.Parameter (members the dashboard DAL calls): the unit of a measured value
// (as written in the document file) and whether the user may change it.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Parameter
    {
        /// <summary>The unit the value is shown in, for a measured value (none for others).</summary>
        [JsonProperty("UnitTypeId")]
        public string ValueUnitTypeId { get; set; }

        [JsonIgnore]
        public bool UserModifiable => !IsReadOnly;

        public ForgeTypeId GetUnitTypeId()
        {
            if (string.IsNullOrEmpty(ValueUnitTypeId)) throw new Exceptions.InvalidOperationException("The parameter has no unit.");
            return new ForgeTypeId(ValueUnitTypeId);
        }
    }
}
