// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SurveyFigureStyle: a figure style with a display style per view and component.
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class SurveyFigureStyle : StyleBase
    {
        public Dictionary<string, DisplayStyle> DisplayStyles { get; set; } = new Dictionary<string, DisplayStyle>();

        private DisplayStyle Get(string key)
        {
            Database?.Touch(this);
            if (!DisplayStyles.TryGetValue(key, out var style)) DisplayStyles[key] = style = new DisplayStyle();
            return style;
        }

        public DisplayStyle GetDisplayStylePlan(SurveyFigureDisplayType type) => Get("Plan." + type);
        public DisplayStyle GetDisplayStyleModel(SurveyFigureDisplayType type) => Get("Model." + type);
        public DisplayStyle GetDisplayStyleProfile(SurveyFigureProfileDisplayType type) => Get("Profile." + type);
        public DisplayStyle GetDisplayStyleSection(SurveyFigureSectionDisplayType type) => Get("Section." + type);
    }
}
