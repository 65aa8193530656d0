/*
 * Holds a label's position plus an X and Y offset in a shape Json.NET can write and read. The
 * point is kept as three plain doubles, filled from an AutoCAD Point3d by the constructor and
 * rebuilt into a Point3d on demand.
 */
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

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
        /// A new Point3d is built from the three stored coordinates on every read, so any later
        /// change to LabelX, LabelY or LabelZ shows up at once.
        /// </summary>
        public Point3d LabelLocation => new Point3d(LabelX, LabelY, LabelZ);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurfaceSpotOffsetData(Point3d labelLocation, double xOffset, double yOffset)
        {
            // The point is split into its components here because those three properties are the
            // stored state behind LabelLocation.
            LabelX = labelLocation.X;
            LabelY = labelLocation.Y;
            LabelZ = labelLocation.Z;
            XOffset = xOffset;
            YOffset = yOffset;
        }
    }
}
