using System.Resources;

namespace TELBEZO.RET.ProductStartup
{
    internal partial class Common
    {
        /// <summary>
        /// Reads a string of the library's resources by "File.Name", e.g. "CodeStrings.UnauthorizedException".
        /// </summary>
        internal static string ReadResourceStringFromSharedLibrary(string resourceName)
        {
            int dot = resourceName.IndexOf('.');
            ResourceManager resources = new ResourceManager("TELBEZO.RET.ProductStartup." + resourceName.Substring(0, dot), typeof(Common).Assembly);
            return resources.GetString(resourceName.Substring(dot + 1));
        }
    }
}
