// Stand-in for Autodesk.Civil.DatabaseServices.Structure (members PartsSwapper calls): its inner size, which it takes
// when switched to another structure.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class Structure
    {
        public double InnerDiameterOrWidth { get; set; }

        protected override void TakeDimensions(Part part) => InnerDiameterOrWidth = ((Structure)part).InnerDiameterOrWidth;
    }
}
