using System;
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    /// <summary>
    /// The breakline options an earthwork set builds its subgrade depth surface with (written from its callers;
    /// the defaults are those of AutoGrader's breakline settings).
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class BreaklineSettings
    {
        public BreaklineSettings()
        {
        }

        public BreaklineSettings(BreaklineSettings settings)
        {
            SuppDistanceCheck = settings.SuppDistanceCheck;
            SuppDistance = settings.SuppDistance;
            SuppMidOrdDistance = settings.SuppMidOrdDistance;
            WeedingDistanceCheck = settings.WeedingDistanceCheck;
            WeedingDistance = settings.WeedingDistance;
            WeedingAngleCheck = settings.WeedingAngleCheck;
            WeedingAngle = settings.WeedingAngle;
        }

        public bool SuppDistanceCheck { get; set; }
        public double SuppDistance { get; set; } = 25.0;
        public double SuppMidOrdDistance { get; set; } = 1.0;
        public bool WeedingDistanceCheck { get; set; }
        public double WeedingDistance { get; set; } = 25.0;
        public bool WeedingAngleCheck { get; set; }
        public double WeedingAngle { get; set; } = 5.0;

        internal BreaklineSettings Clone() => new BreaklineSettings(this);

        public override bool Equals(object obj)
        {
            return obj is BreaklineSettings other &&
                   SuppDistanceCheck == other.SuppDistanceCheck &&
                   SuppDistance.Equals(other.SuppDistance) &&
                   SuppMidOrdDistance.Equals(other.SuppMidOrdDistance) &&
                   WeedingDistanceCheck == other.WeedingDistanceCheck &&
                   WeedingDistance.Equals(other.WeedingDistance) &&
                   WeedingAngleCheck == other.WeedingAngleCheck &&
                   WeedingAngle.Equals(other.WeedingAngle);
        }

        public override int GetHashCode() => SuppDistance.GetHashCode() ^ SuppMidOrdDistance.GetHashCode() ^ WeedingDistance.GetHashCode() ^ WeedingAngle.GetHashCode();
    }
}
