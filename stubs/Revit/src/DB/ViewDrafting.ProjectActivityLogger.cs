// Stand-in for Revit's Autodesk.Revit.DB.ViewDrafting: a drafting view.
namespace Autodesk.Revit.DB
{
    public partial class ViewDrafting : View
    {
        public static ViewDrafting Create(Document document, ElementId viewFamilyTypeId)
        {
            if (!(document.GetElement(viewFamilyTypeId) is ViewFamilyType)) throw new Exceptions.ArgumentException("The id is not a view family type.");
            return document.Add(new ViewDrafting { ViewType = ViewType.DraftingView, TypeId = viewFamilyTypeId, Name = "Drafting View" });
        }
    }
}
