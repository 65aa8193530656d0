using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;
using TELBEZO.Wpf.Shared.ViewModels.Windows;

namespace TELBEZO.Wpf.Shared.Views.Windows
{
    /// <summary>
    /// Window showing an exception: its message, the details on request, and buttons to copy them
    /// and to close. Everything is bound to the <see cref="ExceptionViewModel"/>.
    /// </summary>
    public class ExceptionDialog : Window
    {
        public ExceptionDialog(ExceptionViewModel viewModel)
        {
            DataContext = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
            SetBinding(TitleProperty, new Binding(nameof(ExceptionViewModel.Title)));
            Width = 560;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = viewModel.WindowHandle != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            if (viewModel.WindowHandle != null)
            {
                new WindowInteropHelper(this).Owner = viewModel.WindowHandle.Handle;
            }
            viewModel.Closed += (s, e) => Close();

            TextBlock message = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(10) };
            message.SetBinding(TextBlock.TextProperty, new Binding(nameof(ExceptionViewModel.ExceptionMessage)));

            TextBox details = new TextBox
            {
                IsReadOnly = true, TextWrapping = TextWrapping.NoWrap, Height = 240, Margin = new Thickness(10, 0, 10, 0),
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto, VerticalScrollBarVisibility = ScrollBarVisibility.Auto
            };
            details.SetBinding(TextBox.TextProperty, new Binding(nameof(ExceptionViewModel.ExceptionDetails)) { Mode = BindingMode.OneWay });
            details.SetBinding(VisibilityProperty, new Binding(nameof(ExceptionViewModel.IsExceptionDetailsVisible)) { Converter = new BooleanToVisibilityConverter() });

            Button toggle = new Button { Margin = new Thickness(4), Padding = new Thickness(8, 2, 8, 2) };
            toggle.SetBinding(ContentControl.ContentProperty, new Binding(nameof(ExceptionViewModel.ToggleExceptionDetailsMessage)));
            toggle.SetBinding(Button.CommandProperty, new Binding(nameof(ExceptionViewModel.ToggleExceptionDetailsCommand)));
            Button copy = new Button { Content = "Copy to Clipboard", Margin = new Thickness(4), Padding = new Thickness(8, 2, 8, 2) };
            copy.SetBinding(Button.CommandProperty, new Binding(nameof(ExceptionViewModel.CopyToClipboardCommand)));
            Button close = new Button { Content = "Close", IsCancel = true, IsDefault = true, Margin = new Thickness(4), Padding = new Thickness(8, 2, 8, 2) };
            close.Click += (s, e) => Close();

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(6) };
            buttons.Children.Add(toggle);
            buttons.Children.Add(copy);
            buttons.Children.Add(close);
            StackPanel content = new StackPanel();
            content.Children.Add(message);
            content.Children.Add(details);
            content.Children.Add(buttons);
            Content = content;
        }
    }
}
