// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStyleTextComponent: a text component of a label style (owned
// by the style): its name and contents
// ({ "$type": "LabelStyleTextComponent", "OwnerId": 60, "Name": "Station", "Text": { "Contents": { "Value": "STA" } } }).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class LabelStyleTextComponent : DBObject
    {
        public string Name { get; set; } = string.Empty;
        public TextComponent Text { get; set; } = new TextComponent();

        public class TextComponent
        {
            public PropertyString Contents { get; set; } = new PropertyString();
        }
    }
}
