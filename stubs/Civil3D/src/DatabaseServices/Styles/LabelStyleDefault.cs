// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStyleDefault: the default label properties of a node.
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class LabelStyleDefault
    {
        public LabelProperties Label { get; } = new LabelProperties();

        public class LabelProperties
        {
            public Property<string> TextStyle { get; } = new Property<string>("Standard");
        }
    }
}
