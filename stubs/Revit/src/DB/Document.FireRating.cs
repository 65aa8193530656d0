// Stand-in for Revit's Autodesk.Revit.DB.Document (members FireRating calls): the factory of its elements.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        [JsonIgnore]
        public Creation.Document Create => new Creation.Document(this);
    }
}
