// Stand-in for Autodesk.Civil.DatabaseServices.Part: its part data and reference surface and alignment.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Part
    {
        public PartDataRecord PartData { get; set; } = new PartDataRecord();
        public ObjectId RefSurfaceId { get; set; }
        public ObjectId RefAlignmentId { get; set; }

        /// <summary>The text of a part data field ("" when the part has no such field).</summary>
        internal string FieldText(PartContextType context) => PartData.Fields.Find(f => f.Context == context)?.Value?.ToString() ?? string.Empty;
    }
}
