/*
 * Holds six surface-style references, one per named surface slot, as raw handle numbers so the
 * object serializes to JSON as plain longs. Instances come from the empty constructor (used for
 * deserialization and by Clone), from one default style handle, or by copying another instance.
 * Clone and the copy constructor give the same result.
 */
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    [JsonObject(MemberSerialization.OptOut)]
    public class SurfacesStyles
    {
        public SurfacesStyles()
        {
        }

        /// <summary>
        /// Every slot receives the same Handle.Value. A handle whose value is 42 stores 42 in all
        /// six properties.
        /// </summary>
        public SurfacesStyles(Autodesk.AutoCAD.DatabaseServices.Handle defaultSurfaceStyle)
        {
            SubgradeDepthSurface = defaultSurfaceStyle.Value;
            SubgradeTINSurface = defaultSurfaceStyle.Value;
            SubgradeVolSurface = defaultSurfaceStyle.Value;
            EarthworkSurface = defaultSurfaceStyle.Value;
            StrippingDepthSurface = defaultSurfaceStyle.Value;
            StrippingVolSurface = defaultSurfaceStyle.Value;
        }

        public SurfacesStyles(SurfacesStyles surfacesStyles)
        {
            SubgradeDepthSurface = surfacesStyles.SubgradeDepthSurface;
            SubgradeTINSurface = surfacesStyles.SubgradeTINSurface;
            SubgradeVolSurface = surfacesStyles.SubgradeVolSurface;
            EarthworkSurface = surfacesStyles.EarthworkSurface;
            StrippingDepthSurface = surfacesStyles.StrippingDepthSurface;
            StrippingVolSurface = surfacesStyles.StrippingVolSurface;
        }

        /// <summary>
        /// Each property holds a Handle.Value. Handles are unique only inside one drawing database,
        /// so these numbers only mean something for the drawing they came from.
        /// </summary>
        public long SubgradeDepthSurface { get; set; }
        public long SubgradeTINSurface { get; set; }
        public long SubgradeVolSurface { get; set; }
        public long EarthworkSurface { get; set; }
        public long StrippingDepthSurface { get; set; }
        public long StrippingVolSurface { get; set; }

        internal SurfacesStyles Clone()
        {
            return new SurfacesStyles
            {
                SubgradeDepthSurface = this.SubgradeDepthSurface,
                SubgradeTINSurface = this.SubgradeTINSurface,
                SubgradeVolSurface = this.SubgradeVolSurface,
                EarthworkSurface = this.EarthworkSurface,
                StrippingDepthSurface = this.StrippingDepthSurface,
                StrippingVolSurface = this.StrippingVolSurface
            };
        }
    }
}
