// Stand-in for Autodesk.Civil.Settings.SettingsGeneral: the drawing's general default label styles, kept in the drawing.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public class SettingsGeneral : DBObject
    {
        public SettingsStyles Styles { get; set; } = new SettingsStyles();

        public class SettingsStyles
        {
            public PropertyString NoteLabel { get; set; } = new PropertyString();
            public PropertyObjectId CurveLabelStyleId { get; set; } = new PropertyObjectId();
            public PropertyObjectId LineLabelStyleId { get; set; } = new PropertyObjectId();
        }
    }
}
