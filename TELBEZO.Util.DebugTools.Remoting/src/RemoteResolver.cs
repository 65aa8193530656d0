using System;
using System.IO;
using System.Reflection;

namespace TELBEZO.Util.DebugTools.Remoting
{
    public static class RemoteResolver
    {
        /// <summary>
        /// AssemblyResolve handler: finds an assembly that the normal probing missed beside the
        /// assembly that asks for it (one loaded from another folder), or null.
        /// </summary>
        public static Assembly ResolveRemoteAssemblies(object sender, ResolveEventArgs args)
        {
            string requestingLocation = args.RequestingAssembly?.Location;
            if (string.IsNullOrEmpty(requestingLocation))
            {
                return null;
            }

            string name = new AssemblyName(args.Name).Name;
            foreach (string extension in new[] { ".dll", ".exe" })
            {
                string candidate = Path.Combine(Path.GetDirectoryName(requestingLocation), name + extension);
                if (File.Exists(candidate))
                {
                    return Assembly.LoadFrom(candidate);
                }
            }
            return null;
        }
    }
}
