// Stand-in for Autodesk.Civil.DatabaseServices.PartDataField (members PartsSwapper calls): a field's name and value.
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class PartDataField
    {
        public string Name { get; set; }

        [JsonIgnore]
        public object FieldValue
        {
            get => Value;
            set => Value = value;
        }
    }
}
