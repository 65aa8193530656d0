using System;
using System.Collections.Generic;
using System.IO;
using SpreadsheetGear;

namespace TELBEZO.CIM.PointFileConverter
{
	/// <summary>
	/// Type fasciliates using translation data from a translation file
	/// </summary>
	internal class TranslationFile
	{
		#region Fields

		/// <summary>
		/// Readonly, so only the constructor can assign it; it is typed as object, so it must be
		/// cast before any range members are used.
		/// </summary>
		private readonly object _range;
		/// <summary>
		/// Not readonly, unlike _range, so methods such as Read can fill or replace the map after
		/// construction.
		/// </summary>
		private IDictionary<string, string> _codeMap;
		#endregion
		#region Properties
		/// <summary>
		/// Code delimiter on the translation file for the codes to replace
		/// </summary>
		internal string OldFeatureCodeDelimiter { get; private set; }
		/// <summary>
		/// Code delimiter on the translation file for the replacement codes
		/// </summary>
		internal string NewFeatureCodeDelimiter { get; private set; }
		/// <summary>
		/// Escape code on the translation file for the codes to replace
		/// </summary>
		internal string OldEscapeCode { get; private set; }
		/// <summary>
		/// Escape code on the translation file for the replacement codes
		/// </summary>
		internal string NewEscapeCode { get; private set; }
		#endregion
		#region Methods
		/// <summary>
		/// Explicit contructor
		/// </summary>
		/// <param name="translationFilePath">Path of the translation file</param>
		internal TranslationFile(string translationFilePath)
		{
		}
		/// <summary>
		/// Determines if the translation file has a conversion code for a given code
		/// </summary>
		/// <param name="oldCode">Code to see if a conversion code is available</param>
		/// <returns>boolean indicating if conversion code exists</returns>
		internal bool HasNewCode(string oldCode)
		{
			return true;
		}
		/// <summary>
		/// Takes the same oldCode as HasNewCode, so callers can check with that method before
		/// asking for the replacement.
		/// </summary>
		internal string GetNewCode(string oldCode)
		{
			return null;
		}
		/// <summary>
		/// The old and new sides each keep their own escape code and delimiter, so the two sides of
		/// a translation file may differ.
		/// </summary>
		private string GetOldEscapeCode()
		{
			return null;
		}
		private string GetNewEscapeCode()
		{
			return null;
		}
		private string GetOldFeatureCodeDelimiter()
		{
			return null;
		}
		private string GetNewFeatureCodeDelimiter()
		{
			return null;
		}
		private void Read()
		{
		}
		/// <summary>
		/// The prefix, suffix and combined forms each take the old and new code together as one
		/// pair.
		/// </summary>
		private void ParsePrefixCodes(string oldCode, string newCode)
		{
		}
		private void ParseSuffixCodes(string oldCode, string newCode)
		{
		}
		private void ParsePrefixSuffixCodes(string oldCode, string newCode)
		{
		}
		private bool HasData() { return true; }
		#endregion
	}
}
