// Part of the stand-in for Autodesk.AutoCAD.Internal.Utils: whether a command name is defined. The host's commands
// are the [CommandMethod]s of the assemblies loaded in it; Civil 3D's own come from its stand-in, loaded here when
// it is installed beside AutoCAD's.
using System;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Internal
{
    public static partial class Utils
    {
        public static CommandTypeFlags IsCommandNameInUse(string name)
        {
            try { Assembly.Load("Autodesk.Civil"); } catch (System.IO.IOException) { }
            var runtime = typeof(CommandMethodAttribute).Assembly;
            var defined = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a == runtime || a.GetReferencedAssemblies().Any(r => r.Name == runtime.GetName().Name))
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } catch (System.Exception) { return new Type[0]; } })
                .SelectMany(CommandsOf)
                .Any(c => string.Equals(c, name, StringComparison.OrdinalIgnoreCase));
            return defined ? CommandTypeFlags.ArxCmd : CommandTypeFlags.NoneCmd;
        }

        /// <summary>The command names a type defines (none when its members cannot be loaded here).</summary>
        private static string[] CommandsOf(Type type)
        {
            try
            {
                return type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .SelectMany(m => m.GetCustomAttributes<CommandMethodAttribute>()).Select(c => c.GlobalName).ToArray();
            }
            catch (System.Exception)
            {
                return new string[0];
            }
        }
    }
}
