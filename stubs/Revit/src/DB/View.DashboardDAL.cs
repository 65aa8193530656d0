// Stand-in for Revit's Autodesk.Revit.DB.View (members the dashboard DAL calls): crop box visibility and constraints
// mode, as written in the document file.
namespace Autodesk.Revit.DB
{
    public partial class View
    {
        public bool CropBoxVisible { get; set; }
        public bool RevealConstraintsMode { get; set; }
    }
}
