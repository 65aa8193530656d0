/*
 * Collects the settings a user picks on a Windows Forms dialog and hands them to callers as plain
 * values: names, flags, numbers, an alignment type and style ObjectIds. Most getters read a single
 * control, but a few do real work. GetUniqueAlignmentName reads every alignment in the Civil
 * document through the shared transaction. GetStationValue turns station text into a number using
 * the ambient station settings. The style getters resolve the selected names into ObjectIds
 * through the document's style collections. civilDocument, transaction and stationSettings must
 * therefore be set, and the transaction still usable, before those methods are called.
 */
namespace TELBEZO.CIM.FeatureLine2Alignment
{
    using Autodesk.Civil;
    using Autodesk.Civil.ApplicationServices;
    using Autodesk.Civil.Settings;
    using Autodesk.AutoCAD.DatabaseServices;
    using TELBEZO.RET.AppLicensing;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Alignment = Autodesk.Civil.DatabaseServices.Alignment;
    using AlignmentType = Autodesk.Civil.DatabaseServices.AlignmentType;

    internal partial class FL2AlignmentForm : Form
    {
        private LicenseManager licenseManager;
        /// <summary>
        /// Source of the alignment ids and of the profile and label-set style collections used by
        /// the name and style lookups below.
        /// </summary>
        private CivilDocument civilDocument;
        /// <summary>
        /// Opens each existing alignment for reading in GetUniqueAlignmentName, so it must still be
        /// active when that method runs.
        /// </summary>
        private Transaction transaction;
        private SettingsAlignment alignmentSettings;
        private SettingsProfile profileSettings;
        /// <summary>
        /// Supplies the delimiter character and delimiter position that GetStationValue uses to
        /// split and scale station text.
        /// </summary>
        private SettingsAmbient.SettingsStation stationSettings;
        private ToolTip toolTip1;
        private ToolTip toolTip2;
        private ToolTip toolTip3;
        private ToolTip toolTip4;
        private ToolTip toolTip5;
        private ToolTip toolTip6;
        /// <summary>
        /// Public so code outside the form can read or set it; nothing in the methods below uses
        /// it.
        /// </summary>
        public status currentStatus;
        private System.ComponentModel.IContainer components;
        private OpenFileDialog openFileDialog;
        private Button button1;
        private Button button2;
        private Button button3;
        private Panel panel1;
        private Label label1;
        private TextBox stationTextBox;
        private RichTextBox descriptionRichTextBox;
        private Label label2;
        private TextBox alignmentNameTextBox;
        private Label label3;
        private Panel panel2;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private GroupBox groupBox1;
        private CheckBox autoSaveCheckBox;
        private ComboBox labelSetComboBox;
        private Label label4;
        private ComboBox profileStyleComboBox;
        private Label label5;
        private TextBox prefixTextBox;
        private Label label6;
        private CheckBox secondOptionCheckBox;
        private CheckBox firstOptionCheckBox;
        private ComboBox baseStyleComboBox;
        private Label label7;
        private ComboBox elevationComboBox;
        private Label label8;
        private ComboBox labelComboBox;
        private Label label9;
        private ComboBox alignmentNameComboBox;
        private Label label10;
        private TabPage tabPage2;
        private ComboBox labelStyleComboBox;
        private CheckBox templateOptionCheckBox;
        private TextBox templateFileTextBox;
        private CheckBox useTemplateFileCheckBox;
        private CheckBox styleOptionCheckBox;
        private TextBox elevationTextBox;
        private Button button4;
        private Label label11;
        private wyDay.Controls.SplitButton splitButton1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private wyDay.Controls.SplitButton splitButton2;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private wyDay.Controls.SplitButton splitButton3;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private wyDay.Controls.SplitButton splitButton4;
        private ContextMenuStrip contextMenuStrip4;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        private wyDay.Controls.SplitButton splitButton5;
        private ContextMenuStrip contextMenuStrip5;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripMenuItem toolStripMenuItem16;
        private wyDay.Controls.SplitButton splitButton6;
        private ContextMenuStrip contextMenuStrip6;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripMenuItem toolStripMenuItem18;
        private ToolStripMenuItem toolStripMenuItem19;
        private GroupBox groupBox2;
        public ToolStrip mainToolStrip;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem toolStripMenuItem20;
        private ToolStripMenuItem toolStripMenuItem21;
        private ToolStripMenuItem toolStripMenuItem22;
        private ToolStripMenuItem toolStripMenuItem23;
        private ToolStripMenuItem toolStripMenuItem24;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem25;
        private ToolStripMenuItem toolStripMenuItem26;
        private ToolStripMenuItem toolStripMenuItem27;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem28;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripMenuItem29;
        private ToolStripMenuItem toolStripMenuItem30;
        private ToolStripMenuItem toolStripMenuItem31;
        private ToolStripMenuItem toolStripMenuItem32;
        private ToolStripMenuItem toolStripMenuItem33;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem toolStripMenuItem34;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButton8;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButton9;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButton11;
        private ToolStripMenuItem toolStripMenuItem35;
        private ToolStripButton toolStripButton12;
        private ComboBox alignmentTypeComboBox;
        private Label label12;

