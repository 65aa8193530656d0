using System.Data;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;

namespace TELBEZO.Util.LoggingTools
{
    public partial class EventLoggingDS
    {
        /// <summary>
        /// Writes the events as an .xlsx workbook of one sheet: a header row of the column names,
        /// then one row an event, all cells as text.
        /// </summary>
        public void SaveToExcelFile(string fileName, bool overwriteExisting = true, string sheetName = null)
        {
            if (File.Exists(fileName))
            {
                if (!overwriteExisting)
                {
                    throw new IOException("The file " + fileName + " already exists.");
                }
                File.Delete(fileName);
            }
            StringBuilder rows = new StringBuilder();
            AppendRow(rows, 1, Event.Columns.Count, i => Event.Columns[i].ColumnName);
            int n = 2;
            foreach (EventRow row in Event)
            {
                AppendRow(rows, n++, Event.Columns.Count, i => i == Event.SeverityIDColumn.Ordinal
                    ? row.SeverityRow.Name
                    : row.IsNull(i) ? string.Empty : row[i] is System.DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss") : row[i].ToString());
            }
            using (ZipArchive zip = ZipFile.Open(fileName, ZipArchiveMode.Create))
            {
                const string ns = "http://schemas.openxmlformats.org/";
                Entry(zip, "[Content_Types].xml", "<Types xmlns=\"" + ns + "package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                Entry(zip, "_rels/.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + ns + "officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                Entry(zip, "xl/workbook.xml", "<workbook xmlns=\"" + ns + "spreadsheetml/2006/main\" xmlns:r=\"" + ns + "officeDocument/2006/relationships\"><sheets><sheet name=\"" + SecurityElement.Escape(sheetName ?? "Events") + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Entry(zip, "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + ns + "officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                Entry(zip, "xl/worksheets/sheet1.xml", "<worksheet xmlns=\"" + ns + "spreadsheetml/2006/main\"><sheetData>" + rows + "</sheetData></worksheet>");
            }
        }

        private static void AppendRow(StringBuilder sb, int rowNumber, int count, System.Func<int, string> cell)
        {
            sb.Append("<row r=\"").Append(rowNumber).Append("\">");
            for (int i = 0; i < count; i++)
            {
                sb.Append("<c t=\"inlineStr\"><is><t>").Append(SecurityElement.Escape(cell(i))).Append("</t></is></c>");
            }
            sb.Append("</row>");
        }

        private static void Entry(ZipArchive zip, string name, string xml)
        {
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + xml);
            }
        }
    }
}
