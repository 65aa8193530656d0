/*
 * Holds a named, initially empty map of display styles keyed by string; ToString returns the name
 * so the set shows by name.
 */
using Autodesk.Civil.DatabaseServices.Styles;
using System.Collections.Generic;

namespace TELBEZO.C3D.LayerStyles
{
    public class DisplayStyleSet
    {
        public Dictionary<string, DisplayStyle> DisplayStyles;
        public string Name;

        public DisplayStyleSet(string name)
        {
            Name = name;
            DisplayStyles = new Dictionary<string, DisplayStyle>();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
