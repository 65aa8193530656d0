/*
 * Copies a resource embedded in the executing assembly to a file on disk. ExtractResourceToFile
 * checks both arguments and builds the manifest resource name. It then writes the stream's bytes
 * to the destination, creating the folder and replacing any existing file.
 */
namespace TELBEZO.RET.AppLicensing
{
   using System;
   using System.IO;
   using System.Reflection;
   using System.Text;

   internal class ResourceManager
   {
      internal static void ExtractResourceToFile(string resourceName, string destinationFilePath)
      {
         Stream embeddedResourceStream = null;
         if (string.IsNullOrEmpty(resourceName) || string.IsNullOrEmpty(resourceName.Trim()))
         {
            throw new ArgumentNullException(global::StringTable.StringTable.GetString(14334));
         }

         if (string.IsNullOrEmpty(destinationFilePath) || string.IsNullOrEmpty(destinationFilePath.Trim()))
         {
            throw new ArgumentNullException(global::StringTable.StringTable.GetString(14362));
         }

         try
         {
            // For a module named Foo.dll this is "Foo", then a separator from the string table,
            // then resourceName.
            string name = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().ManifestModule.Name) + global::StringTable.StringTable.GetString(14394) + resourceName;
            embeddedResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
         }
         catch (Exception e)
         {
            throw new Exception(global::StringTable.StringTable.GetString(14420) + resourceName + global::StringTable.StringTable.GetString(14478), e);
         }

         // When the resource is not found the stream is null, and the method returns without
         // writing anything or raising an error.
         if (embeddedResourceStream != null)
         {
            if (!Directory.Exists(Path.GetDirectoryName(destinationFilePath)))
            {
               Directory.CreateDirectory(Path.GetDirectoryName(destinationFilePath));
            }

            byte[] imageBytes = new byte[embeddedResourceStream.Length];
            embeddedResourceStream.Read(imageBytes, 0, imageBytes.Length);

            // If file exists then attempt to delete it.
            if (File.Exists(destinationFilePath))
            {
               try
               {
                  // Attributes are reset first so that a read-only file can be deleted. A failed
                  // delete is swallowed.
                  File.SetAttributes(destinationFilePath, FileAttributes.Normal);
                  File.Delete(destinationFilePath);
               }
               catch
               {

               }
            }

            File.WriteAllBytes(destinationFilePath, imageBytes);
         }
      }
   }
}
