// Host example for the AutoCAD stand-in: does AutoCAD's part in starting an add-in and no more.
// Usage: AcadHost <add-in assembly> <command> <drawing.json> <answers.txt> [--version 25.0]
// --version sets the AutoCAD version the host reports to the add-ins (Application.Version, major.minor[.build]).
// It opens the drawing as the active document, loads the add-in, calls its
// IExtensionApplication.Initialize, runs the [CommandMethod] of that name (prompts answered from the
// answers file, dialogs reported and answered by its "dialog:" lines), prints what the Editor wrote
// and saves the drawing.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.StandIn;

namespace AcadHost
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            int option = Array.IndexOf(args, "--version");
            Version version = null;
            if (option >= 0 && option + 1 < args.Length && Version.TryParse(args[option + 1], out version))
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.Version = version;
                args = args.Where((arg, i) => i != option && i != option + 1).ToArray();
            }
            if (args.Length != 4 || (option >= 0 && version == null))
            {
                Console.Error.WriteLine("Usage: AcadHost <add-in assembly> <command> <drawing.json> <answers.txt> [--version 25.0]");
                return 2;
            }

            string addIn = Path.GetFullPath(args[0]), command = args[1], drawing = Path.GetFullPath(args[2]);
            var script = Script.Load(args[3]);
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                var candidate = Path.Combine(Path.GetDirectoryName(addIn), new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(candidate) ? Assembly.LoadFrom(candidate) : null;
            };

            Session.EchoToConsole = true;
            var document = Session.Open(drawing, script);
            Console.WriteLine($"AutoCAD {Autodesk.AutoCAD.ApplicationServices.Core.Application.Version}: drawing " + document.Name);

            var assembly = Assembly.LoadFrom(addIn);
            var types = LoadableTypes(assembly);
            var appType = assembly.GetCustomAttributes<ExtensionApplicationAttribute>().Select(a => a.Type).FirstOrDefault()
                          ?? types.FirstOrDefault(t => typeof(IExtensionApplication).IsAssignableFrom(t) && !t.IsAbstract);
            var app = appType == null ? null : (IExtensionApplication)Activator.CreateInstance(appType);
            try
            {
                app?.Initialize();
            }
            catch (System.Exception e)
            {
                // AutoCAD reports an application whose Initialize throws and carries on.
                document.Editor.WriteMessage("\nException in " + appType.FullName + ".Initialize: " + e.Message);
            }

            var method = types.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static))
                              .FirstOrDefault(m => IsCommand(m, command));
            if (method == null)
            {
                Console.Error.WriteLine("Unknown command: " + command);
                return 1;
            }

            document.Editor.WriteMessage("\nCommand: " + command.ToUpperInvariant());
            using (new DialogAnswerer(script.NextDialogAnswer, text => document.Editor.WriteMessage("\n" + text)))
            {
                var target = method.IsStatic ? null
                           : method.DeclaringType == appType ? app
                           : Activator.CreateInstance(method.DeclaringType);
                try
                {
                    method.Invoke(target, null);
                }
                catch (TargetInvocationException e)
                {
                    document.Editor.WriteMessage("\nUnhandled exception: " + e.InnerException);
                }
            }

            app?.Terminate();
            document.Database.SaveAs(drawing, DwgVersion.Current);
            Console.WriteLine();
            Console.WriteLine("Saved: " + drawing);
            return 0;
        }

        // A method whose signature names a type Mono can't load (WPF's) can't be read here; a command takes nothing and
        // returns nothing, so such a method is none.
        private static bool IsCommand(MethodInfo method, string command)
        {
            try
            {
                return method.GetCustomAttributes<CommandMethodAttribute>()
                             .Any(a => string.Equals(a.GlobalName, command, StringComparison.OrdinalIgnoreCase));
            }
            catch (System.Exception e) when (e is TypeLoadException || e is FileNotFoundException)
            {
                return false;
            }
        }

        private static Type[] LoadableTypes(Assembly assembly)
        {
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            return types.Where(Loads).ToArray();
        }

        // A type that names one Mono can't load (WPF's) fails to load itself; AutoCAD would load it, but no command
        // or application of it can run here, so it is left out.
        private static bool Loads(Type type)
        {
            try
            {
                typeof(IExtensionApplication).IsAssignableFrom(type);
                type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
                return true;
            }
            catch (System.Exception e) when (e is TypeLoadException || e is FileNotFoundException)
            {
                return false;
            }
        }
    }
}
