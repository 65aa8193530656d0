// Replacement for Infragistics.Win.UIElementEventHandler: handler of a UI element's click.
namespace Infragistics.Win
{
    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);
}
