using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.FireRating
{
    /// <summary>
    /// Views the jobs work in.
    /// </summary>
    internal static class Views
    {
        /// <summary>
        /// A floor plan of the document, or a new one of its first level (the caller's transaction must be open).
        /// </summary>
        internal static ViewPlan FindOrCreateFloorPlanView(Document doc)
        {
            ViewPlan viewPlan = new FilteredElementCollector(doc).OfClass(typeof(ViewPlan)).Cast<ViewPlan>()
                .FirstOrDefault(v => !v.IsTemplate && v.ViewType == ViewType.FloorPlan && v.GenLevel != null);
            if (viewPlan != null)
            {
                return viewPlan;
            }

            ViewFamilyType floorPlanType = new FilteredElementCollector(doc).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>().First(t => t.ViewFamily == ViewFamily.FloorPlan);
            Level level = new FilteredElementCollector(doc).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).First();
            return ViewPlan.Create(doc, floorPlanType.Id, level.Id);
        }
    }
}
