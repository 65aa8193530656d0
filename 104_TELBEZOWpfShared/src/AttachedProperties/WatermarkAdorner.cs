/*
 * Draws semi-transparent watermark content over a Control as an adorner whose only visual child is
 * a ContentPresenter. The constructor builds and positions the presenter and ties the adorner's
 * visibility to the adorned element's IsVisible. WPF layout then calls MeasureOverride and
 * ArrangeOverride, which size the presenter to the control's rendered size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace TELBEZO.Wpf.Shared.AttachedProperties
{
	internal class WatermarkAdorner : Adorner
    {
        private readonly ContentPresenter _contentPresenter;

        protected override int VisualChildrenCount => 1;

        /// <summary>
        /// The cast throws InvalidCastException if the adorned element is not a Control, and the
        /// constructor reads it, so only a Control can be adorned.
        /// </summary>
        private Control AdornedControl => (Control) AdornedElement;

        public WatermarkAdorner(UIElement adornedElement, object watermarkContent)
            : base(adornedElement)
        {
            // With hit testing off, mouse input passes through the watermark to the control
            // underneath.
            IsHitTestVisible = false;

            // The presenter is offset by the control's margin plus padding: a left margin of 2 and
            // left padding of 4 put the content 6 units in from the left.
            _contentPresenter = new ContentPresenter()
            {
                Content = watermarkContent,
                Opacity = 0.5,
                Margin = new Thickness(AdornedControl.Margin.Left + AdornedControl.Padding.Left, AdornedControl.Margin.Top + AdornedControl.Padding.Top, 0, 0)
            };

            if (AdornedControl is ItemsControl && !(AdornedControl is ComboBox))
            {
                _contentPresenter.VerticalAlignment = VerticalAlignment.Center;
                _contentPresenter.HorizontalAlignment = HorizontalAlignment.Center;
            }

            // The converter maps IsVisible false to Collapsed, so the watermark hides together
            // with its control.
            var watermarkVisibilityBinding = new Binding(nameof(IsVisible))
            {
                Source = adornedElement,
                Converter = new BooleanToVisibilityConverter()
            };

            SetBinding(VisibilityProperty, watermarkVisibilityBinding);


            Margin = new Thickness(AdornedControl.Padding.Left + 3, AdornedControl.Padding.Top, AdornedControl.Padding.Right, AdornedControl.Padding.Bottom);
        }
        protected override Size ArrangeOverride(Size finalSize)
        {
            _contentPresenter.Arrange(new Rect(finalSize));
            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return _contentPresenter;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // The presenter is measured against the control's rendered size, not the given
            // constraint, and the adorner reports that size as its own.
            _contentPresenter.Measure(AdornedControl.RenderSize);
            return AdornedControl.RenderSize;
        }
    }
}
