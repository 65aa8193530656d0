/*
 * Keeps a JSON list of running API instances, with each entry holding a port and a Revit version.
 * The file is stored per application under %LOCALAPPDATA%. Add and Remove each read the whole
 * list, change it and rewrite the file. When an instance is constructed, it clears the list if
 * exactly one process named Revit is running, which removes entries left by sessions that ended
 * without calling Remove.
 */
using TELBEZO.RET.BIMAutomation.Shared.BIMAutomationApi;
using TELBEZO.Revit.Shared;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace TELBEZO.RET.BIMAutomation.Api
{
	public class BimAutomationApiInstancesLogger
	{
		private readonly RevitAddIn _revitAddIn;

		#region Constructor
		/// <summary>
		/// The clean-up runs here, so the logger must be built before BIMAutomationApi.Start calls
		/// Add.
		/// </summary>
		public BimAutomationApiInstancesLogger( RevitAddIn revitAddIn )
		{
			_revitAddIn = revitAddIn;
			CleanUpLogFile();
		}
		#endregion

		#region Methods
		internal void Add( BIMAutomationApiInstance apiInstance )
		{
			List<BIMAutomationApiInstance> apiInstances = new List<BIMAutomationApiInstance>();
			string filePath = GetFilePath();
			if (File.Exists( filePath ) )
			{
				apiInstances = GetApiInstances();
			}
			// Ports are not checked for duplicates, so adding the same port twice stores two
			// entries.
			apiInstances.Add( apiInstance );
			File.WriteAllText( filePath, JsonConvert.SerializeObject( apiInstances ) );
		}

		internal void Remove( int port )
		{
			string filePath = GetFilePath();
			if ( !File.Exists( filePath ) )
				return;
			var apiInstances = GetApiInstances();
			// Only the first entry with a matching port is removed. If there is no file or no
			// match, the file is left unchanged.
			BIMAutomationApiInstance apiInstanceToRemove = apiInstances.FirstOrDefault( rs => rs.Port == port );
			if ( apiInstanceToRemove == null )
				return;
			apiInstances.Remove( apiInstanceToRemove );
			File.WriteAllText( filePath, JsonConvert.SerializeObject( apiInstances ) );
		}

		/// <summary>
		///     This method checks to see if the add-in is the only running Revit instance, and then removes any BIM Automation API
		///     instances that may have failed to remove themselves from the log.
		/// </summary>
		private void CleanUpLogFile()
		{
			string filePath = GetFilePath();
			if ( !File.Exists( filePath ) )
				return;
			// A count of 1 is taken to mean the current process is the only Revit running. With 0
			// or with 2 or more, the file is kept as it is.
			int revitProcessCount = Process.GetProcessesByName( "Revit" ).Length;
			if ( revitProcessCount != 1 )
				return;
			List<BIMAutomationApiInstance> apiInstances = GetApiInstances();
			apiInstances.Clear();
			// Rewrites the file as an empty JSON array instead of deleting it.
			File.WriteAllText( filePath, JsonConvert.SerializeObject( apiInstances ) );
		}

		private List<BIMAutomationApiInstance> GetApiInstances()
		{
			string filePath = GetFilePath();
			return File.Exists( filePath )
				? JsonConvert.DeserializeObject<List<BIMAutomationApiInstance>>( File.ReadAllText( filePath ) )
				: new List<BIMAutomationApiInstance>();
		}

		/// <summary>
		/// Creates the directory as a side effect, so callers can write to the returned path
		/// directly. For example, a display name X gives a path ending in X\X API Instances.json.
		/// </summary>
		private string GetFilePath()
		{
			string directoryName = System.IO.Path.Combine( System.Environment.ExpandEnvironmentVariables( "%LOCALAPPDATA%" ),
				"TELBEZO Software", _revitAddIn.Environment.ApplicationDisplayName );
			string fileName = System.IO.Path.Combine( directoryName, $"{_revitAddIn.Environment.ApplicationDisplayName} API Instances.json" );
			if ( !Directory.Exists( directoryName ) )
				Directory.CreateDirectory( directoryName );
			return fileName;
		}
#endregion
	}
}