        /// <summary>
        /// Starts from the typed name and appends a fixed string-table suffix until no existing
        /// alignment has that name. Every alignment is opened through the shared transaction and
        /// its name collected first. For example, if the typed name already exists, the suffix is
        /// added once and the longer name is checked again. The comparison is the list's default
        /// case-sensitive equality, so names that differ only in case are not treated as clashes.
        /// </summary>
        public string GetUniqueAlignmentName()
        {
            string o = newNameTextBox.Text;
            List<string> p = new List<string>();
            foreach(ObjectId @as in civilDocument.GetAlignmentIds())
            {
                Alignment by = transaction.GetObject(@as, OpenMode.ForRead) as Alignment;
                p.Add(by.Name);
            }
            while(p.Contains(o))
            {
                o += StringTable.StringTable.Get(0x95A);
            }
            return o;
        }

        /// <summary>
        /// Maps the combo entry equal to string-table item 0x962 to an empty string, so callers see
        /// "" rather than that display text.
        /// </summary>
        public string GetAlignmentNameSelection()
        {
            string o = nameComboBox.SelectedItem as string;
            if(o == StringTable.StringTable.Get(0x962))
            {
                return "";
            }
            return o;
        }

        /// <summary>
        /// Reverse of GetAlignmentNameSelection: an empty name selects the 0x962 entry. The
        /// argument must not be null, because its Length is read.
        /// </summary>
        public void SetAlignmentNameSelection(string o)
        {
            nameComboBox.SelectedItem = o.Length == 0 ? StringTable.StringTable.Get(0x962) : o;
        }

        public string GetElevationSelection()
        {
            return elevationComboBox.SelectedItem as string;
        }

        public string GetLabelSelection()
        {
            return labelComboBox.SelectedItem as string;
        }

        public void SetLabelSelection(string o)
        {
            labelComboBox.SelectedItem = o;
        }

        public string GetBaseStyleSelection()
        {
            return alignmentLabelSetComboBox.SelectedItem as string;
        }

        public string GetAlignmentDescription()
        {
            return descriptionTextBox.Text;
        }

        /// <summary>
        /// Unboxing cast of the bound value, so an item carrying an AlignmentType must be selected;
        /// a null SelectedValue throws here.
        /// </summary>
        public AlignmentType GetAlignmentType()
        {
            return (AlignmentType)alignmentTypeComboBox.SelectedValue;
        }

