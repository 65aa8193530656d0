// Stand-in for PresentationCore's System.Windows.Visibility: whether an element shows (DataWizard's object type filters
// name it in properties that its settings' XML serializer looks over).
namespace System.Windows
{
    public enum Visibility
    {
        Visible = 0,
        Hidden = 1,
        Collapsed = 2
    }
}
