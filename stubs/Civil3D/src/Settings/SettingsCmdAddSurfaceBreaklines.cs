// Stand-in for Autodesk.Civil.Settings.SettingsCmdAddSurfaceBreaklines: the defaults of the add-breaklines command
// (distances in drawing units, the weeding angle in radians).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public class SettingsCmdAddSurfaceBreaklines : DBObject
    {
        public BreaklineDataOptions DataOptions { get; set; } = new BreaklineDataOptions();

        public class BreaklineDataOptions
        {
            public Property<bool> ApplySupplementing { get; set; } = new Property<bool>(false);
            public Property<double> SupplementingDistance { get; set; } = new Property<double>(100.0);
            public Property<double> MidOrdinateDistance { get; set; } = new Property<double>(1.0);
            public Property<bool> ApplyWeeding { get; set; } = new Property<bool>(false);
            public Property<double> WeedingDistance { get; set; } = new Property<double>(15.0);
            public Property<double> WeedingAngle { get; set; } = new Property<double>(0.0698131700797732);
        }
    }
}
