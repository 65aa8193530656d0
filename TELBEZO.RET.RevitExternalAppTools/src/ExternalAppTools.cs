using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace TELBEZO.RET.RevitExternalAppTools
{
    /// <summary>
    /// State and steps shared by every product's external application in one Revit session.
    /// </summary>
    public class ExternalAppTools
    {
        private static readonly ExternalAppTools instance = new ExternalAppTools();

        private ExternalAppTools() { }

        public static ExternalAppTools Instance => instance;

        /// <summary>
        /// Set once the first product of the session has validated the environment.
        /// </summary>
        public bool EnvironmentHasBeenValidated { get; set; }

        /// <summary>
        /// Creates the folder the sign-in keeps its data in (LocalApplicationData\Authentication).
        /// </summary>
        public void CreateAuthenticationDataFolderAsNeeded(Logger logger)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Authentication");
            try
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                    logger?.AddToLog("Created the authentication data folder:  " + folder);
                }
            }
            catch (Exception ex)
            {
                logger?.AddToLog("ERROR creating the authentication data folder " + folder + ":  " + ex.Message);
            }
        }

        /// <summary>
        /// Loads the assemblies of the suite folder (the folder of this assembly) that are not loaded
        /// yet, so the products find them. A file that fails to load is logged and skipped.
        /// </summary>
        public void LoadCommonRevitDLLs(Logger logger, string productName, int builtForRevitVersion)
        {
            string suiteFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            logger?.AddToLog($"Loading the common DLLs of {productName} for Revit {builtForRevitVersion} from {suiteFolder}");
            foreach (string dllFile in Directory.GetFiles(suiteFolder, "*.dll"))
            {
                string assemblyName = Path.GetFileNameWithoutExtension(dllFile);
                if (AppDomain.CurrentDomain.GetAssemblies().Any(a => string.Equals(a.GetName().Name, assemblyName, StringComparison.OrdinalIgnoreCase)))
                {
                    continue;
                }
                try
                {
                    Assembly.LoadFrom(dllFile);
                    logger?.AddToLog("Loaded " + dllFile);
                }
                catch (Exception ex)
                {
                    logger?.AddToLog("ERROR loading " + dllFile + ":  " + ex.Message);
                }
            }
        }
    }
}
