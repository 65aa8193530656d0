// Stand-in for Revit itself: the short host example that plays Revit's part for the suite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    /// <summary>
    /// RevitHost.exe DOCUMENT.json SUITEFOLDER [BUTTON] [--version 2026]
    /// Opens the document as the active document, starts the suite's external application from
    /// SUITEFOLDER\TELBEZO.RET.SuiteExternalApp.dll, lists the ribbon buttons added and, given a button
    /// name, runs that button's command. Windows the command opens are written out and closed, as no one
    /// is at the screen. Then OnShutdown.
    /// </summary>
    public static class Program
    {
        private const string SuiteAppAssembly = "TELBEZO.RET.SuiteExternalApp.dll";
        private const string SuiteAppClass = "TELBEZO.RET.SuiteExternalApp.App";

        [STAThread]
        public static int Main(string[] args)
        {
            List<string> positional = new List<string>();
            string version = "2026";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--version" && i + 1 < args.Length) version = args[++i];
                else positional.Add(args[i]);
            }
            if (positional.Count < 2)
            {
                Console.Error.WriteLine("usage: RevitHost.exe DOCUMENT.json SUITEFOLDER [BUTTON] [--version 2026]");
                return 2;
            }

            UIApplication uiApplication = new UIApplication(new Autodesk.Revit.ApplicationServices.Application(version));
            Document document = uiApplication.OpenAndActivateDocument(positional[0]).Document;
            Console.WriteLine($"Revit {version}: active document \"{document.Title}\" ({document.Elements.Count} elements)");

            UIControlledApplication controlledApplication = new UIControlledApplication(uiApplication);
            string suiteFolder = Path.GetFullPath(positional[1]);
            IExternalApplication suite = (IExternalApplication)Assembly.LoadFrom(Path.Combine(suiteFolder, SuiteAppAssembly)).CreateInstance(SuiteAppClass);
            try
            {
                Console.WriteLine("OnStartup: " + suite.OnStartup(controlledApplication));
            }
            catch (Exception ex)
            {
                Console.WriteLine("OnStartup failed: " + ex.Message);
            }

            List<PushButton> buttons = ListButtons(controlledApplication);
            int exitCode = 0;
            if (positional.Count > 2)
            {
                exitCode = Push(buttons, positional[2], uiApplication);
            }

            Console.WriteLine("OnShutdown: " + suite.OnShutdown(controlledApplication));
            return exitCode;
        }

        private static List<PushButton> ListButtons(UIControlledApplication application)
        {
            List<PushButton> buttons = new List<PushButton>();
            Console.WriteLine("Ribbon:");
            foreach (string tab in application.GetRibbonTabNames())
            {
                foreach (RibbonPanel panel in application.GetRibbonPanels(tab))
                {
                    foreach (RibbonItem item in panel.GetItems())
                    {
                        IEnumerable<PushButton> pushButtons = item is PulldownButton pulldown ? pulldown.GetItems() : new[] { item as PushButton };
                        foreach (PushButton button in pushButtons.Where(b => b != null))
                        {
                            buttons.Add(button);
                            Console.WriteLine($"  [{tab} / {panel.Name}] {Flat(button.Name)}  ->  {button.ClassName} in {button.AssemblyName}");
                        }
                    }
                }
            }
            if (buttons.Count == 0) Console.WriteLine("  (no buttons)");
            return buttons;
        }

        private static int Push(List<PushButton> buttons, string name, UIApplication uiApplication)
        {
            PushButton button = buttons.FirstOrDefault(b => Flat(b.Name) == name || Flat(b.ItemText) == name);
            if (button == null)
            {
                Console.WriteLine("No button named " + name);
                return 1;
            }

            Console.WriteLine($"Pushing {name}: {button.ClassName}");
            IExternalCommand command = (IExternalCommand)Assembly.LoadFrom(button.AssemblyName).CreateInstance(button.ClassName);
            string message = string.Empty;
            Result result;
            using (Timer closer = WatchWindows())
            {
                result = command.Execute(new ExternalCommandData(uiApplication), ref message, new ElementSet());
                uiApplication.DoIdle();
            }
            Console.WriteLine("Command result: " + result + (string.IsNullOrEmpty(message) ? string.Empty : " (" + message + ")"));
            return result == Result.Succeeded ? 0 : 1;
        }

        /// <summary>
        /// No one is at the screen: each window the command opens is written out and closed.
        /// </summary>
        private static Timer WatchWindows()
        {
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    Console.WriteLine($"[Window] {form.Text}");
                    foreach (string text in Texts(form).Where(t => !string.IsNullOrWhiteSpace(t)).Distinct())
                    {
                        Console.WriteLine("    " + text.Replace(Environment.NewLine, Environment.NewLine + "    "));
                    }
                    form.Close();
                }
            };
            timer.Start();
            return timer;
        }

        private static IEnumerable<string> Texts(System.Windows.Forms.Control control)
        {
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                if (child is Label || child is TextBoxBase) yield return child.Text;
                foreach (string text in Texts(child)) yield return text;
            }
        }

        private static string Flat(string text) => (text ?? string.Empty).Replace(Environment.NewLine, " ").Replace("\n", " ");
    }
}
