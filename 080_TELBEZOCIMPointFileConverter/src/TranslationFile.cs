using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SpreadsheetGear;

namespace TELBEZO.CIM.PointFileConverter
{
	/// <summary>
	/// Type fasciliates using translation data from a translation file
	/// </summary>
	/// <remarks>
	/// First sheet: row 1 holds headings; from row 2, column A the old code and column B the new code.
	/// Row 2, columns D to G: old and new feature code delimiters (blank: a space), old and new escape codes
	/// (blank: none). An old code ending in * converts codes that start with it, one starting with * codes
	/// that end with it, one with * on both sides codes that hold it; the matched part is replaced.
	/// </remarks>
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
			_range = Factory.GetWorkbook(translationFilePath).ActiveWorksheet.UsedRange;
			_codeMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			if (!HasData())
			{
				throw new Exception(string.Format("The translation file \"{0}\" holds no conversion codes.", translationFilePath));
			}
			OldFeatureCodeDelimiter = GetOldFeatureCodeDelimiter();
			NewFeatureCodeDelimiter = GetNewFeatureCodeDelimiter();
			OldEscapeCode = GetOldEscapeCode();
			NewEscapeCode = GetNewEscapeCode();
			Read();
		}
		/// <summary>
		/// Determines if the translation file has a conversion code for a given code
		/// </summary>
		/// <param name="oldCode">Code to see if a conversion code is available</param>
		/// <returns>boolean indicating if conversion code exists</returns>
		internal bool HasNewCode(string oldCode)
		{
			string newCode;
			return TryGetNewCode(oldCode, out newCode);
		}
		/// <summary>
		/// Takes the same oldCode as HasNewCode, so callers can check with that method before
		/// asking for the replacement.
		/// </summary>
		internal string GetNewCode(string oldCode)
		{
			string newCode;
			if (!TryGetNewCode(oldCode, out newCode))
			{
				throw new KeyNotFoundException(string.Format("The translation file has no conversion code for \"{0}\".", oldCode));
			}
			return newCode;
		}
		/// <summary>An exact code first, else the wildcard code with the longest fixed part that matches.</summary>
		private bool TryGetNewCode(string oldCode, out string newCode)
		{
			if (_codeMap.TryGetValue(oldCode, out newCode))
			{
				return true;
			}
			foreach (var pair in _codeMap.Where(p => p.Key.Contains("*")).OrderByDescending(p => p.Key.Trim('*').Length))
			{
				string part = pair.Key.Trim('*');
				bool prefix = pair.Key.EndsWith("*"), suffix = pair.Key.StartsWith("*");
				int at = prefix && suffix ? oldCode.IndexOf(part, StringComparison.OrdinalIgnoreCase)
					: prefix ? (oldCode.StartsWith(part, StringComparison.OrdinalIgnoreCase) ? 0 : -1)
					: (oldCode.EndsWith(part, StringComparison.OrdinalIgnoreCase) ? oldCode.Length - part.Length : -1);
				if (at >= 0)
				{
					newCode = oldCode.Substring(0, at) + pair.Value + oldCode.Substring(at + part.Length);
					return true;
				}
			}
			newCode = null;
			return false;
		}
		/// <summary>
		/// The old and new sides each keep their own escape code and delimiter, so the two sides of
		/// a translation file may differ.
		/// </summary>
		private string GetOldEscapeCode()
		{
			return CellText(1, 5).Trim();
		}
		private string GetNewEscapeCode()
		{
			return CellText(1, 6).Trim();
		}
		private string GetOldFeatureCodeDelimiter()
		{
			string delimiter = CellText(1, 3);
			return delimiter.Length == 0 ? " " : delimiter;
		}
		private string GetNewFeatureCodeDelimiter()
		{
			string delimiter = CellText(1, 4);
			return delimiter.Length == 0 ? " " : delimiter;
		}
		private string CellText(int rowIndex, int columnIndex)
		{
			object value = ((IRange)_range)[rowIndex, columnIndex].Value;
			return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty;
		}
		/// <summary>Every row from the second holding an old code; a blank new code removes the code.</summary>
		private void Read()
		{
			for (int rowIndex = 1; rowIndex < ((IRange)_range).RowCount; rowIndex++)
			{
				string oldCode = CellText(rowIndex, 0).Trim();
				string newCode = CellText(rowIndex, 1).Trim();
				if (oldCode.Length == 0)
				{
					continue;
				}
				if (oldCode.Length > 1 && oldCode.StartsWith("*") && oldCode.EndsWith("*"))
				{
					ParsePrefixSuffixCodes(oldCode, newCode);
				}
				else if (oldCode.EndsWith("*"))
				{
					ParsePrefixCodes(oldCode, newCode);
				}
				else if (oldCode.StartsWith("*"))
				{
					ParseSuffixCodes(oldCode, newCode);
				}
				else
				{
					_codeMap[oldCode] = newCode;
				}
			}
		}
		/// <summary>
		/// The prefix, suffix and combined forms each take the old and new code together as one
		/// pair.
		/// </summary>
		private void ParsePrefixCodes(string oldCode, string newCode)
		{
			AddWildcardCode(oldCode.TrimEnd('*') + "*", newCode);
		}
		private void ParseSuffixCodes(string oldCode, string newCode)
		{
			AddWildcardCode("*" + oldCode.TrimStart('*'), newCode);
		}
		private void ParsePrefixSuffixCodes(string oldCode, string newCode)
		{
			AddWildcardCode("*" + oldCode.Trim('*') + "*", newCode);
		}
		/// <summary>The key keeps the old code's stars; the new code replaces only the fixed part.</summary>
		private void AddWildcardCode(string key, string newCode)
		{
			if (key.Trim('*').Length == 0)
			{
				throw new Exception(string.Format("The code \"{0}\" of the translation file is only a wildcard.", key));
			}
			_codeMap[key] = newCode.Trim('*');
		}
		/// <summary>A heading row and at least one row of codes.</summary>
		private bool HasData() { return ((IRange)_range).RowCount > 1; }
		#endregion
	}
}
