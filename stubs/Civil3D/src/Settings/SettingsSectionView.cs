// Stand-in for Autodesk.Civil.Settings.SettingsSectionView: the default label styles of section views, kept in the drawing.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public class SettingsSectionView : DBObject
    {
        public SettingsStyles Styles { get; set; } = new SettingsStyles();

        public class SettingsStyles
        {
            public PropertyString Marker { get; set; } = new PropertyString();
            public PropertyObjectId SectionViewOffsetElevationLabelStyleId { get; set; } = new PropertyObjectId();
            public PropertyObjectId SectionViewDepthGradeLabelStyleId { get; set; } = new PropertyObjectId();
        }
    }
}
