// Stand-in for Revit's Autodesk.Revit.DB.Wall: a wall; its type is its TypeId.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Wall : Element
    {
        [JsonIgnore]
        public WallType WallType
        {
            get => Document?.GetElement(TypeId) as WallType;
            set => ChangeTypeId(value.Id);
        }
    }
}
