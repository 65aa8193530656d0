// Stand-in for Revit's Autodesk.Revit.DB.ViewPlan (members FireRating calls): making a plan view of a level.
namespace Autodesk.Revit.DB
{
    public partial class ViewPlan
    {
        public static ViewPlan Create(Document document, ElementId viewFamilyTypeId, ElementId levelId)
        {
            ViewFamilyType type = document.GetElement(viewFamilyTypeId) as ViewFamilyType;
            Level level = document.GetElement(levelId) as Level;
            if (type == null || level == null) throw new Exceptions.ArgumentException("The view family type or the level is not valid.");
            ViewType viewType = type.ViewFamily == ViewFamily.CeilingPlan ? ViewType.CeilingPlan : type.ViewFamily == ViewFamily.FloorPlan ? ViewType.FloorPlan : ViewType.EngineeringPlan;
            return document.Add(new ViewPlan { Name = level.Name, BuiltInCategory = BuiltInCategory.OST_Views, ViewType = viewType, GenLevelId = levelId, TypeId = viewFamilyTypeId });
        }
    }
}
