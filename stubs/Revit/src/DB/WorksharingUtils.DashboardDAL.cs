// Stand-in for Revit's Autodesk.Revit.DB.WorksharingUtils (members the dashboard DAL calls): the update status and the
// tooltip of an element of a workshared model (one with worksets); other models refuse both.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public static partial class WorksharingUtils
    {
        /// <summary>The stand-in's models are never behind their central model.</summary>
        public static ModelUpdatesStatus GetModelUpdatesStatus(Document document, ElementId elementId)
        {
            CheckWorkshared(document);
            return ModelUpdatesStatus.CurrentWithCentral;
        }

        /// <summary>The owner is the owner of the element's workset; creator and last editor are not kept.</summary>
        public static WorksharingTooltipInfo GetWorksharingTooltipInfo(Document document, ElementId elementId)
        {
            CheckWorkshared(document);
            Element element = document.GetElement(elementId);
            WorksetPreview workset = element == null ? null : document.Worksets.FirstOrDefault(w => w.Id.IntegerValue == element.WorksetId.IntegerValue);
            return new WorksharingTooltipInfo(string.Empty, workset?.Owner ?? string.Empty, string.Empty);
        }

        private static void CheckWorkshared(Document document)
        {
            if (document.Worksets.Count == 0) throw new Exceptions.InvalidOperationException("The document is not workshared.");
        }
    }
}
