/*
 * A Windows Forms panel that lets the user choose which ribbon tools and DLL-function commands are
 * listed in KIR_Buttons.txt under MForm.SettingsPath, and that edits a few key=value entries in
 * the file returned by MForm.GetCommonFilePath. LoadFromMainForm must run first: it stores the
 * main form and checks that editing is permitted. It tests write access by rewriting the buttons
 * file, fills the checked list from the product's tools with entries already named in the file
 * ticked, and loads Permscounter, TopFoolerEpic, Remote, ExtHost and Order into the checkboxes and
 * text box. The Edit File button then writes both files back from that state. chkAlwaysOn clears
 * and locks the other two checkboxes while remembering their values, and RelocateControls stacks
 * the controls from the bottom up on every resize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Products.Data;
using TELBEZO.Products.Enumerations;
using System.IO;

namespace TELBEZO.RET.SuiteSettingsCommon
{
    internal class ctlButtonVisibility : UserControl
    {
        
        /// <summary>
        /// Seeds the fields so they are non-null before LoadFromMainForm runs, then lays the
        /// controls out once for the designer size.
        /// </summary>
        public ctlButtonVisibility()
        {
            InitializeComponent();

            this.strFilePath = string.Empty;
            this.processFilesData = new List<String>();
            this.boolRemediate = true;
            this.boolPreviousRemoteChecked = true;

            this.RelocateControls();
        }

        /// <summary>
        /// Sets MForm, keptLines, strFilePath and processFilesData, which the save handler later
        /// reads, so it must be called before the Edit File button is used. Any exception after the
        /// null check is reported to the user instead of being rethrown.
        /// </summary>
        internal void LoadFromMainForm(MainForm m)
        {
            if (m == null)
            {
                throw new ArgumentNullException(@"m");
            }

            try
            {
                this.MForm = m;

                //check if manual changing is allowed
                //so we can determine if remediation is allowed or not
                this.boolRemediate = true;

                // A null SettingsDataAccess leaves remediation on; only an explicit refusal from
                // the settings store turns it off.
                if (this.MForm.SettingsDataAccess != null)
                {
                    if (!this.MForm.SettingsDataAccess.AllowManualRibbonButtonVisibilityChanging())
                    {
                        this.boolRemediate = false;
                    }
                }

                // With remediation off, keptLines is never read and the save handler skips the
                // buttons file, but the settings-file checkboxes below are still loaded and saved.
                if (!this.boolRemediate)
                {
                    this.lblInfo.Text = "Your Settings Store does not allow changing Ribbon Button Visibility from this program.";
                    this.checkedListBox1.Visible = false;
                    this.lblOrderPrompt.Visible = false;
                    this.txtOrder.Visible = false;
                }
                else
                {
                    bool canWrite = false;
                    this.strFilePath = Path.Combine(this.MForm.SettingsPath, @"KIR_Buttons.txt");
                    // A missing file leaves canWrite false, so the branch below hides the list and
                    // returns.
                    if (!File.Exists(this.strFilePath))
                    {
                        this.lblInfo.Text = "KIR_Buttons.txt visibility file not found";
                        this.lblInfo.ForeColor = Color.Red;
                    }
                    else
                    {
                        bool canRead = true;
                        try
                        {
                            this.keptLines = File.ReadAllLines(this.strFilePath);
                        }
                        catch (Exception readEx)
                        {
                            this.lblInfo.Text = string.Format("Visibility File is found but could not be read:\r\n\r\n{0}", readEx.Message);
                            canRead = false;
                        }

                        if (canRead)
                        {
                            // A failure to clear the attributes is ignored; the write test that
                            // follows decides whether editing is offered.
                            try
                            {
                                //make sure we can write
                                File.SetAttributes(this.strFilePath, FileAttributes.Normal);
                            }
                            catch
                            {
                            }

                            // Writing the unchanged lines straight back proves write access before
                            // the user is allowed to edit anything.
                            try
                            {
                                //this writes the file back out before it actually does edits
                                File.WriteAllLines(this.strFilePath, this.keptLines);
                                canWrite = true;
                            }
                            catch (System.Exception)
                            {
                                this.lblInfo.Text = "Visibility File is found but could not be writen to (readonly or no rights):" + Environment.NewLine + Environment.NewLine + @"Some conditions include the control file being marked as read only. Or Windows XP with no UAC, and no rights to write data files the program files folder when not elavated.";
                            }
                        }
                    }

                    if (canWrite)
                    {
                        this.checkedListBox1.Visible = true;
                        this.lblOrderPrompt.Visible = true;
                        this.txtOrder.Visible = true;
                        this.btnEdit.Visible = true;
                    }
                    else
                    {
                        this.lblInfo.ForeColor = Color.Red;
                        this.checkedListBox1.Visible = false;
                        this.lblOrderPrompt.Visible = false;
                        this.txtOrder.Visible = false;
                        this.btnEdit.Visible = false;
                        // This return leaves the method entirely, so the settings-file loading
                        // below and the final RelocateControls call are skipped, and
                        // processFilesData stays the empty list from the constructor.
                        return;
                    }

                    // getAddonNames may also set MForm.LicenseKey, which the save handler later
                    // looks for among the checked items.
                    List<string> addonNames = this.getAddonNames(this.keptLines);

                    foreach (ToolData t in this.MForm.LoadProductData().Tools)
                    {
                        if (t.Type == ToolType.Ribbon)        //process only ribbon tools, not status bars or command bars
                        {
                            string strToolName = t.Name;

                            //is one of the commands type=dll function
                            int countFunctionCommands = 0;
                            bool current = false;
                            foreach (CommandData c in t.Commands)
                            {
                                if (c.Type == CommandType.DLLFunction)
                                {
                                    countFunctionCommands++;
                                }
                            }

                            // A tool with exactly one command, or with exactly one DLL-function
                            // command, appears as one entry under the tool name. Otherwise each
                            // DLL-function command gets its own entry with " (DLL Fn)" removed:
                            // commands "A (DLL Fn)", "B (DLL Fn)" and one other give entries "A"
                            // and "B". A tool with no commands adds nothing.
                            if (t.Commands.Count == 1 || countFunctionCommands == 1)
                            {
                                // The List.Contains check is case-sensitive, so an entry is ticked
                                // only when getAddonNames returned exactly this spelling.
                                if (addonNames.Contains(t.Name))
                                {
                                    current = true;
                                }
                                this.checkedListBox1.Items.Add(strToolName, current);
                            }
                            else
                            {
                                foreach (CommandData c in t.Commands)
                                {
                                    current = false;
                                    if (c.Type == CommandType.DLLFunction)
                                    {
                                        string strName = c.Name.Replace(@" (DLL Fn)", @"");		//EditContents > Edit Contents
                                        if (addonNames.Contains(strName))
                                        {
                                            current = true;
                                        }
                                        this.checkedListBox1.Items.Add(strName, current);
                                    }
                                }
                            }

                        }

                    }

                    this.checkedListBox1.Visible = true;
                    this.btnEdit.Visible = true;

                    // The logo link is shown only when the upper-cased product name contains this
                    // digit string.
                    if (this.MForm.LoadProductData().Name.ToUpperInvariant().Contains(@"513210"))
                    {
                        this.lnkMagicHorseShoe.Visible = true;
                    }
                }

                // Clearing chkAlwaysOn first means that setting it from the file below fires its
                // CheckedChanged handler when the loaded value is true.
                this.chkAlwaysOn.Checked = false;

                this.chkHideOutlookEmails.Checked = true;
                this.chkHideZoom.Checked = true;

                string settingsFile = this.MForm.GetCommonFilePath();
                this.processFilesData = this.MForm.ReadFileLines(settingsFile);

                string line1 = @"";
                string line2 = @"";
                string line3 = @"";
                string line4 = @"";
                string line5 = @"";

                // Keys are matched ignoring case and leading or trailing spaces, and a later line
                // with the same key overrides an earlier one. A key that is absent leaves an empty
                // string, which parses as 0 or false.
                foreach (string s in this.processFilesData)
                {
                    if (s.Trim().ToUpperInvariant().StartsWith(@"Permscounter=".ToUpperInvariant()))
                    {
                        line1 = s.Substring(@"Permscounter=".Length);
                    }
                    if (s.Trim().ToUpperInvariant().StartsWith(@"Order=".ToUpperInvariant()))
                    {
                        line5 = s.Substring(@"Order=".Length);
                    }
                    if (s.Trim().ToUpperInvariant().StartsWith(@"TopFoolerEpic=".ToUpperInvariant()))
                    {
                        line2 = s.Substring(@"TopFoolerEpic=".Length);
                    }
                    if (s.Trim().ToUpperInvariant().StartsWith(@"Remote=".ToUpperInvariant()))
                    {
                        line3 = s.Substring(@"Remote=".Length);
                    }
                    if (s.Trim().ToUpperInvariant().StartsWith(@"ExtHost=".ToUpperInvariant()))
                    {
                        line4 = s.Substring(@"ExtHost=".Length);
                    }
                }

                //PermsCounter
                int intPermsCounter = this.interpretInt(line1);

                //TopFoolerEpic
                bool boolSuppressEpicTop = this.interpretableValue(line2);

                //Remote
                bool boolLocalMode = this.interpretableValue(line3);

                //ExtHost
                bool boolOpenExtHost = this.interpretableValue(line4);

                // These remembered values are what unchecking chkAlwaysOn restores later.
                this.boolPreviousRemoteChecked = boolLocalMode;
                this.boolPreviousZoomChecked = boolOpenExtHost;

                this.txtOrder.Text = line5;

                this.chkHideOutlookEmails.Checked = boolLocalMode;
                this.chkHideZoom.Checked = boolOpenExtHost;

                // This is set after the other two boxes on purpose: if it becomes true, its
                // handler stores their loaded values as the previous state, then clears and
                // disables them.
                this.chkAlwaysOn.Checked = boolSuppressEpicTop;

                // A Permscounter that is missing, 0 or not an integer causes a full block of
                // sections to be appended with the counter set to 1 and the values found so far.
                // Example: a file holding only "Remote=1" gains a second "Remote=1" line, and the
                // save loop later rewrites both. A failure to write here is ignored.
                if (intPermsCounter == 0)
                {
                    intPermsCounter = 1;

                    this.processFilesData.Add(@"");
                    this.processFilesData.Add(@"[epic]");
                    this.processFilesData.Add(@"Permscounter=" + intPermsCounter.ToString());
                    this.processFilesData.Add(@"TopFoolerEpic=" + line2);
                    this.processFilesData.Add(@"");
                    this.processFilesData.Add(@"[Defaults]");
                    this.processFilesData.Add(@"[plugins]");
                    this.processFilesData.Add(@"Order=" + line5);
                    this.processFilesData.Add(@"");
                    this.processFilesData.Add(@"[epic32]");
                    this.processFilesData.Add(@"Remote=" + line3);
                    this.processFilesData.Add(@"");
                    this.processFilesData.Add(@"[extensions]");
                    this.processFilesData.Add(@"ExtHost=" + line4);

                    try
                    {
                        File.WriteAllLines(settingsFile, this.processFilesData.ToArray());
                    }
                    catch { }
                }

                // With licensing off, the ExtHost box is unchecked and hidden, so the next save
                // writes ExtHost=0.
                if (!this.MForm.LicensingEnabled)
                {
                    //disable edit controls visually
                    this.chkHideZoom.Checked = false;
                    this.chkHideZoom.Visible = false;
                }

            }
            catch (Exception ex)
            {
                // The wait cursor is reset before the error dialog so the user is not left with a
                // busy pointer.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.Cursor.Show();

                Common.ReportException(ex, @"Error loading index file.", this.MForm.ProductTitle, this.MForm.ProductVersion, this.MForm.HelpUrl, this.MForm.ContactUrl, this);
            }

            //set locations of buttons/labels, after we know if boolRemediate = true false
            this.RelocateControls();
        }

        /// <summary>
        /// Returns true only for "T", "1" or "TRUE" in any letter case, with no trimming. For
        /// example "true" gives true, while "yes" and " 1" give false.
        /// </summary>
        private bool interpretableValue(string r)
        {
            bool returnBool = false;

            if (!string.IsNullOrWhiteSpace(r))
            {
                if (r.ToUpperInvariant() == @"T" || r.ToUpperInvariant() == @"1" || r.ToUpperInvariant() == @"TRUE")
                {
                    returnBool = true;
                }
            }

            return returnBool;
        }

        /// <summary>
        /// Returns 0 for blank or non-integer text, for example "abc" gives 0 and "5" gives 5, so
        /// the caller cannot tell a stored 0 from a missing value.
        /// </summary>
        private int interpretInt(string r)
        {
            int returnInt = 0;

            if (!string.IsNullOrWhiteSpace(r))
            {
                int checkInt = 0;
                if (int.TryParse(r, out checkInt))
                {
                    returnInt = checkInt;   //there are no rules at present on any integer values other than it needs to still be a valid integer
                }
            }

            return returnInt;
        }

        /// <summary>
        /// Turns the lines of the buttons file into names that match the list entries built in
        /// LoadFromMainForm. Each trimmed line is compared, ignoring case, against the product's
        /// tools and their DLL-function commands, in file order.
        /// </summary>
        private List<string> getAddonNames(string[] fileLines)
        {
            if (fileLines == null)
            {
                throw new ArgumentNullException(@"fileLines");
            }

            List<string> returnList = new List<string>();

            string name = null;

            //use order will be in order loaded/written back
            foreach (string s in fileLines)
            {
                // This Order= test is exact-case and does not trim, unlike the key matching used
                // for the settings file.
                if (!s.StartsWith("Order=") && !string.IsNullOrWhiteSpace(s))
                {
                    name = s.Trim();

                    // A line already present in the result is skipped. The result holds the tool's
                    // own spelling, so a line that differs only in case is checked again.
                    if (!returnList.Contains(s.Trim()))
                    {

                        foreach (ToolData t in this.MForm.LoadProductData().Tools)
                        {
                            if (t.Commands.Count == 1)
                            {
                                // A match adds the tool's name rather than the file text. A name
                                // containing ".Exe" (exact case) also becomes MForm.LicenseKey.
                                // Either way the break ends the scan over tools for this line.
                                if (t.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    returnList.Add(t.Name);

                                    if (!t.Name.Contains(@".Exe"))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        this.MForm.LicenseKey = t.Name;
                                        break;              
                                    }
                                }

                                // The exact-case file line "Desk Fubar" is read as the tool named
                                // "Desktop".
                                if (name == @"Desk Fubar" && t.Name == @"Desktop")
                                {
                                    returnList.Add(t.Name);
                                    break;
                                }
                            }

                            // This runs for every tool, including single-command tools that did
                            // not match by name. Breaks here only leave the command loop, so the
                            // tool scan goes on and later tools can add the same name again.
                            foreach (CommandData c in t.Commands)
                            {
                                if (c.Type == CommandType.DLLFunction)
                                {
                                    if (c.Name.Replace(@" (DLL Fn)", @"").Equals(name, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        returnList.Add(name);
                                        break;
                                    }

                                    // A multi-command tool whose own name equals the line is added
                                    // once, even though LoadFromMainForm may list it under its
                                    // command names instead.
                                    if (t.Commands.Count > 1 && t.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        if (!returnList.Contains(name))
                                        {
                                            returnList.Add(name);
                                            break;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Wired to btnEdit's Click. If no checked entry equals MForm.LicenseKey, including when
        /// the key was never set, the user must confirm, and No is the default button. The buttons
        /// file and the settings file are then written in that order.
        /// </summary>
        private void butSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.boolRemediate)
                {
                    bool doAbort = true;
                    foreach (var item in this.checkedListBox1.CheckedItems)
                    {
                        if ((string)item == this.MForm.LicenseKey)
                        {
                            doAbort = false;
                            break;
                        }
                    }

                    if (doAbort)
                    {
                        string msg1 = string.Format(
                            @"The host tool needs to be in the Buttons.txt file to magically show up and work." + Environment.NewLine +
                            Environment.NewLine +
                            @"Continue to save Buttons.txt anyway?"
                            , this.MForm.LicenseKey
                        );

                        string msg2 = string.Format(@"{0} Not Host Tool", this.MForm.LicenseKey);

                        DialogResult result = MessageBox.Show(msg1, msg2, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (result == DialogResult.No)
                        {
                            return;
                        }
                    }
                }

                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // The rebuilt buttons file keeps only blank lines (as empty strings) and Order=
                // lines from keptLines, in their places, and then appends the checked names in
                // list order. Example: ["Order=2","Desktop","","Foo"] with Desktop and Bar checked
                // becomes ["Order=2","","Desktop","Bar"].
                if (this.boolRemediate)
                {
                    //build add'on list needs, to store back in the .txt file

                    List<string> kl = new List<string>();

                    foreach (string s in this.keptLines)
                    {
                        if (s == null)
                        {
                            kl.Add(string.Empty);
                        }
                        else
                        {
                            if (s.Trim().Length == 0)
                            {
                                kl.Add(string.Empty);
                            }
                            else
                            {
                                if (s.StartsWith(@"Order="))
                                {
                                    kl.Add(s);
                                }
                            }
                        }
                    }

                    foreach (string chk in this.checkedListBox1.CheckedItems)
                    {
                        kl.Add(chk);
                    }

                    File.WriteAllLines(this.strFilePath, kl.ToArray());
                }

                // Every line whose trimmed key matches is replaced, duplicates included:
                // TopFoolerEpic, Remote and ExtHost become 1 or 0 from their checkboxes, and Order
                // takes the text box as typed. All other lines pass through unchanged.
                for (int xx = 0; xx < this.processFilesData.Count; xx++)
                {
                    string c = this.processFilesData[xx];

                    if (c.Trim().ToUpperInvariant().StartsWith(@"TopFoolerEpic=".ToUpperInvariant()))
                    {
                        if (this.chkAlwaysOn.Checked)
                        {
                            c = @"TopFoolerEpic=1";
                        }
                        else
                        {
                            c = @"TopFoolerEpic=0";
                        }
                        this.processFilesData[xx] = c;
                    }

                    if (c.Trim().ToUpperInvariant().StartsWith(@"Remote=".ToUpperInvariant()))
                    {
                        if (this.chkHideOutlookEmails.Checked)
                        {
                            c = @"Remote=1";
                        }
                        else
                        {
                            c = @"Remote=0";
                        }
                        this.processFilesData[xx] = c;
                    }

                    if (c.Trim().ToUpperInvariant().StartsWith(@"ExtHost=".ToUpperInvariant()))
                    {
                        if (this.chkHideZoom.Checked)
                        {
                            c = @"ExtHost=1";
                        }
                        else
                        {
                            c = @"ExtHost=0";
                        }
                        this.processFilesData[xx] = c;
                    }

                    if (c.Trim().ToUpperInvariant().StartsWith(@"Order=".ToUpperInvariant()))
                    {
                        c = @"Order=" + this.txtOrder.Text;
                        this.processFilesData[xx] = c;
                    }
                }

                // The path is fetched again from the main form rather than reused from load.
                File.WriteAllLines(this.MForm.GetCommonFilePath(), this.processFilesData.ToArray());

                Cursor.Current = Cursors.Default;
                Cursor.Show();

                MessageBox.Show(@"Successfully saved button display setting.", @"Done", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Cursor.Show();

                Common.ReportException(ex, @"Error writing index file", this.MForm.ProductTitle, this.MForm.ProductVersion, this.MForm.HelpUrl, this.MForm.ContactUrl, this);
            }
        }

        /// <summary>
        /// Checking stores the two other boxes' states, then clears and disables them. Unchecking
        /// restores the stored states and re-enables them, so values are only captured at the
        /// moment of checking.
        /// </summary>
        private void chkAlwaysOn_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkAlwaysOn.Checked)
                {
                    this.boolPreviousRemoteChecked = this.chkHideOutlookEmails.Checked;
                    this.chkHideOutlookEmails.Checked = false;
                    this.chkHideOutlookEmails.Enabled = false;

                    this.boolPreviousZoomChecked = this.chkHideZoom.Checked;
                    this.chkHideZoom.Checked = false;
                    this.chkHideZoom.Enabled = false;
                }
                else
                {
                    this.chkHideOutlookEmails.Checked = this.boolPreviousRemoteChecked;
                    this.chkHideOutlookEmails.Enabled = true;

                    this.chkHideZoom.Checked = this.boolPreviousZoomChecked;
                    this.chkHideZoom.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes the shell a quoted path made by appending MHS\MH.JPG to MForm.ProductVersion; any
        /// failure is reported to the user.
        /// </summary>
        private void lnkMagicHorseShoe_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (this.MForm != null)
                {
                    string productVersion = this.MForm.ProductVersion;
                    System.Diagnostics.Process.Start("\"" + productVersion + @"MHS\MH.JPG" + "\"");
                }
            }
            catch (Exception ex)
            {
                Common.ReportException(ex, @"Unknown", this.MForm.ProductTitle, this.MForm.ProductVersion, this.MForm.HelpUrl, this.MForm.ContactUrl, this);

            }
        }

        /// <summary>
        /// Hold the ExtHost and Remote checkbox states to restore when chkAlwaysOn is unchecked.
        /// </summary>
        private bool boolPreviousZoomChecked;
        private bool boolPreviousRemoteChecked = true;

        //load, resize, controls
        //-----

        private void RelocateControls()
        {
            // Stacks the controls upward from the bottom edge with 6-pixel gaps. Example at a
            // height of 342: btnEdit top 313, chkAlwaysOn 290, chkHideZoom 267,
            // chkHideOutlookEmails 244, order row 218. Any layout exception is swallowed.
            try
            {
                int ctlNudge = 6;

                //bottons
                this.btnEdit.Location = new Point(ctlNudge, this.ClientSize.Height - this.btnEdit.Height - ctlNudge);
                this.chkAlwaysOn.Location = new Point(ctlNudge, this.btnEdit.Top - this.chkAlwaysOn.Height - ctlNudge);
                this.chkHideZoom.Location = new Point(ctlNudge, this.chkAlwaysOn.Top - this.chkHideZoom.Height - ctlNudge);
                this.chkHideOutlookEmails.Location = new Point(ctlNudge, this.chkHideZoom.Top - this.chkHideOutlookEmails.Height - ctlNudge);
                this.lblOrderPrompt.Location = new Point(ctlNudge, this.chkHideOutlookEmails.Top - this.txtOrder.Height - ctlNudge);
                this.txtOrder.Location = new Point(this.lblOrderPrompt.Right + ctlNudge / 2, this.lblOrderPrompt.Top);
                // Centres the label on the text box: with heights 20 and 13, (20 - 13) / 2 = 3 in
                // integer division, plus 1, gives 4 pixels down.
                this.lblOrderPrompt.Top = this.lblOrderPrompt.Top + (this.txtOrder.Height - this.lblOrderPrompt.Height) / 2 + 1;
                this.txtOrder.Width = this.ClientSize.Width - this.txtOrder.Left - ctlNudge;

                this.lblInfo.Location = new Point(ctlNudge, ctlNudge);
                this.lblInfo.Width = this.ClientSize.Width - this.lblInfo.Left - ctlNudge;
                this.checkedListBox1.Location = new Point(ctlNudge, this.lblInfo.Bottom + ctlNudge);
                // The list fills the space between the info label and the order row.
                this.checkedListBox1.Height = this.txtOrder.Top - this.checkedListBox1.Top - ctlNudge;



                // Overrides the earlier width so the text box's right edge lines up with the
                // list's right edge.
                this.txtOrder.Width = this.checkedListBox1.Right - this.txtOrder.Left;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Re-runs the bottom-up layout whenever the control is resized.
        /// </summary>
        private void ctlButtonVisibility_Resize(object o, EventArgs e)
        {
            this.RelocateControls();
        }

        /// <summary>
        /// Disposes the container that owns the tooltip only when called with d true, then defers
        /// to the base control.
        /// </summary>
        protected override void Dispose(bool d)
        {
            if (d && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(d);
        }

        /// <summary>
        /// Builds the child controls. btnEdit is wired to butSave_Click, the logo link starts
        /// hidden until LoadFromMainForm shows it, and Resize is wired to the layout routine.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblInfo = new Label();
            this.checkedListBox1 = new CheckedListBox();
            this.btnEdit = new Button();
            this.chkAlwaysOn = new CheckBox();
            this.lnkMagicHorseShoe = new LinkLabel();
            this.chkHideOutlookEmails = new CheckBox();
            this.chkHideZoom = new CheckBox();
            this.lblOrderPrompt = new Label();
            this.txtOrder = new TextBox();
            this.toolTip = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.lblInfo.Location = new Point(5, 7);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(337, 28);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Note: Begin the last word in the Program's Caption In Outlook (aka Desktop Fubar) with Remote Connections\nto Automatically Configure the Program";
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.IntegralHeight = false;
            this.checkedListBox1.Location = new Point(8, 38);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new Size(334, 164);
            this.checkedListBox1.TabIndex = 1;
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnEdit.Location = new Point(6, 316);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(93, 23);
            this.btnEdit.TabIndex = 7;
            this.btnEdit.Text = "Edit File";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.butSave_Click);
            // 
            // chkAlwaysOn
            // 
            this.chkAlwaysOn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.chkAlwaysOn.AutoSize = true;
            this.chkAlwaysOn.Location = new Point(8, 286);
            this.chkAlwaysOn.Name = "chkAlwaysOn";
            this.chkAlwaysOn.Size = new Size(282, 17);
            this.chkAlwaysOn.TabIndex = 6;
            this.chkAlwaysOn.Text = "What else are you *Ever* Doing That is More Important?";
            this.chkAlwaysOn.UseVisualStyleBackColor = true;
            this.chkAlwaysOn.CheckedChanged += new EventHandler(this.chkAlwaysOn_CheckedChanged);
            // 
            // lnkMagicHorseShoe
            // 
            this.lnkMagicHorseShoe.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.lnkMagicHorseShoe.AutoSize = true;
            this.lnkMagicHorseShoe.Location = new Point(227, 321);
            this.lnkMagicHorseShoe.Name = "lnkMagicHorseShoe";
            this.lnkMagicHorseShoe.Size = new Size(115, 13);
            this.lnkMagicHorseShoe.TabIndex = 8;
            this.lnkMagicHorseShoe.TabStop = true;
            this.lnkMagicHorseShoe.Text = "Magic Horse Shoe Logo";
            this.lnkMagicHorseShoe.Visible = false;
            this.lnkMagicHorseShoe.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkMagicHorseShoe_LinkClicked);
            // 
            // chkHideOutlookEmails
            // 
            this.chkHideOutlookEmails.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.chkHideOutlookEmails.AutoSize = true;
            this.chkHideOutlookEmails.Location = new Point(8, 240);
            this.chkHideOutlookEmails.Name = "chkHideOutlookEmails";
            this.chkHideOutlookEmails.Size = new Size(235, 17);
            this.chkHideOutlookEmails.TabIndex = 4;
            this.chkHideOutlookEmails.Text = "Do You Sometimes Use OutLook for Emails?";
            this.chkHideOutlookEmails.UseVisualStyleBackColor = true;
            // 
            // chkHideZoom
            // 
            this.chkHideZoom.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.chkHideZoom.AutoSize = true;
            this.chkHideZoom.Location = new Point(8, 263);
            this.chkHideZoom.Name = "chkHideZoom";
            this.chkHideZoom.Size = new Size(256, 17);
            this.chkHideZoom.TabIndex = 5;
            this.chkHideZoom.Text = "Do You Sometimes Use Programs (like Zoom)?";
            this.chkHideZoom.UseVisualStyleBackColor = true;
            // 
            // lblOrderPrompt
            // 
            this.lblOrderPrompt.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblOrderPrompt.AutoSize = true;
            this.lblOrderPrompt.Location = new Point(5, 217);
            this.lblOrderPrompt.Name = "lblOrderPrompt";
            this.lblOrderPrompt.Size = new Size(161, 13);
            this.lblOrderPrompt.TabIndex = 2;
            this.lblOrderPrompt.Text = "Ordering Might Not be Applicable";
            // 
            // txtOrder
            // 
            this.txtOrder.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
            this.txtOrder.Location = new Point(175, 214);
            this.txtOrder.Name = "txtOrder";
            this.txtOrder.Size = new Size(167, 20);
            this.txtOrder.TabIndex = 3;
            this.toolTip.SetToolTip(this.txtOrder, "When in doubt set to 1, unless 2+  is a .dll\n\nBe careful, it tries to control order of .dll functions, not the actual ribbon buttons");
            // 
            // ctlButtonVisibility
            // 
            this.AutoScaleDimensions = new SizeF(6, 13);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtOrder);
            this.Controls.Add(this.lblOrderPrompt);
            this.Controls.Add(this.chkHideZoom);
            this.Controls.Add(this.chkHideOutlookEmails);
            this.Controls.Add(this.lnkMagicHorseShoe);
            this.Controls.Add(this.chkAlwaysOn);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.lblInfo);
            this.Name = "ctlButtonVisibility";
            this.Size = new Size(350, 342);
            this.Resize += new EventHandler(this.ctlButtonVisibility_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private MainForm MForm;
        /// <summary>
        /// Path of KIR_Buttons.txt; it stays empty when remediation is off.
        /// </summary>
        private string strFilePath = string.Empty;
        /// <summary>
        /// Snapshot of the buttons file taken at load; it is null until that file has been read and
        /// is the source of the kept blank and Order= lines on save.
        /// </summary>
        private string[] keptLines;
        /// <summary>
        /// Lines of the common settings file, possibly extended at load with the default block, and
        /// rewritten in place on save.
        /// </summary>
        private List<string> processFilesData;

        private bool boolRemediate = true;              //true = Buttons.txt allowed to be seen and written back to

        private System.ComponentModel.IContainer components;
        private Label lblInfo;
        private CheckedListBox checkedListBox1;
        private Button btnEdit;
        private CheckBox chkAlwaysOn;
        private LinkLabel lnkMagicHorseShoe;
        private CheckBox chkHideOutlookEmails;
        private CheckBox chkHideZoom;
        private Label lblOrderPrompt;
        private TextBox txtOrder;
        private ToolTip toolTip;
    }
}
