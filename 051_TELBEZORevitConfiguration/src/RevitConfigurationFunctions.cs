/*
 * Exposes Revit lookup, local-copy and launch operations as a thin front that forwards each call
 * to one RevitConfigurationEngine. The constructor checks the authorization key first, so the
 * engine is built and an instance exists only after that check passes. Version arguments travel as
 * strings, and overloads taking an InstalledRevit turn its integer version into a string before
 * forwarding.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.Revit.Configuration
{
	public class RevitConfigurationFunctions
	{
		private readonly RevitConfigurationEngine engine;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RevitConfigurationFunctions(string authorizationKey)
		{
			// Must run before the engine is created, because a rejected key throws out of the
			// constructor and no usable object is left.
			Common.ValidateAuthorizationKey(authorizationKey);
			engine = new RevitConfigurationEngine();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetRevitExeLocation(string forRevitVersion, RevitProductType? forRevitProductType)
		{
			return engine.FindRevitExecutablePath(forRevitVersion, forRevitProductType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetRevitExeLocation(string forRevitVersion)
		{
			// Same lookup as the overload above, with the product type passed as null.
			return engine.FindRevitExecutablePath(forRevitVersion, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<InstalledRevit> GetAllInstalledRevits(int lowestRevitVersionToStartWith)
		{
			return engine.ListInstalledRevits(lowestRevitVersionToStartWith);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetRevitIniFileLocation(string forRevitVersion)
		{
			return engine.FindConfigFilePath(forRevitVersion);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetRevitUserName(string forRevitVersion)
		{
			return engine.GetConfiguredUserName(forRevitVersion);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetRevitUserProjectPath(string forRevitVersion)
		{
			return engine.GetConfiguredDataFolder(forRevitVersion);
		}

		/// <summary>
		/// The engine call must assign both out values, which pass straight back to the caller
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CreateNewLocal(string centralFileFullFileName, string revitVersion, string revitFileExtension, bool showWinformsDialogs, IWin32Window parentForm, out string revitFileNameToOpen, out bool canceled)
		{
			engine.CopyFileWithConflictHandling(centralFileFullFileName, revitVersion, revitFileExtension, showWinformsDialogs, parentForm, out revitFileNameToOpen, out canceled);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDefaultNewLocalFileName(string centralFileFullFileName, string revitVersion, bool allowOverwritingAnExistingLocalFile)
		{
			return engine.ResolveDestinationPath(centralFileFullFileName, revitVersion, allowOverwritingAnExistingLocalFile);
		}

		/// <summary>
		/// Internal variant without the runAsAdmin flag; the public InstalledRevit overload without
		/// runAsAdmin calls the same engine method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Process StartRevitProcess(string revitVersion, RevitProductType? forRevitProductType, string commandLineArguments, bool runInvisibly)
		{
			return engine.StartRevit(revitVersion, forRevitProductType, commandLineArguments, runInvisibly);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Process LaunchRevit(bool runAsAdmin, string revitVersion, RevitProductType? forRevitProductType, string commandLineArguments, bool runInvisibly)
		{
			return engine.StartRevit(runAsAdmin, revitVersion, forRevitProductType, commandLineArguments, runInvisibly);
		}

		/// <summary>
		/// A null installedRevit throws NullReferenceException on the property read, before the
		/// engine is reached.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Process LaunchRevit(InstalledRevit installedRevit, string commandLineArguments, bool runInvisibly)
		{
			return engine.StartRevit(installedRevit.RevitVersion.ToString(), installedRevit.RevitProductType, commandLineArguments, runInvisibly);
		}

		/// <summary>
		/// Same conversion as the overload above, with runAsAdmin passed first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Process LaunchRevit(bool runAsAdmin, InstalledRevit installedRevit, string commandLineArguments, bool runInvisibly)
		{
			return engine.StartRevit(runAsAdmin, installedRevit.RevitVersion.ToString(), installedRevit.RevitProductType, commandLineArguments, runInvisibly);
		}
	}
}
