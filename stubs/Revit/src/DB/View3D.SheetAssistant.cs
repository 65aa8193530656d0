// Stand-in for Revit's Autodesk.Revit.DB.View3D (members SheetAssistant calls): perspective views.
namespace Autodesk.Revit.DB
{
    public partial class View3D
    {
        public bool IsPerspective { get; set; }

        /// <summary>Adds a perspective 3D view of the view type, looking as the isometric one does.</summary>
        public static View3D CreatePerspective(Document document, ElementId viewFamilyTypeId)
        {
            View3D view = CreateIsometric(document, viewFamilyTypeId);
            view.IsPerspective = true;
            return view;
        }
    }
}
