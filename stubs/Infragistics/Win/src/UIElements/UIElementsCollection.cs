// Replacement for Infragistics.Win.UIElementsCollection: the child elements of a UI element.
using System.Collections.ObjectModel;

namespace Infragistics.Win
{
    public class UIElementsCollection : Collection<UIElement>
    {
    }
}
