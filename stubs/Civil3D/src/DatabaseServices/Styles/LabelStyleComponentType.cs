// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStyleComponentType: the kinds of a label style's components.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum LabelStyleComponentType
    {
        Text = 0,
        Line = 1,
        Block = 2,
        Tick = 3,
        ReferenceText = 4
    }
}
