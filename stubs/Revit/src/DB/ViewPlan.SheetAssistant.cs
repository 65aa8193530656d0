// Stand-in for Revit's Autodesk.Revit.DB.ViewPlan (members SheetAssistant calls): making an area plan.
namespace Autodesk.Revit.DB
{
    public partial class ViewPlan
    {
        public static ViewPlan CreateAreaPlan(Document document, ElementId areaSchemeId, ElementId levelId)
        {
            Level level = document.GetElement(levelId) as Level;
            if (!(document.GetElement(areaSchemeId) is AreaScheme) || level == null) throw new Exceptions.ArgumentException("The area scheme or the level is not valid.");
            return document.Add(new ViewPlan { Name = level.Name, ViewType = ViewType.AreaPlan, GenLevelId = levelId, AreaSchemeId = areaSchemeId });
        }
    }
}
