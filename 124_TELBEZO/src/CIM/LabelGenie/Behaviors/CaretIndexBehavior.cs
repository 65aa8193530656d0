/*
 * Mirrors a TextBox caret position into a bindable Index dependency property: attaching subscribes
 * to SelectionChanged, detaching unsubscribes, and each selection change copies CaretIndex into
 * Index.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace TELBEZO.CIM.LabelGenie.Behaviors
{
    internal class CaretIndexBehavior : Behavior<TextBox>
    {
        public static readonly DependencyProperty IndexProperty =
            DependencyProperty.Register("Index", typeof(int), typeof(CaretIndexBehavior));

        public int Index
        {
            get => (int)GetValue(IndexProperty);
            set => SetValue(IndexProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SelectionChanged += AssociatedObjOnSelectionChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.SelectionChanged -= AssociatedObjOnSelectionChanged;
        }

        /// <summary>
        /// Data flows one way only, because setting Index does not move the caret. Bind with
        /// OneWayToSource or TwoWay to carry the value out.
        /// </summary>
        private void AssociatedObjOnSelectionChanged(object sender, RoutedEventArgs e) => Index = AssociatedObject.CaretIndex;
    }
}
