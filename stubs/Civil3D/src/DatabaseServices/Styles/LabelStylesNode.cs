// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStylesNode: a node of the label styles (a styles root), with
// the defaults new labels take (the text style: "Standard").
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract class LabelStylesNode : StylesRootBase
    {
        public LabelStyleDefault DefaultLabelStyle { get; } = new LabelStyleDefault();
    }
}
