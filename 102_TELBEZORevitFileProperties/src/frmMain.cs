using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TELBEZO.Revit.FileReader;

namespace TELBEZO.Revit.FileProperties
{
    /// <summary>
    /// Shows the properties of one Revit file (.rvt, .rfa, .rte) as TELBEZO.Revit.FileReader reads
    /// them, with its preview image. Written from its caller Program.Main.
    /// </summary>
    internal class frmMain : Form
    {
        internal ListView lvProperties;
        internal PictureBox picPreview;

        // The file is read here, so a reading error reaches Program.Main's message box
        public frmMain(string path, string extension)
        {
            RevitFileReadingFunctions reader = new RevitFileReadingFunctions(Common.GetRevitFileReaderAuthorizationKey());
            RevitFileDS.RevitFileRow row = reader.GetRevitFileInfo(path);

            picPreview = new PictureBox { Dock = DockStyle.Left, Width = 140, SizeMode = PictureBoxSizeMode.Zoom };
            lvProperties = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            lvProperties.Columns.Add("Property", 200);
            lvProperties.Columns.Add("Value", 360);
            foreach (DataColumn column in row.Table.Columns)
            {
                if (column.ColumnName != "ID" && column.ColumnName != "PreviewImage" && !row.IsNull(column))
                {
                    lvProperties.Items.Add(new ListViewItem(new[] { column.ColumnName, Convert.ToString(row[column]) }));
                }
            }
            // A family lists its types
            if (extension == ".RFA")
            {
                foreach (RevitFileDS.FamlyTypeRow typeRow in row.GetFamlyTypeRows())
                {
                    lvProperties.Items.Add(new ListViewItem(new[] { "Type", typeRow.TypeName }));
                }
            }
            if (!row.IsNull("PreviewImage"))
            {
                picPreview.Image = Image.FromStream(new MemoryStream(row.PreviewImage));
            }

            Controls.Add(lvProperties);
            Controls.Add(picPreview);
            ClientSize = new Size(720, 420);
            StartPosition = FormStartPosition.CenterScreen;
            Text = Path.GetFileName(path) + " - " + Common.APP_NAME;
        }
    }
}
