using Newtonsoft.Json;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// DepthRange is a serializable simple container class for storing depth ranges to
    /// be used elsewhere.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptOut)]
    public class DepthRange
    {
        /// <summary>
        /// Nothing here requires RangeStart to be at most RangeEnd; OptOut serializes both public
        /// properties.
        /// </summary>
        public double RangeStart { get; set; }
        public double RangeEnd { get; set; }

        /// <summary>
        /// Copies both bounds into a new instance, so later edits to the copy leave the original
        /// range unchanged.
        /// </summary>
        internal DepthRange Clone()
        {
            return new DepthRange
            {
                RangeStart = RangeStart,
                RangeEnd = RangeEnd
            };
        }
    }
}
