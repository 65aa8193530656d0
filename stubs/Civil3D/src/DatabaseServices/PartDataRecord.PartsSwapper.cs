// Stand-in for Autodesk.Civil.DatabaseServices.PartDataRecord (members PartsSwapper calls): its fields.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class PartDataRecord
    {
        [JsonIgnore] public List<PartDataField> RecordFields => Fields;
    }
}
