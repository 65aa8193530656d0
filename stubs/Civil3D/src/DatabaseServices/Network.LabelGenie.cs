// Stand-in for Autodesk.Civil.DatabaseServices.Network: its default label styles, a new network (its name made unique
// when taken) and pipes and structures added to it in model space (LabelGenie).
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Network
    {
        public ObjectId PipePlanLabelStyleId { get; set; }
        public ObjectId PipeProfileLabelStyleId { get; set; }
        public ObjectId StructurePlanLabelStyleId { get; set; }
        public ObjectId StructureProfileLabelStyleId { get; set; }

        public static ObjectId Create(CivilDocument document, ref string name)
        {
            var names = CivilData.Objects<Network>(document.Database).Select(n => n.Name).ToList();
            string unique = name;
            for (int i = 1; names.Contains(unique); i++) unique = name + " (" + i + ")";
            name = unique;
            return document.Database.AddObject(new Network { Name = unique }, ObjectId.Null);
        }

        public void AddLinePipe(ObjectId partFamilyId, ObjectId partSizeId, LineSegment3d line, ref ObjectId pipeId, bool applyRules)
        {
            var pipe = new Pipe { StartPoint = line.StartPoint, EndPoint = line.EndPoint };
            pipeId = AddPart(pipe, partFamilyId, partSizeId);
        }

        public void AddStructure(ObjectId partFamilyId, ObjectId partSizeId, Point3d location, double rotation, ref ObjectId structureId, bool applyRules)
        {
            var structure = new Structure { Location = location };
            structureId = AddPart(structure, partFamilyId, partSizeId);
        }

        private ObjectId AddPart(Part part, ObjectId partFamilyId, ObjectId partSizeId)
        {
            var blocks = (BlockTable)Database.BlockTableId.GetObject(OpenMode.ForRead);
            var space = (BlockTableRecord)blocks[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForWrite);
            part.NetworkId = ObjectId;
            ObjectId id = space.AppendEntity(part);
            part.SwapPartFamilyAndSize(partFamilyId, partSizeId);
            return id;
        }
    }
}
