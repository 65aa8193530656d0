// Stand-in for Revit's Autodesk.Revit.DB.View3D: a 3D view: its section box and orientation.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class View3D : View
    {
        public View3D() { ViewType = ViewType.ThreeD; }

        public bool IsSectionBoxActive { get; set; }

        public BoundingBoxXYZ SectionBox { get; set; } = new BoundingBoxXYZ();

        public BoundingBoxXYZ GetSectionBox() => SectionBox;

        public void SetSectionBox(BoundingBoxXYZ box) { SectionBox = box; }

        public void SetOrientation(ViewOrientation3D orientation)
        {
            Origin = orientation.EyePosition;
            UpDirection = orientation.UpDirection;
            ViewDirection = orientation.ForwardDirection.Negate();
            RightDirection = UpDirection.CrossProduct(ViewDirection);
        }

        /// <summary>Adds an isometric 3D view of the view type to the document.</summary>
        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId)
        {
            XYZ direction = new XYZ(1, 1, 1).Normalize();
            XYZ up = new XYZ(-1, -1, 2).Normalize();
            return document.Add(new View3D { Name = "{3D}", BuiltInCategory = BuiltInCategory.OST_Views, TypeId = viewFamilyTypeId, ViewDirection = direction, UpDirection = up, RightDirection = up.CrossProduct(direction) });
        }
    }
}
