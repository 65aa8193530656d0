// Part of the stand-in for Autodesk.Civil.DatabaseServices.Part (members SheetGenerator calls): where the part sits
// (a structure's location, a pipe's middle), and drawing it in a profile view or taking it out (a ProfileViewPart
// that points at both).
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Part
    {
        [JsonIgnore]
        public Point3d Position =>
            this is Structure s ? s.Location : this is Pipe p ? p.StartPoint + (p.EndPoint - p.StartPoint) * 0.5 : Point3d.Origin;

        public void AddToProfileView(ObjectId profileViewId) => ProfileViewParts.Add(Database, ObjectId, profileViewId);

        public void RemoveFromProfileView(ObjectId profileViewId) => ProfileViewParts.Remove(Database, ObjectId, profileViewId);
    }

    public abstract partial class PressurePart
    {
        public ObjectIdCollection GetProfileViewsDisplayingMe() =>
            new ObjectIdCollection(CivilData.Objects<ProfileViewPressurePart>(Database).Where(p => !p.IsErased && p.ModelPartId == ObjectId)
                                                                                       .Select(p => p.ProfileViewId).Distinct().ToArray());

        public void AddToProfileView(ObjectId profileViewId)
        {
            if (GetProfileViewsDisplayingMe().Contains(profileViewId)) return;
            ProfileViewParts.Append(Database, new ProfileViewPressurePart { ModelPartId = ObjectId, ProfileViewId = profileViewId });
        }

        public void RemoveFromProfileView(ObjectId profileViewId)
        {
            foreach (var part in CivilData.Objects<ProfileViewPressurePart>(Database).Where(p => !p.IsErased && p.ModelPartId == ObjectId && p.ProfileViewId == profileViewId).ToList())
                part.Erase();
        }
    }

    public partial class ProfileViewPressurePart
    {
        public ObjectId ProfileViewId { get; set; }
    }

    internal static class ProfileViewParts
    {
        internal static void Add(Database db, ObjectId partId, ObjectId profileViewId)
        {
            if (CivilData.Objects<ProfileViewPart>(db).Any(p => !p.IsErased && p.ModelPartId == partId && p.ProfileViewId == profileViewId)) return;
            Append(db, new ProfileViewPart { ModelPartId = partId, ProfileViewId = profileViewId });
        }

        internal static void Remove(Database db, ObjectId partId, ObjectId profileViewId)
        {
            foreach (var part in CivilData.Objects<ProfileViewPart>(db).Where(p => !p.IsErased && p.ModelPartId == partId && p.ProfileViewId == profileViewId).ToList())
                part.Erase();
        }

        internal static void Append(Database db, Entity entity)
        {
            var blocks = (BlockTable)db.BlockTableId.GetObject(OpenMode.ForRead);
            var space = (BlockTableRecord)blocks[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForWrite);
            space.AppendEntity(entity);
        }
    }

    public partial class PressurePipeNetwork
    {
        public ObjectIdCollection GetPipeIds() => Parts<PressurePipe>();
        public ObjectIdCollection GetFittingIds() => Parts<PressureFitting>();
        public ObjectIdCollection GetAppurtenanceIds() => Parts<PressureAppurtenance>();

        private ObjectIdCollection Parts<T>() where T : PressurePart =>
            new ObjectIdCollection(CivilData.Objects<T>(Database).Where(p => !p.IsErased && p.NetworkId == ObjectId).Select(p => p.ObjectId).ToArray());
    }

    public static class CivilDocumentPressurePipesExtension
    {
        public static ObjectIdCollection GetPressurePipeNetworkIds(ApplicationServices.CivilDocument document) =>
            CivilData.Ids<PressurePipeNetwork>(document.Database);
    }
}
