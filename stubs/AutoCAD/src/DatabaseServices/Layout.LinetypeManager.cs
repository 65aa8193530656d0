// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Layout (member LinetypeManager calls): whether it is the
// model layout (the one that shows model space), not a paper-space layout.
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Layout
    {
        [JsonIgnore]
        public bool ModelType => LayoutName == ModelLayoutName;
    }
}
