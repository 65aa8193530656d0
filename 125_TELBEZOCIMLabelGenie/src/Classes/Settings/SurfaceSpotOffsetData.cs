/*
 * Stores a spot label's position as three separate coordinates plus an X and Y offset, so the five
 * [JsonProperty] members are plain doubles. The constructor splits a Point3d into LabelX, LabelY
 * and LabelZ, and LabelLocation builds a new Point3d from them on every read.
 */
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject]
    internal class SurfaceSpotOffsetData
    {
        [JsonProperty]
        public double LabelX { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        [JsonProperty]
        public double LabelY { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        [JsonProperty]
        public double LabelZ { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        [JsonProperty]
        public double XOffset { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        [JsonProperty]
        public double YOffset { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Has no setter, so the location is changed by assigning LabelX, LabelY and LabelZ; a
        /// Point3d read earlier does not follow later changes.
        /// </summary>
        public Point3d LabelLocation {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return new Point3d(LabelX, LabelY, LabelZ);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurfaceSpotOffsetData(Point3d labelLocation, double xOffset, double yOffset) {
            LabelX = labelLocation.X;
            LabelY = labelLocation.Y;
            LabelZ = labelLocation.Z;
            XOffset = xOffset;
            YOffset = yOffset;
        }
    }
}
