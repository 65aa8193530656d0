// Stand-in for Revit's Autodesk.Revit.DB.Level (members the BIM Automation API calls): a new level at an elevation,
// named "Level" and the next number no level has.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Level
    {
        public static Level Create(Document document, double elevation)
        {
            int number = 1;
            while (document.Elements.OfType<Level>().Any(l => l.Name == "Level " + number)) number++;
            return document.Add(new Level { Name = "Level " + number, Elevation = elevation, BuiltInCategory = BuiltInCategory.OST_Levels });
        }
    }
}
