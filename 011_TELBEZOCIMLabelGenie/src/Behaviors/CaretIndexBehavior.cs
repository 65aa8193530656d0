using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace TELBEZO.CIM.LabelGenie.Behaviors
{
    /// <summary>
    /// This behavior is used to bind a textbox's caret index to a view model's property.
    /// </summary>
    internal class CaretIndexBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// Registered without metadata, so the default binding mode is one-way; a binding needs
        /// Mode=OneWayToSource or TwoWay to carry the caret back to the view model.
        /// </summary>
        public static readonly DependencyProperty IndexProperty = DependencyProperty.Register("Index", typeof(int), typeof(CaretIndexBehavior));

        /// <summary>
        /// The index of the textbox's caret.
        /// </summary>
        public int Index { get => (int)GetValue(IndexProperty); set => SetValue(IndexProperty, value); }

        protected override void OnAttached()
        {
            base.OnAttached();

            // The handler must be unsubscribed in OnDetaching, or the text box keeps this behavior
            // alive.
            AssociatedObject.SelectionChanged += OnSelectionChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.SelectionChanged -= OnSelectionChanged;
        }

        /// <summary>
        /// When the selection changes, update the caret index of the textbox.
        /// </summary>
        private void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Fires on selection changes, which include plain caret moves, so Index follows the
            // caret even when no text is selected.
            Index = AssociatedObject.CaretIndex;
        }
    }
}
