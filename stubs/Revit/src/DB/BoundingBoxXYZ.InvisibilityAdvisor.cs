// Stand-in for Revit's Autodesk.Revit.DB.BoundingBoxXYZ (members InvisibilityAdvisor calls): the box's own coordinates (the model's, unless set).
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class BoundingBoxXYZ
    {
        [JsonIgnore]
        public Transform Transform { get; set; } = Transform.Identity;
    }
}
