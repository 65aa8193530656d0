// Part of the stand-in for Autodesk.Civil.DatabaseServices.TinSurface: its breaklines.
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class TinSurface
    {
        [JsonIgnore] public SurfaceDefinitionBreaklines BreaklinesDefinition => new SurfaceDefinitionBreaklines(this);
    }
}
