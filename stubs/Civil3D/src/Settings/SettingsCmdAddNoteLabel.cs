// Stand-in for Autodesk.Civil.Settings.SettingsCmdAddNoteLabel: the default style of the add-note-label command, kept in the drawing.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public class SettingsCmdAddNoteLabel : DBObject
    {
        public SettingsStyles Styles { get; set; } = new SettingsStyles();

        public class SettingsStyles
        {
            public PropertyObjectId NoteLabelStyleId { get; set; } = new PropertyObjectId();
        }
    }
}
