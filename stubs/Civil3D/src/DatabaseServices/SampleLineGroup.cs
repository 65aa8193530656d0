// Stand-in for Autodesk.Civil.DatabaseServices.SampleLineGroup: its COM counterpart gives the alignment.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Interop.Common;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public class SampleLineGroup : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = string.Empty;
        public ObjectId ParentAlignmentId { get; set; }

        [JsonIgnore] public object AcadObject => new AeccSampleLineGroupObject(ObjectId, ParentAlignmentId);

        /// <summary>COM counterpart of a sample line group (stand-in).</summary>
        public class AeccSampleLineGroupObject : AcadObject
        {
            internal AeccSampleLineGroupObject(ObjectId id, ObjectId alignment) : base(id) { AlignmentId = new AcadObject(alignment); }
            public AcadObject AlignmentId { get; }
        }
    }
}
