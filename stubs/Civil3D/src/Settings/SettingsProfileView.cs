// Stand-in for Autodesk.Civil.Settings.SettingsProfileView: the default label styles of profile views, kept in the drawing.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public class SettingsProfileView : DBObject
    {
        public SettingsStyles Styles { get; set; } = new SettingsStyles();

        public class SettingsStyles
        {
            public PropertyString MarkerStyle { get; set; } = new PropertyString();
            public PropertyObjectId ProfileStationAndElevationLabelStyleId { get; set; } = new PropertyObjectId();
            public PropertyObjectId ProfileDepthLabelStyleId { get; set; } = new PropertyObjectId();
        }
    }
}
