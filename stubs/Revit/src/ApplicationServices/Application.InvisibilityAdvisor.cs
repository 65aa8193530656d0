// Stand-in for Revit's Autodesk.Revit.ApplicationServices.Application (members InvisibilityAdvisor calls): the background colour of views that use the host's colours.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public Color BackgroundColor { get; set; } = new Color(255, 255, 255);
    }
}
