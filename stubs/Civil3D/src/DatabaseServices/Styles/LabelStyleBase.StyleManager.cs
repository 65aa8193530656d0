// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStyleBase (members StyleManager calls): the label's
// visibility and text style, its behaviour (orientation reference, forced insertion, inside curve) and its plan
// readability. Each is a value of the drawing file.
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStyleBase
    {
        public BaseBehavior Behavior { get; set; } = new BaseBehavior();
        public BasePlanReadability PlanReadability { get; set; } = new BasePlanReadability();

        public partial class BaseLabel
        {
            public Property<bool> Visibility { get; set; } = new Property<bool> { Value = true };
            public Property<string> TextStyle { get; set; } = new Property<string> { Value = "Standard" };
        }

        public class BaseBehavior
        {
            public Property<string> OrientationReference { get; set; } = new Property<string> { Value = "Object" };
            public Property<string> InsertOption { get; set; } = new Property<string> { Value = "None" };
            public Property<string> InsideCurveOption { get; set; } = new Property<string> { Value = "None" };
        }

        public class BasePlanReadability
        {
            public Property<bool> PlanReadable { get; set; } = new Property<bool> { Value = true };
            public Property<double> PlanReadableBias { get; set; } = new Property<double> { Value = 110 };
            public Property<bool> FlipAnchorsWithText { get; set; } = new Property<bool> { Value = false };
        }
    }
}
