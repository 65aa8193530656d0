// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PointStyle: its marker and its display styles per view and component.
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class PointStyle
    {
        public PointMarkerDisplayType MarkerType { get; set; }
        public string MarkerSymbolName { get; set; } = string.Empty;
        public CustomMarkerType CustomMarkerStyle { get; set; }
        public Dictionary<string, DisplayStyle> DisplayStyles { get; set; } = new Dictionary<string, DisplayStyle>();

        private DisplayStyle Get(string key)
        {
            Database?.Touch(this);
            if (!DisplayStyles.TryGetValue(key, out var style)) DisplayStyles[key] = style = new DisplayStyle();
            return style;
        }

        public DisplayStyle GetDisplayStylePlan(PointDisplayStyleType type) => Get("Plan." + type);
        public DisplayStyle GetDisplayStyleModel(PointDisplayStyleType type) => Get("Model." + type);
        public DisplayStyle GetDisplayStyleProfile() => Get("Profile");
        public DisplayStyle GetDisplayStyleSection() => Get("Section");
    }
}
