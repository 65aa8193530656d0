// Stand-in for Revit's Autodesk.Revit.DB.ViewSection (members SheetAssistant calls): making a section or a detail view.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class ViewSection
    {
        public static ViewSection CreateSection(Document document, ElementId viewFamilyTypeId, BoundingBoxXYZ sectionBox) => Make(document, viewFamilyTypeId, ViewType.Section, "Section");

        public static ViewSection CreateDetail(Document document, ElementId viewFamilyTypeId, BoundingBoxXYZ sectionBox) => Make(document, viewFamilyTypeId, ViewType.Detail, "Detail");

        /// <summary>Adds a view of the type named by the kind and the first number no view has.</summary>
        private static ViewSection Make(Document document, ElementId viewFamilyTypeId, ViewType viewType, string kind)
        {
            if (!(document.GetElement(viewFamilyTypeId) is ViewFamilyType)) throw new Exceptions.ArgumentException("The id is not a view family type of the document.");
            int number = 1;
            while (document.Elements.OfType<View>().Any(v => v.Name == kind + " " + number)) number++;
            return document.Add(new ViewSection { Name = kind + " " + number, ViewType = viewType, TypeId = viewFamilyTypeId });
        }
    }
}
