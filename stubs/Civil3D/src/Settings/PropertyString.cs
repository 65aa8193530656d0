// Stand-in for Autodesk.Civil.Settings.PropertyString: a setting that holds a text (a default style's name).
namespace Autodesk.Civil.Settings
{
    public class PropertyString : Property<string>
    {
        public PropertyString() { }
        public PropertyString(string value) : base(value) { }
    }
}
