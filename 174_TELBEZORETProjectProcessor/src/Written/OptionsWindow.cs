using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// The options: whether the main window opens where and as large as it was last closed. Kept in the user's
    /// settings. Written in its plainest form (its caller opens it from the window's menu).
    /// </summary>
    public class OptionsWindow : Window
    {
        public OptionsWindow()
        {
            Title = "Options";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            CheckBox remember = new CheckBox
            {
                Content = "Remember the window's size and position",
                IsChecked = UserSettings.Default.RememberLastWindowSizeAndPosition,
                Margin = new Thickness(8)
            };
            Button ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(4) };
            ok.Click += (s, e) =>
            {
                UserSettings.Default.RememberLastWindowSizeAndPosition = remember.IsChecked == true;
                UserSettings.Default.SaveSettings();
                DialogResult = true;
            };
            Button cancel = new Button { Content = "Cancel", IsCancel = true, Width = 80, Margin = new Thickness(4) };

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            StackPanel panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(remember);
            panel.Children.Add(buttons);
            Content = panel;
        }
    }
}
