/*
 * Carries a start and end depth, serialized by Json.NET with every public member included, and
 * copied field by field through Clone.
 */
using Newtonsoft.Json;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    [JsonObject(MemberSerialization.OptOut)]
    public class DepthRange
    {
        public double RangeStart { get; set; }
        public double RangeEnd { get; set; }

        internal DepthRange Clone()
        {
            return new DepthRange() { RangeStart = this.RangeStart, RangeEnd = this.RangeEnd };
        }
    }
}
