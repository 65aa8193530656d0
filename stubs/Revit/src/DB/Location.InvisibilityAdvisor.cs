// Stand-in for Revit's Autodesk.Revit.DB.Location (members InvisibilityAdvisor calls): moving the element.
namespace Autodesk.Revit.DB
{
    public partial class Location
    {
        public virtual bool Move(XYZ translation)
        {
            X += translation.X;
            Y += translation.Y;
            Z += translation.Z;
            return true;
        }
    }
}
