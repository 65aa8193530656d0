// Stand-in for Revit's Autodesk.Revit.DB.Element (members the dashboard DAL calls): the element's unique id.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        /// <summary>The element's unique id; the stand-in document finds an element by the text of its id (Document.GetElement(string)).</summary>
        [JsonIgnore]
        public string UniqueId => Id.ToString();
    }
}
