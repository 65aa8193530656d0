// Stand-in for Autodesk.Civil.Settings.SettingsSurface: the surface settings (default style, rebuild).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public partial class SettingsSurface : DBObject
    {
        public SurfaceStyles Styles { get; set; } = new SurfaceStyles();
        public SurfaceDefaults Defaults { get; set; } = new SurfaceDefaults();

        public partial class SurfaceStyles
        {
            public Property<ObjectId> SurfaceStyleId { get; set; } = new Property<ObjectId>();
        }

        public class SurfaceDefaults
        {
            public Property<bool> AutoRebuild { get; set; } = new Property<bool>(false);
        }
    }
}
