using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TELBEZO.RET.PlotterAndExporter
{
	/// <summary>
	/// Library of wildcard searches that is persisted as XML. The parameterless constructor leaves
	/// Wildcards null for the serializer to fill.
	/// </summary>
	public partial class WildcardSearchLibrary
	{
		/// <summary>
		/// Default constructor for XML serialization
		/// </summary>
		public WildcardSearchLibrary()
		{
		}
		/// <summary>
		/// Constructor that can automatically load and save the library
		/// </summary>
		/// <param name="databaseFileName">The name of the file containing the WildcardSearchLibrary</param>
		/// <param name="autoLoadLibrary">Set to 'true' to automatically load the library</param>
		/// <exception cref="Exception">Thrown when the file cannot be loaded from the database file</exception>
		public WildcardSearchLibrary(string databaseFileName, bool autoLoadLibrary)
		{
			// This is set before Load, and Load copies only Wildcards, so any version read from
			// the file is dropped and this value is what gets saved.
			SettingsVersion = _currentSettingsVersion;
			_databaseFileName = databaseFileName;

			Wildcards = new List<WildcardSearch>();

			// If no file name is specified, use the default XML file
			if (string.IsNullOrWhiteSpace(databaseFileName))
			{
				// A null, empty or whitespace name falls back to the shared default file.
				_databaseFileName = DefaultTableLibraryFileName();
			}

			// Attempt to load the wildcards database
			if (autoLoadLibrary)
			{
				_isAutoLoaded = true;
				if (System.IO.File.Exists(_databaseFileName))
				{
					try
					{
						Load();
					}
					catch (Exception e)
					{
						// A load failure leaves the constructor with the file name in the message,
						// and no save is attempted, so a damaged file is left as it is.
						throw new Exception(string.Format("Unable to load Wildcard Library File: {0}\n{1}", _databaseFileName, e.Message));
					}
					
					try
					{
						// The file is written back straight after it loads, which rewrites it with
						// SettingsVersion set to the current value. If this write fails, the
						// library still holds the loaded wildcards, but
						// IsWildCardSearchLibraryLoaded reports false.
						Save();
					}
					catch
					{
						_isAutoLoaded = false;
					}
				}
				// If for whatever reason either the directory or file does not exist, force a save
				else
				{
					// Create the default wildcards
					try
					{
						// Defaults are built only when the file is missing. The first two share a
						// pattern and differ only in SearchForSheets.
						WildcardSearch newWildcard = new WildcardSearch();
						
						newWildcard.Description = "Draft General";
						newWildcard.SearchText = "D-00_*_FIRM-GEN_NTS";
						newWildcard.CaseSensitiveSearch = false;
						newWildcard.SearchForSheets = false;
						newWildcard.ViewType = null;
						newWildcard.ViewDiscipline = null;
						Wildcards.Add(newWildcard);
						
						newWildcard = new WildcardSearch();
						newWildcard.Description = "Draft Sheet General";
						newWildcard.SearchText = "D-00_*_FIRM-GEN_NTS";
						newWildcard.CaseSensitiveSearch = false;
						newWildcard.SearchForSheets = true;
						newWildcard.ViewType = null;
						newWildcard.ViewDiscipline = null;
						Wildcards.Add(newWildcard);
						
						newWildcard = new WildcardSearch();
						newWildcard.Description = "Draft Architectural";
						newWildcard.SearchText = "D-A*_*_FIRM-ARCH_P-01";
						newWildcard.CaseSensitiveSearch = false;
						newWildcard.SearchForSheets = false;
						// The Revit enum is stored as an int so that the XML holds a plain number.
						newWildcard.ViewDiscipline = (int)Autodesk.Revit.DB.ViewDiscipline.Architectural;
						Wildcards.Add(newWildcard);
						
						newWildcard = new WildcardSearch();
						newWildcard.Description = "Draft Structural";
						newWildcard.SearchText = "D-E*_*_FIRM-ENG_P-01";
						newWildcard.CaseSensitiveSearch = false;
						newWildcard.SearchForSheets = false;
						newWildcard.ViewDiscipline = (int)Autodesk.Revit.DB.ViewDiscipline.Structural;

						Wildcards.Add(newWildcard);
						
						newWildcard = new WildcardSearch();
						newWildcard.Description = "Draft Mechanical";
						newWildcard.SearchText = "D-M*_*_FIRM-MEP_P-01";
						newWildcard.CaseSensitiveSearch = false;
						newWildcard.SearchForSheets = false;
						newWildcard.ViewDiscipline = (int)Autodesk.Revit.DB.ViewDiscipline.Mechanical;
						Wildcards.Add(newWildcard);
						
						newWildcard = new WildcardSearch();
						newWildcard.Description = "Engineering Documents";
						newWildcard.SearchText = "*(@94_*)*";
						newWildcard.CaseSensitiveSearch = false;
						newWildcard.SearchForSheets = true;
						Wildcards.Add(newWildcard);

						// If this save fails, the defaults stay in memory and the flag is cleared,
						// so the defaults are rebuilt on the next run.
						Save();
					}
					catch
					{
						_isAutoLoaded = false;
					}
				}
			}
		}

		/// <summary>
		/// A list of all wildcards in the library
		/// </summary>
		public List<WildcardSearch> Wildcards { get; set; }

		/// <summary>
		/// Indicates if the database for WildCardSearches was (and still is) present
		/// </summary>
		[XmlIgnore]
		internal bool IsWildCardSearchLibraryLoaded
		{
			get { return _isAutoLoaded; }
		}

		/// <summary>
		/// The version number of the WildcardSearch Library (SEQUENCE NUMBER ONLY)
		/// </summary>
		public int SettingsVersion { get; set; }

		/// <summary>
		/// The version number assigned to a newly created library
		/// </summary>
		private int _currentSettingsVersion = 1;

		/// <summary>
		/// The file name of the file used to store the table library
		/// </summary>
		private string _databaseFileName = string.Empty;

		/// <summary>
		/// Indicator, when true, indicates that the library has been automatically loaded
		/// </summary>
		private bool _isAutoLoaded = true;

		/// <summary>
		/// Gets the name of the default wildcard library file, however it does not check if this is the default one being used
		/// </summary>
		internal static string DefaultTableLibraryFileName()
		{
			return System.IO.Path.Combine(Common.GetCommonApplicationLocalFolder(), "WildcardSearchLibrary.xml");
		}
		
		/// <summary>
		/// Loads the current parameter file
		/// </summary>
		public void Load()
		{
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(WildcardSearchLibrary));
			System.IO.StreamReader file = new System.IO.StreamReader(_databaseFileName);
			WildcardSearchLibrary temp = new WildcardSearchLibrary();
			temp = (WildcardSearchLibrary)serializer.Deserialize(file);
			file.Close();
			// Only the list is taken from the deserialized copy, and SettingsVersion and the file
			// name of this instance stay unchanged.
			this.Wildcards = temp.Wildcards;
		}
		
		/// <summary>
		/// Saves the current table settings to an XML file
		/// </summary>
		public void Save()
		{
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(WildcardSearchLibrary));
			// File.Create truncates an existing file before writing, so a failed serialization can
			// leave it partly written.
			System.IO.FileStream file = System.IO.File.Create(_databaseFileName);
			serializer.Serialize(file, this);
			file.Close();
		}

		/// <summary>
		/// Gets a list of wildcards sorted by their search text
		/// </summary>
		/// <returns>An IList of WildcardSearches, sorted by search text</returns>
		public IList<WildcardSearch> GetWildcardsSortedBySearchText()
		{
			// The comparer never reports two keys as equal, so entries that share a SearchText are
			// all kept. For example, "Draft General" and "Draft Sheet General" both appear, next
			// to each other. Because no lookup by key can ever match, only the ordered Values are
			// used.
			SortedList<string, WildcardSearch> sortedWildcards = new SortedList<string, WildcardSearch>(new DuplicateKeyComparer<string>());
			
			foreach(WildcardSearch wildcard in this.Wildcards)
			{
				sortedWildcards.Add(wildcard.SearchText, wildcard);
			}
			
			return sortedWildcards.Values;
		}

		/// <summary>
		/// Finds a matching WildcardSearch in the list of Wildcards, if it exists
		/// </summary>
		/// <param name="searchForWildcard">The WildcardSearch that will be found if it exists</param>
		/// <returns>Returns the object that matches the wildcard, if it can be found.  Returns null if not.</returns>
		public WildcardSearch FindMatchingWildcard(WildcardSearch searchForWildcard)
		{
			WildcardSearch foundWildcard = null;
			
			if (searchForWildcard == null)
			{
				throw new ArgumentNullException("searchForWildcard");
			}
			
			// Search
			foreach(WildcardSearch wildcard in this.Wildcards)
			{
				// Matching uses the Equals of WildcardSearch, and the first equal element in list
				// order is returned.
				if (wildcard.Equals(searchForWildcard))
				{
					return wildcard;
				}
			}

			// If we get here, we didn't find a match
			return foundWildcard;
		}
		
		/// <summary>
		/// Sorting class that will allow for duplicates 
		/// </summary>
		private class DuplicateKeyComparer<TKey> : IComparer<TKey> where TKey : IComparable
		{
			public int Compare(TKey x, TKey y)
			{
				// x is the SearchText being added, so every wildcard needs a non-null SearchText
				// or this call throws.
				int result = x.CompareTo(y);
				
				// Reporting equal keys as greater places a duplicate after the entries already
				// added, so entries with the same text keep their list order.
				if (result == 0)
					return 1;   // Handle equality as being greater
				else
					return result;
			}
		}
	}
}
