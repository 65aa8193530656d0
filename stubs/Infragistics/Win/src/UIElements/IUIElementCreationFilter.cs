// Replacement for Infragistics.Win.IUIElementCreationFilter: a hook that may change the UI elements a control makes.
namespace Infragistics.Win
{
    public interface IUIElementCreationFilter
    {
        void AfterCreateChildElements(UIElement parent);

        bool BeforeCreateChildElements(UIElement parent);
    }
}