        /// <summary>
        /// Converts station text such as "12+34.5" into a distance. The part before the delimiter
        /// is multiplied by the delimiter-position factor and the part after it is added. With a
        /// PLUS delimiter and HUNDRED position, "12+34.5" gives 12 * 100 + 34.5 = 1234.5.
        /// </summary>
        public double GetStationValue()
        {
            string o = stationTextBox.Text;
            StationDelimiterCharacterType p = stationSettings.StationDelimiterCharacter.Value;
            StationDelimiterPositionType x = stationSettings.StationDelimiterPosition.Value;
            // Stays '\0' for any other delimiter type, so IndexOf below finds no delimiter and the
            // whole text is parsed as one number.
            char @as = '\0';
            switch(p)
            {
                case StationDelimiterCharacterType.DASH: @as = '-'; break;
                case StationDelimiterCharacterType.PLUS: @as = '+'; break;
                case StationDelimiterCharacterType.UNDERSCORE: @as = '_'; break;
            }
            // Factor 1.0 is kept for any position value not listed.
            double by = 1.0;
            switch(x)
            {
                case StationDelimiterPositionType.TEN: by = 10.0; break;
                case StationDelimiterPositionType.HUNDRED: by = 100.0; break;
                case StationDelimiterPositionType.THOUSAND: by = 1000.0; break;
                case StationDelimiterPositionType.TEN_THOUSAND: by = 10000.0; break;
                case StationDelimiterPositionType.HUNDRED_THOUSAND: by = 100000.0; break;
            }
            double ck = 0.0;
            double cl = 0.0;
            // When there is no delimiter, cm is -1. The left part is skipped and Substring(0)
            // parses the whole text into cl, so "1234.5" returns 1234.5. A leading delimiter, as
            // in "+50", leaves ck at 0 and gives 50.
            int cm = o.IndexOf(@as);
            if(cm > 0)
            {
                // A failed TryParse sets ck to 0, so bad text before the delimiter counts as zero.
                double.TryParse(o.Substring(0, cm), out ck);
            }
            // Skips the right part when the delimiter is the last character, so "12+" with factor
            // 100 gives 1200. Empty text is skipped too, since -1 is not less than -1.
            if(cm < o.Length - 1)
            {
                double.TryParse(o.Substring(cm + 1), out cl);
            }
            double cn = 0.0;
            // Forces the remainder to take the sign of a negative leading part. With factor 100,
            // "-1+20" gives -1 * 100 + -20 = -120 rather than -80.
            if(ck < 0.0)
            {
                cl = -1 * Math.Abs(cl);
            }
            if (p == StationDelimiterCharacterType.DASH 
                || p == StationDelimiterCharacterType.PLUS 
                || p == StationDelimiterCharacterType.UNDERSCORE)
            {
                cn = ck * by + cl;
            }
            else
            {
                cn = cl;
            }
            return cn;
        }

        /// <summary>
        /// Unparseable or empty text gives 0.0, because TryParse sets the output to zero on
        /// failure.
        /// </summary>
        public double GetElevationValue()
        {
            string p = elevationTextBox.Text;
            double o = 0.0;
            double.TryParse(p, out o);
            return o;
        }

        public bool IsFirstOptionChecked()
        {
            return firstOptionCheckBox.Checked;
        }

        public bool IsSecondOptionChecked()
        {
            return profileCheckBox.Checked;
        }

        public string GetPrefixText()
        {
            return prefixTextBox.Text;
        }

        public string GetProfileStyleSelection()
        {
            return profileStyleComboBox.SelectedItem as string;
        }

        public void SetProfileStyleSelection(string o)
        {
            profileStyleComboBox.SelectedItem = o;
        }

        /// <summary>
        /// Uses the selected name as a key into the document's profile styles, so the combo text
        /// must match a style name there.
        /// </summary>
        public ObjectId GetProfileStyleId()
        {
            return civilDocument.Styles.ProfileStyles[GetProfileStyleSelection()];
        }

        public string GetLabelSetSelection()
        {
            return labelSetComboBox.SelectedItem as string;
        }

        /// <summary>
        /// Same lookup as GetProfileStyleId, but against the profile label-set styles, keyed by the
        /// label-set combo selection.
        /// </summary>
        public ObjectId GetProfileLabelSetStyleId()
        {
            return civilDocument.Styles.LabelSetStyles.ProfileLabelSetStyles[GetLabelSetSelection()];
        }

        public bool IsStyleOptionChecked()
        {
            return enableFileCheckBox.Checked;
        }

        /// <summary>
        /// True only when both checkboxes are checked and the path names an existing file. The
        /// &amp;&amp; chain checks the file system only after both boxes pass.
        /// </summary>
        public bool ShouldUseTemplateFile()
        {
            return enableFileCheckBox.Checked && externalFileCheckBox.Checked && System.IO.File.Exists(GetTemplateFilePath());
        }

        /// <summary>
        /// The design-check-set box counts only while enableFileCheckBox is also checked.
        /// </summary>
        public bool IsTemplateOptionEnabled()
        {
            return enableFileCheckBox.Checked && designCheckSetCheckBox.Checked;
        }

        public string GetTemplateFilePath()
        {
            return filePathTextBox.Text;
        }

        public string GetLabelStyleSelection()
        {
            return designCheckSetComboBox.SelectedItem as string;
        }

        public bool IsAutoSaveChecked()
        {
            return autoSaveCheckBox.Checked;
        }
    }
}
