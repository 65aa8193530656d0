using System.Collections.Generic;
using System.IO;
using System.Linq;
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
			_translationFile = translationFile;
			// The position counts columns from 1, the range from 0.
			_columnToConvertIndex = columnToConvertPosition - 1;
			_ignoreComments = ignoreComments;
			_logMissingConversionCodes = logMissingConversionCodes;
		}
		/// <summary>
		/// Reads a point file (.csv, tab-delimited .txt or a workbook) and converts the description of every point
		/// in the chosen column; the converted workbook is returned for saving. Each missing code is logged once per file.
		/// </summary>
		internal IWorkbook Convert(string fileToConvert, EventLoggingDSFunctions logger)
		{
			if (!IsValidFileExtension(fileToConvert))
			{
				throw new System.Exception(string.Format("\"{0}\" is not a point file (.csv, .txt, .xls, .xlsb, .xlsm or .xlsx).", Path.GetFileName(fileToConvert)));
			}
			IWorkbook workbook = Factory.GetWorkbook(fileToConvert);
			IRange range = workbook.ActiveWorksheet.UsedRange;
			var codesNotFound = new List<string>();
			for (int rowIndex = 0; rowIndex < range.RowCount; rowIndex++)
			{
				ConvertRow(range, rowIndex, codesNotFound, logger);
			}
			return workbook;
		}
		private void ConvertRow(IRange range, int rowIndex, ICollection<string> codesNotFound, EventLoggingDSFunctions logger)
		{
			IRange cell = range[rowIndex, _columnToConvertIndex];
			string description = System.Convert.ToString(cell.Value, System.Globalization.CultureInfo.InvariantCulture);
			// A point without a description has nothing to convert.
			if (string.IsNullOrWhiteSpace(description))
			{
				return;
			}
			cell.Value = ConvertCode(description, codesNotFound, logger);
		}
		/// <summary>
		/// This overload takes the miss collection and logger, while the one below only reports a
		/// found flag through out.
		/// </summary>
		/// <summary>
		/// A description holds feature codes split by the old delimiter; from the old escape code on it is a
		/// comment. Each code is converted and the codes joined by the new delimiter; the comment follows the
		/// new escape code, untouched when comments are ignored, else converted word by word like the codes.
		/// </summary>
		private string ConvertCode(string codeToConvert, ICollection<string> codesNotFound, EventLoggingDSFunctions logger)
		{
			var translationFile = (TranslationFile)_translationFile;
			string codes = codeToConvert;
			string comment = null;
			int escapeAt = string.IsNullOrEmpty(translationFile.OldEscapeCode) ? -1 : codeToConvert.IndexOf(translationFile.OldEscapeCode, System.StringComparison.Ordinal);
			if (escapeAt >= 0)
			{
				codes = codeToConvert.Substring(0, escapeAt);
				comment = codeToConvert.Substring(escapeAt + translationFile.OldEscapeCode.Length);
			}

			string ConvertAll(string text)
			{
				var converted = new List<string>();
				foreach (string code in text.Split(new[] { translationFile.OldFeatureCodeDelimiter }, System.StringSplitOptions.RemoveEmptyEntries))
				{
					bool conversionCodeFound;
					converted.Add(ConvertCode(code.Trim(), out conversionCodeFound));
					if (!conversionCodeFound)
					{
						LogMissingConversionCode(code.Trim(), codesNotFound, logger);
					}
				}
				return SanitizeConvertedCode(string.Join(translationFile.NewFeatureCodeDelimiter, converted));
			}

			string result = ConvertAll(codes);
			if (comment != null)
			{
				result += translationFile.NewEscapeCode + (_ignoreComments ? comment : ConvertAll(comment));
			}
			return result;
		}
		private string ConvertCode(string codeToConvert, out bool conversionCodeFound)
		{
            // An out parameter must be assigned on every return path, so the flag is set before
            // returning.
            var translationFile = (TranslationFile)_translationFile;
            conversionCodeFound = translationFile.HasNewCode(codeToConvert);
            // A code with no conversion stays as it is.
            return conversionCodeFound ? translationFile.GetNewCode(codeToConvert) : codeToConvert;
		}
		/// <summary>A code converted to nothing leaves no empty place between the delimiters.</summary>
		private string SanitizeConvertedCode(string convertedCode)
		{
            string delimiter = ((TranslationFile)_translationFile).NewFeatureCodeDelimiter;
            return string.Join(delimiter, convertedCode.Split(new[] { delimiter }, System.StringSplitOptions.RemoveEmptyEntries)).Trim();
		}
		private void LogMissingConversionCode(string codeToConvert, ICollection<string> codesNotFound, EventLoggingDSFunctions logger)
		{
			if (!_logMissingConversionCodes || codesNotFound.Contains(codeToConvert))
			{
				return;
			}
			codesNotFound.Add(codeToConvert);
			logger.AddEvent(SeverityLevel.Warning, string.Format("The translation file has no conversion code for \"{0}\".", codeToConvert));
		}
		private bool IsValidFileExtension(string filePath)
		{
			string extension = System.IO.Path.GetExtension(filePath);

			// .csv and the kinds the add-files dialog offers; the comparison ignores case, so .CSV also passes; a path
			// with no extension fails.
			return new[] { ".csv", ".txt", ".xls", ".xlsb", ".xlsm", ".xlsx" }.Contains(extension, System.StringComparer.OrdinalIgnoreCase);
		}
		#endregion
	}
}
