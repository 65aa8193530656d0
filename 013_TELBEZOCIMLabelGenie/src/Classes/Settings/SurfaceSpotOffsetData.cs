/*
 * Records where a surface spot label sits and its X and Y offsets. The location is stored as three
 * doubles so each part is a plain JSON number. LabelLocation rebuilds a Point3d from them on every
 * read.
 */
using System.Reflection;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject, Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class SurfaceSpotOffsetData
    {
        [JsonProperty]
        public double LabelX { get; set; }
        [JsonProperty]
        public double LabelY { get; set; }
        [JsonProperty]
        public double LabelZ { get; set; }
        /// <summary>
        /// Builds a new Point3d on each call. Changing LabelX, LabelY or LabelZ changes the next
        /// result.
        /// </summary>
        public Point3d LabelLocation { get => new Point3d(LabelX, LabelY, LabelZ); }

        [JsonProperty]
        public double XOffset { get; set; }
        [JsonProperty]
        public double YOffset { get; set; }

        /// <summary>
        /// The only constructor. It splits the point into its three coordinates and keeps the
        /// offsets as given.
        /// </summary>
        public SurfaceSpotOffsetData(Point3d labelLocation, double xOffset, double yOffset)
        {
            LabelX = labelLocation.X;
            LabelY = labelLocation.Y;
            LabelZ = labelLocation.Z;
            XOffset = xOffset;
            YOffset = yOffset;
        }
    }
}
