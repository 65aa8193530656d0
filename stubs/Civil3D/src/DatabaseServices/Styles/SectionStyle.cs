// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionStyle: a style with its display styles per view and component.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class SectionStyle : StyleBase
    {
        public DisplayStyle GetDisplayStyleSection(SectionDisplayStyleSectionType type) => GetDisplayStyle("Section." + type);
    }
}
