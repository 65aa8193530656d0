/*
 * Copies a resource embedded in the running assembly to a file path, creating the target folder
 * first when it is absent. Both arguments must be non-blank. A resource that cannot be found
 * writes no file and raises no error.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.SharedParametersFileTools
{
    internal class EmbeddedResourceTools
    {   
        #region Internal Methods
      
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExtractEmbeddedResource(string EmbeddedResource, string TargetSavePath)
        {
            Stream EmbeddedResourceContents = null;

            if (string.IsNullOrEmpty(EmbeddedResource) || string.IsNullOrEmpty(EmbeddedResource.Trim())) throw new ArgumentNullException("EmbeddedResource");
            if (string.IsNullOrEmpty(TargetSavePath) || string.IsNullOrEmpty(TargetSavePath.Trim())) throw new ArgumentNullException("TargetSavePath");
            
            try
            {
                // The resource name is the manifest module file name without its extension, plus
                // ".Runtime.EmbeddedResources.", plus the requested name. For example, module
                // "Tools.dll" and resource "a.txt" give "Tools.Runtime.EmbeddedResources.a.txt".
                string BuildPath = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().ManifestModule.Name) + ".Runtime.EmbeddedResources." + EmbeddedResource;
                EmbeddedResourceContents = Assembly.GetExecutingAssembly().GetManifestResourceStream(BuildPath);
            }
            catch (Exception ex)
            {
                throw new Exception("Problem extracting embedded contents file contents from resource '" + EmbeddedResource + "'", ex);
            }
            // GetManifestResourceStream returns null when no resource has the built name, so that
            // case falls through and creates nothing.
            if (EmbeddedResourceContents != null)
            {
                if (!Directory.Exists(Path.GetDirectoryName(TargetSavePath))) Directory.CreateDirectory(Path.GetDirectoryName(TargetSavePath));
                // The whole resource goes into one buffer sized from the stream length.
                // File.WriteAllBytes then writes it, replacing any existing file at the target
                // path.
                byte[] bytes = new byte[EmbeddedResourceContents.Length];
                EmbeddedResourceContents.Read(bytes, 0, bytes.Length);
                File.WriteAllBytes(TargetSavePath, bytes);
            }
        }
        
        #endregion
    }
}
