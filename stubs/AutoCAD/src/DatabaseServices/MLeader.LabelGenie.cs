// Stand-in for Autodesk.AutoCAD.DatabaseServices.MLeader: its leaders (the points they start at), text place, sizes,
// the attributes of its block, and taking its style's values (LabelGenie).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class MLeader
    {
        public List<Point3d> Leaders { get; set; } = new List<Point3d>();
        public Dictionary<long, string> BlockAttributes { get; set; } = new Dictionary<long, string>();
        public ContentType ContentType { get; set; } = ContentType.MTextContent;
        public Point3d TextLocation { get; set; }
        public double ArrowSize { get; set; }
        public double LandingGap { get; set; }
        public double TextHeight { get; set; }
        public double DoglegLength { get; set; }
        public double Scale { get; set; } = 1;
        public TextAttachmentType TextAttachmentType { get; set; }

        /// <summary>Adds the multileader to the drawing's current space.</summary>
        public void PostMLeaderToDb(Database db)
        {
            var space = (BlockTableRecord)db.Lookup(db.CurrentSpaceId.Handle.Value);
            space.AppendEntity(this);
        }

        public override void SetDatabaseDefaults(Database db)
        {
            base.SetDatabaseDefaults(db);
            MLeaderStyle = db.MLeaderstyle;
        }

        public IEnumerable<int> GetLeaderIndexes() => Enumerable.Range(0, Leaders.Count).ToList();

        public void RemoveLeader(int leaderIndex) => Leaders[leaderIndex] = Point3d.Origin;

        public int AddLeaderLine(Point3d point)
        {
            Leaders.RemoveAll(p => p == Point3d.Origin);
            Leaders.Add(point);
            return Leaders.Count - 1;
        }

        /// <summary>Takes its style's content and sizes.</summary>
        public void SetFromStyle()
        {
            if (!(Db?.Lookup(MLeaderStyle.Handle.Value) is MLeaderStyle style)) return;
            ContentType = style.ContentType;
            BlockContentId = style.BlockId;
            ArrowSize = style.ArrowSize;
            LandingGap = style.LandingGap;
            TextHeight = style.TextHeight;
            DoglegLength = style.DoglegLength;
            TextAttachmentType = style.TextAttachmentType;
        }

        public void SetBlockAttribute(ObjectId attributeDefinitionId, AttributeReference attribute) =>
            BlockAttributes[attributeDefinitionId.Handle.Value] = attribute.TextString;

        protected internal override IEnumerable<Point3d> ExtentsPoints() => Leaders.Concat(new[] { TextLocation });
    }
}
