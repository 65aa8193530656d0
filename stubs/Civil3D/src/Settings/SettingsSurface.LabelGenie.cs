// Stand-in for Autodesk.Civil.Settings.SettingsSurface: the default label styles of surfaces (LabelGenie).
namespace Autodesk.Civil.Settings
{
    public partial class SettingsSurface
    {
        public SurfaceContourLabeling ContourLabeling { get; set; } = new SurfaceContourLabeling();

        public partial class SurfaceStyles
        {
            public PropertyString Marker { get; set; } = new PropertyString();
            public PropertyString SurfaceSlopeLabel { get; set; } = new PropertyString();
            public PropertyString SurfaceSpotElevationLabel { get; set; } = new PropertyString();
            public PropertyObjectId SurfaceSlopeLabelStyleId { get; set; } = new PropertyObjectId();
            public PropertyObjectId SurfaceSpotElevationLabelStyleId { get; set; } = new PropertyObjectId();
        }

        public class SurfaceContourLabeling
        {
            public PropertyString SurfaceContourLabelStyleMajor { get; set; } = new PropertyString();
            public PropertyString SurfaceContourLabelStyleMinor { get; set; } = new PropertyString();
            public PropertyString SurfaceContourLabelStyleUserDefined { get; set; } = new PropertyString();
            public PropertyObjectId SurfaceContourLabelStyleIdMajor { get; set; } = new PropertyObjectId();
            public PropertyObjectId SurfaceContourLabelStyleIdMinor { get; set; } = new PropertyObjectId();
            public PropertyObjectId SurfaceContourLabelStyleIdUserDefined { get; set; } = new PropertyObjectId();
        }
    }
}
