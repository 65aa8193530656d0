/*
 * Serializable colour band that maps the range RangeStart to RangeEnd onto a Color. OptOut writes
 * every public property, and Clone builds a Shade with the same three values.
 */
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    [JsonObject(MemberSerialization.OptOut)]
    public class Shade
    {
        #region Properties

        public double RangeStart { get; set; }
        public double RangeEnd { get; set; }
        public Color Color { get; set; }

        #endregion Properties

        internal Shade Clone()
        {
            return new Shade
            {
                RangeStart = this.RangeStart,
                RangeEnd = this.RangeEnd,
                Color = this.Color
            };
        }
    }
}
