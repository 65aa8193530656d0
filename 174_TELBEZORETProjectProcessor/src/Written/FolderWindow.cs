using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// Adds a folder to search: the folder, the pattern of the files' names and whether subfolders and backup files
    /// are searched too. Written in its plainest form from its caller, which adds the SearchRules it gives.
    /// </summary>
    public class FolderWindow : Window
    {
        public FolderWindow()
        {
            Title = "Add Folder";
            Width = 480;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            TextBox folder = new TextBox { Text = UserSettings.Default.LastFolderLocation, Margin = new Thickness(4) };
            Button browse = new Button { Content = "...", Width = 30, Margin = new Thickness(4) };
            browse.Click += (s, e) =>
            {
                using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = folder.Text })
                {
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) folder.Text = dialog.SelectedPath;
                }
            };
            TextBox pattern = new TextBox { Text = "*", Margin = new Thickness(4) };
            CheckBox subfolders = new CheckBox { Content = "Include subfolders", Margin = new Thickness(4) };
            CheckBox backups = new CheckBox { Content = "Include backup files", Margin = new Thickness(4) };
            Button ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(4) };
            ok.Click += (s, e) =>
            {
                if (!Directory.Exists(folder.Text))
                {
                    MessageBox.Show(this, "The folder does not exist.", Title);
                    return;
                }
                SearchRules = new List<FileSearchRule> { new FileSearchRule(folder.Text, subfolders.IsChecked == true, backups.IsChecked == true, pattern.Text) };
                UserSettings.Default.LastFolderLocation = folder.Text;
                DialogResult = true;
            };
            Button cancel = new Button { Content = "Cancel", IsCancel = true, Width = 80, Margin = new Thickness(4) };

            DockPanel folderRow = new DockPanel();
            DockPanel.SetDock(browse, Dock.Right);
            folderRow.Children.Add(browse);
            folderRow.Children.Add(folder);
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            StackPanel panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(new TextBlock { Text = "Folder", Margin = new Thickness(4) });
            panel.Children.Add(folderRow);
            panel.Children.Add(new TextBlock { Text = "File name pattern", Margin = new Thickness(4) });
            panel.Children.Add(pattern);
            panel.Children.Add(subfolders);
            panel.Children.Add(backups);
            panel.Children.Add(buttons);
            Content = panel;
        }

        /// <summary>The rule for the chosen folder (set when the window closes with OK).</summary>
        internal IEnumerable<FileSearchRule> SearchRules { get; private set; } = new List<FileSearchRule>();
    }
}
