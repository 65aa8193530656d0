// Stand-in for Revit itself: the short host example that plays Revit's part for the suite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost
{
    /// <summary>
    /// RevitHost.exe DOCUMENT.json SUITEFOLDER [BUTTON] [--version 2026] [--select ID,ID]
    /// RevitHost.exe DOCUMENT.json MANIFEST.addin [COMMAND] [--version 2026] [--select ID,ID]
    /// Opens the document as the active document and starts the add-in the way Revit does: either the suite's
    /// external application from SUITEFOLDER\TELBEZO.RET.SuiteExternalApp.dll, or each application an .addin
    /// manifest names. Lists the ribbon buttons added and, given a button name (suite) or a command's Text or
    /// full class name (manifest), runs that command on the open document. Windows the command opens are
    /// written out and closed, as no one is at the screen. Then OnShutdown. --select: the elements the user has
    /// selected in the document when the command runs.
    /// </summary>
    public static class Program
    {
        private const string SuiteAppAssembly = "TELBEZO.RET.SuiteExternalApp.dll";
        private const string SuiteAppClass = "TELBEZO.RET.SuiteExternalApp.App";

        /// <summary>An &lt;AddIn&gt; of a manifest: Type "Application" or "Command", its assembly, class and Text.</summary>
        private sealed class AddIn
        {
            internal string Type, Assembly, ClassName, Text;
        }

        [STAThread]
        public static int Main(string[] args)
        {
            List<string> positional = new List<string>();
            string version = "2026";
            List<ElementId> selected = new List<ElementId>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--version" && i + 1 < args.Length) version = args[++i];
                else if (args[i] == "--select" && i + 1 < args.Length) selected.AddRange(args[++i].Split(',').Select(id => new ElementId(long.Parse(id))));
                else positional.Add(args[i]);
            }
            if (positional.Count < 2)
            {
                Console.Error.WriteLine("usage: RevitHost.exe DOCUMENT.json SUITEFOLDER|MANIFEST.addin [BUTTON|COMMAND] [--version 2026] [--select ID,ID]");
                return 2;
            }

            UIApplication uiApplication = new UIApplication(new Autodesk.Revit.ApplicationServices.Application(version));
            Document document = uiApplication.OpenAndActivateDocument(positional[0]).Document;
            uiApplication.ActiveUIDocument.Selection.SetElementIds(selected);
            Console.WriteLine($"Revit {version}: active document \"{document.Title}\" ({document.Elements.Count} elements)");

            bool fromManifest = positional[1].EndsWith(".addin", StringComparison.OrdinalIgnoreCase);
            List<AddIn> addIns = fromManifest
                ? ReadManifest(positional[1])
                : new List<AddIn> { new AddIn { Type = "Application", Assembly = Path.Combine(Path.GetFullPath(positional[1]), SuiteAppAssembly), ClassName = SuiteAppClass } };

            UIControlledApplication controlledApplication = new UIControlledApplication(uiApplication);
            List<IExternalApplication> applications = new List<IExternalApplication>();
            foreach (AddIn addIn in addIns.Where(a => a.Type == "Application"))
            {
                IExternalApplication application = Create<IExternalApplication>(addIn.Assembly, addIn.ClassName);
                if (application == null) return 1;
                applications.Add(application);
            }
            foreach (IExternalApplication application in applications)
            {
                try
                {
                    Console.WriteLine($"OnStartup {application.GetType().FullName}: " + application.OnStartup(controlledApplication));
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"OnStartup {application.GetType().FullName} failed: " + ex.Message);
                }
            }

            // Revit has started: the applications' ApplicationInitialized handlers run (the sender is the application).
            controlledApplication.ControlledApplication.Raise(new Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs());

            List<PushButton> buttons = ListButtons(controlledApplication);
            int exitCode = 0;
            if (positional.Count > 2)
            {
                exitCode = fromManifest ? RunManifestCommand(addIns, positional[2], uiApplication) : Push(buttons, positional[2], uiApplication);
            }

            foreach (IExternalApplication application in applications)
            {
                try
                {
                    Console.WriteLine($"OnShutdown {application.GetType().FullName}: " + application.OnShutdown(controlledApplication));
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"OnShutdown {application.GetType().FullName} failed: " + ex.Message);
                }
            }
            return exitCode;
        }

        /// <summary>
        /// The &lt;AddIn&gt; entries of an .addin manifest (&lt;RevitAddIns&gt;); a relative &lt;Assembly&gt; is read
        /// from the manifest's folder, as Revit does.
        /// </summary>
        private static List<AddIn> ReadManifest(string manifest)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(manifest));
            return XDocument.Load(manifest).Root.Elements("AddIn").Select(a => new AddIn
            {
                Type = (string)a.Attribute("Type"),
                Assembly = Path.Combine(folder, ((string)a.Element("Assembly") ?? string.Empty).Replace('\\', '/')),
                ClassName = (string)a.Element("FullClassName"),
                Text = (string)a.Element("Text")
            }).ToList();
        }

        /// <summary>
        /// The named class of the assembly, created; null, and said so, when the assembly doesn't hold it. An assembly
        /// the add-in asks for that isn't found is then read by its name from the add-in's folder.
        /// </summary>
        private static T Create<T>(string assemblyPath, string className) where T : class
        {
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string candidate = Path.Combine(Path.GetDirectoryName(assemblyPath), new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(candidate) ? Assembly.LoadFrom(candidate) : null;
            };
            Type type = File.Exists(assemblyPath) ? Assembly.LoadFrom(assemblyPath).GetType(className) : null;
            if (type == null || !typeof(T).IsAssignableFrom(type))
            {
                Console.WriteLine($"{assemblyPath} holds no {typeof(T).Name} {className}");
                return null;
            }
            return (T)Activator.CreateInstance(type);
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
            return Run(button.AssemblyName, button.ClassName, uiApplication);
        }

        private static int RunManifestCommand(List<AddIn> addIns, string name, UIApplication uiApplication)
        {
            AddIn addIn = addIns.FirstOrDefault(a => a.Type == "Command" && (a.Text == name || a.ClassName == name));
            if (addIn == null)
            {
                Console.WriteLine("The manifest names no command " + name);
                return 1;
            }

            Console.WriteLine($"Running {name}: {addIn.ClassName}");
            return Run(addIn.Assembly, addIn.ClassName, uiApplication);
        }

        /// <summary>Creates the command class and calls its Execute on the active document.</summary>
        private static int Run(string assemblyPath, string className, UIApplication uiApplication)
        {
            IExternalCommand command = Create<IExternalCommand>(assemblyPath, className);
            if (command == null) return 1;
            string message = string.Empty;
            Result result;
            using (Timer closer = WatchWindows())
            {
                try
                {
                    result = command.Execute(new ExternalCommandData(uiApplication), ref message, new ElementSet());
                }
                catch (Exception ex)
                {
                    // Revit reports what a command throws and counts the command as failed.
                    Console.WriteLine($"Command {className} threw {ex.GetType().FullName}: {ex.Message}");
                    result = Result.Failed;
                }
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
