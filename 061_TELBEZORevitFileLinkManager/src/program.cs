/*
 * Takes the first command-line argument as a file link path and checks its extension and that it
 * exists, showing an error box and stopping at each failed check. A path that passes goes to
 * FileLinkManager.ManageFileLinks, which resolves the Revit file it names, acquires a licence and
 * starts Revit. The assembly resolve handler is attached first, and any exception thrown along the
 * way ends in one error box.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using TELBEZO.Licensing.Utilities;
using TELBEZO.Revit.AuthKeys;
using TELBEZO.Util.DebugTools.Remoting;

namespace TELBEZO.Revit.FileLinkManager
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string linkFilePath = string.Empty;

            try
            {
                // Attached before Common or FileLinkManager is first used, so assemblies that fail
                // to load normally while they run reach RemoteResolver.
                AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;


                if (args.Length >= 1)
                    linkFilePath = args[0];
                else
                {       
                    MessageBox.Show("Could not find any link files as input arguments", Common.GetApplicationDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Error);                   
                    return;
                }


                // The check ignores case, so "a.FileLink" passes. A name with no extension gives
                // an empty extension and is rejected.
                if (Path.GetExtension(linkFilePath).ToUpperInvariant() != ".FILELINK")
                {                    
                    MessageBox.Show(string.Format("\"{0}\" is not a valid file link", linkFilePath), Common.GetApplicationDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!File.Exists(linkFilePath))
                {                    
                    MessageBox.Show(string.Format("\"{0}\" does not exist", linkFilePath), Common.GetApplicationDisplayName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                FileLinkManager.ManageFileLinks(linkFilePath);
            }
            catch (Exception e)
            {                
                MessageBox.Show(string.Format("The following error has occured: \n{0}", e.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            return RemoteResolver.ResolveRemoteAssemblies(sender, args);
        }
    }
}
