using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace TELBEZO.Revit.DashboardDALFile
{
    /// <summary>
    /// Reads and writes dashboard snapshot files. Made with the key (or folder) its caller owns.
    /// </summary>
    public class DashboardDALFileFunctions
    {
        private readonly string key;

        public DashboardDALFileFunctions(string key)
        {
            this.key = key;
        }

        /// <summary>
        /// Saves a snapshot as a file of the format's extension beside the name given (XML: the data set's XML; XLS: each
        /// table as tab-delimited text under its name, as Excel reads it), creating the folder and replacing an existing
        /// file when asked; a compressed save writes it through GZip (".gz" added). The name written is handed back.
        /// </summary>
        public void Save(DataSet dataSet, string fileNameWithoutExtension, ExportFileFormat format, bool overwriteExisting, bool acceptChanges,
            bool createFolder, bool compress, object storageLocation, XmlWriteMode writeMode, object progress, ref string savedFileName)
        {
            string fileName = fileNameWithoutExtension + (format == ExportFileFormat.XLS ? ".xls" : ".xml") + (compress ? ".gz" : string.Empty);
            string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (createFolder) Directory.CreateDirectory(folder);
            if (File.Exists(fileName))
            {
                if (!overwriteExisting) throw new IOException("The file " + fileName + " exists already.");
                File.Delete(fileName);
            }
            if (acceptChanges) dataSet.AcceptChanges();
            using (Stream file = File.Create(fileName))
            using (Stream output = compress ? (Stream)new GZipStream(file, CompressionMode.Compress) : file)
            {
                if (format == ExportFileFormat.XML)
                {
                    dataSet.WriteXml(output, writeMode);
                }
                else
                {
                    StreamWriter writer = new StreamWriter(output);
                    foreach (DataTable table in dataSet.Tables)
                    {
                        writer.WriteLine(table.TableName);
                        writer.WriteLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                        foreach (DataRow row in table.Rows) writer.WriteLine(string.Join("\t", row.ItemArray.Select(v => v == null ? string.Empty : v.ToString().Replace('\t', ' '))));
                        writer.WriteLine();
                    }
                    writer.Flush();
                }
            }
            savedFileName = fileName;
        }
    }
}
