// Stand-in for Revit's Autodesk.Revit.DB.ImportInstance (members InvisibilityAdvisor calls): in which views the import shows, as written in the document file (everywhere when absent).
namespace Autodesk.Revit.DB
{
    public partial class ImportInstance
    {
        public FamilyElementVisibility Visibility { get; set; }

        public FamilyElementVisibility GetVisibility() => Visibility;
    }
}
