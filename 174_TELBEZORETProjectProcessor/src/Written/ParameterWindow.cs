using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// Picks shared parameters from a shared parameter file: its groups and their parameters with check boxes (a
    /// group's box checks all of its parameters), and whether they are instance parameters. Written in its plainest
    /// form from its caller, which adds the SharedParameters it gives.
    /// </summary>
    public class ParameterWindow : Window
    {
        private readonly List<SPFParameterGroup> groups = new List<SPFParameterGroup>();
        private readonly Dictionary<GroupedSPFParameter, ExternalDefinition> definitions = new Dictionary<GroupedSPFParameter, ExternalDefinition>();

        public ParameterWindow(string sharedParametersFilePath)
        {
            Title = "Shared Parameters";
            Width = 480;
            Height = 600;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            ReadFile(sharedParametersFilePath);

            StackPanel list = new StackPanel();
            foreach (SPFParameterGroup group in groups)
            {
                list.Children.Add(CheckBoxFor(group, group.Name, true, 0));
                foreach (GroupedSPFParameter parameter in group.Parameters)
                {
                    list.Children.Add(CheckBoxFor(parameter, parameter.Name, false, 20));
                }
            }
            CheckBox instance = new CheckBox { Content = "Instance parameters", IsChecked = true, Margin = new Thickness(4) };
            Button ok = new Button { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(4) };
            ok.Click += (s, e) =>
            {
                SharedParameters = definitions.Where(d => d.Key.IsChecked == true).Select(d => new SharedParameter
                {
                    Name = d.Value.Name,
                    GUID = d.Value.GUID,
                    SpecTypeIdTypeIdVersionless = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(d.Value.GetDataType().TypeId),
                    IsInstance = instance.IsChecked == true
                }).ToList();
                DialogResult = true;
            };
            Button cancel = new Button { Content = "Cancel", IsCancel = true, Width = 80, Margin = new Thickness(4) };

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            DockPanel panel = new DockPanel { Margin = new Thickness(8) };
            DockPanel.SetDock(buttons, Dock.Bottom);
            DockPanel.SetDock(instance, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(instance);
            panel.Children.Add(new ScrollViewer { Content = list });
            Content = panel;
        }

        /// <summary>The checked parameters (set when the window closes with OK).</summary>
        internal IEnumerable<SharedParameter> SharedParameters { get; private set; } = new List<SharedParameter>();

        /// <summary>Reads the file's groups and parameters through Revit, which then names its own file again.</summary>
        private void ReadFile(string path)
        {
            Autodesk.Revit.ApplicationServices.Application revit = Common.GetRevitApplication() ?? throw new InvalidOperationException("Revit is not running.");
            string ownFile = revit.SharedParametersFilename;
            try
            {
                revit.SharedParametersFilename = path;
                DefinitionFile file = revit.OpenSharedParameterFile() ?? throw new InvalidOperationException("The shared parameter file can't be read: " + path);
                foreach (DefinitionGroup definitionGroup in file.Groups)
                {
                    SPFParameterGroup group = new SPFParameterGroup(definitionGroup.Name);
                    foreach (ExternalDefinition definition in definitionGroup.Definitions.OfType<ExternalDefinition>())
                    {
                        GroupedSPFParameter parameter = new GroupedSPFParameter(group, definition.GUID, definition.Name, definition.ParameterType);
                        group.Parameters.Add(parameter);
                        definitions.Add(parameter, definition);
                    }
                    groups.Add(group);
                }
            }
            finally
            {
                revit.SharedParametersFilename = ownFile;
            }
        }

        private static CheckBox CheckBoxFor(object item, string text, bool isGroup, double indent)
        {
            CheckBox box = new CheckBox { Content = text, IsThreeState = isGroup, Margin = new Thickness(indent + 4, 2, 4, 2) };
            box.SetBinding(CheckBox.IsCheckedProperty, new System.Windows.Data.Binding("IsChecked") { Source = item, Mode = BindingMode.TwoWay });
            return box;
        }
    }
}
