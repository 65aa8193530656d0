/*
 * Holds a named set of Civil 3D label styles in a string-keyed dictionary that starts empty, with
 * both fields public.
 */
using System.Collections.Generic;
using Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.C3D.LayerStyles
{
    public class BandDetailsStyleSet
    {
        public Dictionary<string, LabelStyle> LabelStyles;
        public string Name;

        public BandDetailsStyleSet(string name)
        {
            Name = name;
            LabelStyles = new Dictionary<string, LabelStyle>();
        }

        public override string ToString()
        {
            // Converts to its name alone; the styles it holds don't appear.
            return Name;
        }
    }
}
