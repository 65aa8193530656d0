using System.Collections.Generic;
using System.IO;
using TELBEZO.Util.LoggingTools;
using SpreadsheetGear;

namespace TELBEZO.CIM.PointFileConverter
{
	/// <summary>
	/// Every field is readonly, so the column, translation file and both options stay fixed for
	/// every file converted by one instance.
	/// </summary>
	internal class FileConverter
	{
		#region Fields
		private readonly int _columnToConvertIndex;
		private readonly object _translationFile;
		private readonly bool _ignoreComments;
		private readonly bool _logMissingConversionCodes;
		#endregion
		#region Methods
		internal FileConverter(TranslationFile translationFile, int columnToConvertPosition, bool ignoreComments, bool logMissingConversionCodes)
		{
		}
		internal IWorkbook Convert(string fileToConvert, EventLoggingDSFunctions logger)
		{
			return null;
		}
		private void ConvertRow(IRange range, int rowIndex, ICollection<string> codesNotFound, EventLoggingDSFunctions logger)
		{
		}
		/// <summary>
		/// This overload takes the miss collection and logger, while the one below only reports a
		/// found flag through out.
		/// </summary>
		private string ConvertCode(string codeToConvert, ICollection<string> codesNotFound, EventLoggingDSFunctions logger)
		{
            return null;
		}
		private string ConvertCode(string codeToConvert, out bool conversionCodeFound)
		{
            // An out parameter must be assigned on every return path, so the flag is set before
            // returning.
            conversionCodeFound = false;
            return null;
		}
		private string SanitizeConvertedCode(string convertedCode)
		{
            return null;
		}
		private void LogMissingConversionCode(string codeToConvert, ICollection<string> codesNotFound, EventLoggingDSFunctions logger)
		{
		}
		private bool IsValidFileExtension(string filePath)
		{
			string extension = System.IO.Path.GetExtension(filePath);

			// The comparison ignores case, so .CSV also passes; a path with no extension fails.
			return extension.Equals(".csv", System.StringComparison.OrdinalIgnoreCase);
		}
		#endregion
	}
}
