using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Products.Data;
using TELBEZO.Products.Enumerations;

namespace TELBEZO.Tests.Revit
{
    /// <summary>
    /// A stand-in Revit session on a document file of Data/Revit, the suite's product data, and a
    /// watcher that writes down and closes the windows a command opens.
    /// </summary>
    internal static class RevitTestSupport
    {
        internal const string DataKey = "AUTHORIZATION-KEY-PLACEHOLDER";
        internal static readonly Guid RenumberingToolId = new Guid("b8ca61c4-fadc-48c9-9e70-9abfcaf741b1");

        internal static UIApplication OpenSession(string documentFile)
        {
            UIApplication uiApplication = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Revit", documentFile), copy);
            uiApplication.OpenAndActivateDocument(copy);
            return uiApplication;
        }

        /// <summary>Product data naming Renumbering (primary) and a product whose assembly is not in the folder.</summary>
        internal static ProductDeploymentData SuiteData()
        {
            return new ProductDeploymentData
            {
                Name = "TELBEZO RET Suite",
                PanelName = "TELBEZO Tools",
                MinSupportedVersion = "2024",
                MaxSupportedVersion = "2026",
                Tools = new List<ToolData>
                {
                    new ToolData
                    {
                        Id = RenumberingToolId, Name = "TELBEZO RET Renumbering", Description = "Renumbering", UsageType = UsageType.Primary,
                        Commands = new List<CommandData> { new CommandData { Name = "Renumbering", ShortName = "Renumber", AssemblyName = "TELBEZO.RET.Renumbering.dll", ClassName = "TELBEZO.RET.Renumbering.Command" } },
                        Applications = new List<ApplicationData> { new ApplicationData { Name = "Renumbering", AssemblyName = "TELBEZO.RET.Renumbering.dll", ClassName = "TELBEZO.RET.Renumbering.App" } }
                    },
                    new ToolData
                    {
                        Id = Guid.NewGuid(), Name = "TELBEZO RET Missing", Description = "Missing", UsageType = UsageType.Paid,
                        Commands = new List<CommandData> { new CommandData { Name = "Missing", ShortName = "Missing", AssemblyName = "TELBEZO.RET.Missing.dll", ClassName = "TELBEZO.RET.Missing.Command" } },
                        Applications = new List<ApplicationData> { new ApplicationData { Name = "Missing", AssemblyName = "TELBEZO.RET.Missing.dll", ClassName = "TELBEZO.RET.Missing.App" } }
                    }
                }
            };
        }

        /// <summary>Writes the product data beside the test assemblies, where Renumbering reads it.</summary>
        internal static void EnsureSuiteDataBesideAssemblies()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductData.pdd");
            // Written each time: another add-in built beside the tests (145) brings a ProductData.pdd of its own.
            SuiteData().Save(DataKey, file);
        }

        /// <summary>Runs the action; every window it opens is written down (title and texts) and closed.</summary>
        internal static List<string> WithWindowsClosed(Action action)
        {
            List<string> shown = new List<string>();
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        shown.Add(form.Text + ": " + string.Join(" | ", Texts(form)));
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        private static IEnumerable<string> Texts(System.Windows.Forms.Control control)
        {
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                if ((child is Label || child is TextBoxBase) && !string.IsNullOrWhiteSpace(child.Text)) yield return child.Text;
                foreach (string text in Texts(child)) yield return text;
            }
        }
    }
}
