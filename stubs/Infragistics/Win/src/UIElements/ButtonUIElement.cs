// Replacement for Infragistics.Win.ButtonUIElement: a button drawn inside another element; Click raises ElementClick.
namespace Infragistics.Win
{
    public class ButtonUIElement : UIElement
    {
        public ButtonUIElement(UIElement parent) : base(parent) { }

        public string Text { get; set; } = string.Empty;

        public VAlign TextVAlign { get; set; }

        public Appearance Appearance { get; set; } = new Appearance();

        public event UIElementEventHandler ElementClick;

        public void Click() => ElementClick?.Invoke(this, new UIElementEventArgs(this));
    }
}
