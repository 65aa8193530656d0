// Stand-in for Revit's Autodesk.Revit.DB.FillPattern (members the BIM Automation API calls): the pattern's name, that
// of its element.
namespace Autodesk.Revit.DB
{
    public partial class FillPattern
    {
        public string Name { get; set; }
    }
}
