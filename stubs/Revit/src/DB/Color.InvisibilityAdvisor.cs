// Stand-in for Revit's Autodesk.Revit.DB.Color (members InvisibilityAdvisor calls): the invalid colour, meaning "no colour".
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Color
    {
        public static Color InvalidColorValue => new Color(0, 0, 0) { invalid = true };

        [JsonProperty("Invalid", DefaultValueHandling = DefaultValueHandling.Ignore)]
        private bool invalid;
    }
}
