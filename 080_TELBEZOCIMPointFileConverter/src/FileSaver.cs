using SpreadsheetGear;

namespace TELBEZO.CIM.PointFileConverter
{
	internal class FileSaver
    {
		#region Fields
		private readonly string _folderPath;
		private readonly bool _saveToSameFolder;
		private readonly string _fileNamePrefix;
		private readonly string _fileNameSuffix;
		private readonly FileFormat _fileFormat;
		#endregion
		#region Constructors
		/// <summary>
		/// All settings are readonly, so one FileSaver applies the same folder, prefix, suffix and
		/// format to every workbook it saves.
		/// </summary>
		public FileSaver(
			bool saveToSameFolder,
			string folderPath,
			string fileNamePrefix,
			string fileNameSuffix,
			FileFormat fileFormat)
        {
            _saveToSameFolder = saveToSameFolder;
            _folderPath = folderPath;
            _fileNamePrefix = fileNamePrefix;
            _fileNameSuffix = fileNameSuffix;
            _fileFormat = fileFormat;
        }
		#endregion
		#region Methods
		/// <summary>
		/// Saves beside the point file or in the chosen folder, named prefix + point file name + suffix, with
		/// the extension of the format (.csv, or .txt for tab-delimited text).
		/// </summary>
		internal void Save(string filePath, IWorkbook workbook)
        {
            var folder = _saveToSameFolder ? System.IO.Path.GetDirectoryName(filePath) : _folderPath;
            var extension = _fileFormat == FileFormat.Text ? ".txt" : ".csv";
            var fileName = _fileNamePrefix + System.IO.Path.GetFileNameWithoutExtension(filePath) + _fileNameSuffix + extension;
            workbook.SaveAs(System.IO.Path.Combine(folder, fileName), _fileFormat);
        }
		#endregion
	}
}
