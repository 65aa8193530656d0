// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStyleBase: a label style's property groups (label,
// leader, dragged-state components), each property a value (Settings.Property<T>).
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStyleBase
    {
        public BaseLabel Label { get; set; } = new BaseLabel();
        public BaseLeader Leader { get; set; } = new BaseLeader();
        public BaseDraggedStateComponents DraggedStateComponents { get; set; } = new BaseDraggedStateComponents();

        public partial class BaseLabel
        {
            public Property<string> Layer { get; set; } = new Property<string> { Value = "0" };
        }

        public class BaseLeader
        {
            public Property<string> Linetype { get; set; } = new Property<string> { Value = "ByBlock" };
        }

        public class BaseDraggedStateComponents
        {
            public Property<string> Linetype { get; set; } = new Property<string> { Value = "ByBlock" };
        }
    }
}
