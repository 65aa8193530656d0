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
        }
		#endregion
		#region Methods
		internal void Save(string filePath, IWorkbook workbook)
        {
        }
		#endregion
	}
}
