// Stand-in for Revit's Autodesk.Revit.DB.Settings: the settings of a document (its categories).
namespace Autodesk.Revit.DB
{
    public class Settings
    {
        internal Settings(Document document) { Categories = new Categories(document); }

        public Categories Categories { get; }
    }
}
