// Stand-in for Autodesk.Civil.DatabaseServices.Pipe (members PartsSwapper calls): its outer size, and the section it
// takes when switched to another pipe.
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Pipe
    {
        [JsonIgnore] public double OuterDiameterOrHeight => InnerHeight + 2 * WallThickness;

        protected override void TakeDimensions(Part part)
        {
            var pipe = (Pipe)part;
            InnerDiameterOrWidth = pipe.InnerDiameterOrWidth;
            InnerHeight = pipe.InnerHeight;
            WallThickness = pipe.WallThickness;
        }
    }
}
