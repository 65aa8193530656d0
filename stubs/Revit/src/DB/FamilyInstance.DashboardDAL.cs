// Stand-in for Revit's Autodesk.Revit.DB.FamilyInstance (members the dashboard DAL calls): flipping, orientation, visibility,
// space and structural properties, as written in the document file.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class FamilyInstance
    {
        public bool CanFlipFacing { get; set; }
        public bool CanFlipHand { get; set; }
        public bool CanFlipWorkPlane { get; set; }
        public bool CanRotate { get; set; }
        public bool FacingFlipped { get; set; }
        public bool HandFlipped { get; set; }
        public XYZ FacingOrientation { get; set; }
        public XYZ HandOrientation { get; set; }
        public bool Invisible { get; set; }
        public bool IsSlantedColumn { get; set; }
        public bool IsWorkPlaneFlipped { get; set; }
        public bool Mirrored { get; set; }
        public ElementId StructuralMaterialId { get; set; } = ElementId.InvalidElementId;
        public Structure.StructuralMaterialType StructuralMaterialType { get; set; } = Structure.StructuralMaterialType.Undefined;
        public Structure.StructuralType StructuralType { get; set; } = Structure.StructuralType.NonStructural;
        public Structure.StructuralInstanceUsage StructuralUsage { get; set; } = Structure.StructuralInstanceUsage.Undefined;

        /// <summary>Space id per phase id, as written in the document file.</summary>
        public Dictionary<long, ElementId> SpaceIds { get; set; } = new Dictionary<long, ElementId>();

        [JsonIgnore]
        public Mechanical.Space Space => get_Space(Document?.Phases.LastOrDefault());

        public Mechanical.Space get_Space(Phase phase)
        {
            if (phase == null || !SpaceIds.TryGetValue(phase.Id.Value, out ElementId spaceId)) return null;
            return Document?.GetElement(spaceId) as Mechanical.Space;
        }
    }
}
