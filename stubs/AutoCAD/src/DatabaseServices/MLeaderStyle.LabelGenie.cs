// Stand-in for Autodesk.AutoCAD.DatabaseServices.MLeaderStyle: its content, sizes and text attachment; a new style can
// copy another (LabelGenie).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class MLeaderStyle
    {
        public MLeaderStyle() { }

        public MLeaderStyle(MLeaderStyle other)
        {
            Name = other.Name;
            ContentType = other.ContentType;
            BlockId = other.BlockId;
            ArrowSize = other.ArrowSize;
            LandingGap = other.LandingGap;
            TextHeight = other.TextHeight;
            DoglegLength = other.DoglegLength;
            TextAttachmentType = other.TextAttachmentType;
            TextAlignAlwaysLeft = other.TextAlignAlwaysLeft;
            Annotative = other.Annotative;
        }

        public ContentType ContentType { get; set; } = ContentType.MTextContent;
        public ObjectId BlockId { get; set; }
        public double ArrowSize { get; set; } = 0.18;
        public double LandingGap { get; set; } = 0.09;
        public double TextHeight { get; set; } = 0.18;
        public double DoglegLength { get; set; } = 0.36;
        public TextAttachmentType TextAttachmentType { get; set; } = TextAttachmentType.AttachmentMiddle;
        public bool TextAlignAlwaysLeft { get; set; }
    }
}
