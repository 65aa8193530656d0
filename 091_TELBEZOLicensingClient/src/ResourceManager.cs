using System;
using System.IO;
using System.Reflection;

namespace TELBEZO.Licensing.Client
{
	class ResourceManager
	{
		internal static void resourceFileToDisk(String resourceName, String destinationFilespec)
		{
			Stream stream = null;

			// Whitespace-only names are rejected like null or empty ones, both as
			// ArgumentNullException.
			if (String.IsNullOrEmpty(resourceName) || String.IsNullOrEmpty(resourceName.Trim()))
			{
				throw new ArgumentNullException("resourceName");
			}
			else if (String.IsNullOrEmpty(destinationFilespec) || String.IsNullOrEmpty(destinationFilespec.Trim()))
			{
				throw new ArgumentNullException("destinationFilespec");
			}

			try
			{
				// sample resource name: TELBEZO.SharedLicensing.ResourceTest.telbezo.lic
				String fullResourceName = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().ManifestModule.Name) + "." + resourceName;

				//	retrieve an active stream object for the embedded resource: stream
				stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fullResourceName);
			}
			catch (Exception ex)
			{
				throw new Exception("Error ID-00201: Unable to locate the project resource: '" + resourceName + "'. Possibly the Embed Resource setting is not enabled for the file: ", ex);
			}

			// A null stream means no matching resource; the method then returns without writing
			// anything.
			if (stream != null)
			{
				// If the file path does not exist, we cannot write the file to disk
				if (!Directory.Exists(Path.GetDirectoryName(destinationFilespec)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(destinationFilespec));
				}

				byte[] bytes = new byte[stream.Length];
				stream.Read(bytes, 0, bytes.Length);

				// If the file already exists, overwrite it (delete it first)
				if (File.Exists(destinationFilespec))
				{
					try
					{
						// Clearing attributes such as read-only lets the delete go through on a
						// protected file.
						File.SetAttributes(destinationFilespec, FileAttributes.Normal);
						File.Delete(destinationFilespec);
					}
					catch
					{
					}
				}
				File.WriteAllBytes(destinationFilespec, bytes);
			}
		}
	}
}
