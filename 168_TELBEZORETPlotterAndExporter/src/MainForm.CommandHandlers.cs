/*
 * Handles the main form's menu items and toolbar buttons. Each handler wraps its work in try/catch
 * and passes any exception to Common.HandleUnanticipatedException, together with a message and the
 * form as owner. Menu items and buttons that share a job call the same private method with the
 * same arguments, so they behave alike. The tree-based handlers read the current node held in
 * BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC and map a node's text to an ExportFormat through
 * FMJGOICCGCDFOFAPNIEIALMODNFFAAKIAEDJ. After asking for confirmation or showing a dialog, they
 * collect lists of UltraTreeNode. Those lists go to HBLDLBFCBMEKJMEKNGOHGEJEFEOKPDMFHIDA from the
 * remove handlers, or to ANLDLMJAHAJGEOBABPPFKOMAFIGNCDFAJFJL from the add handlers.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf;
using TELBEZO.RET.PlotterAndExporterData;
using SWF = System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.FileOpener;
using TELBEZO.RET.PlotterAndExporter.Properties;
using TELBEZO.Licensing.Client;
using TELBEZO.Revit.FileReader;
using TELBEZO.Analytics.Shared;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Takes the format from the current node's own text and picks a confirmation text for it.
        /// After a Yes, it passes the nodes that
        /// UltraTreeUtils.NGCKJEJNGPOIAJIDKNOLNAGGLMJBPODHDFOE returns for the current node to
        /// HBLDLBFCBMEKJMEKNGOHGEJEFEOKPDMFHIDA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void removeSelectedFromFormatMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The current node's Text is mapped directly, so at this point the current node is
                // expected to be a format-level node, not an item under one.
                ExportFormat exportFormat = FMJGOICCGCDFOFAPNIEIALMODNFFAAKIAEDJ(BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Text);

                string appendToMessage = Resources_Language.JAKLLNDOIGCFAEGEHMKJJMKDJPLOAGPPDINH;

                // PDF keeps the fixed resource text. Every other format uses a format string
                // filled with the node's text, so the prompt names that node.
                if (exportFormat != ExportFormat.PDF)
                    appendToMessage = string.Format(Resources_Language.JCOABHLBIMHDGOJFPHGIHONLFMGBFJODGFKP, BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Text);

                // Answering No returns before any node list is built, so nothing is touched.
                if (System.Windows.Forms.MessageBox.Show(this, appendToMessage, Resources_Language.HELPER__ARE_YOU_SURE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                // This call is the only difference in node selection from the remove-all handler,
                // which uses UltraTreeUtils.PCBHBMCGIJGHMHNHGAMBPGKHGDKJJKKFLAPM instead.
                List<UltraTreeNode> treeNodes = UltraTreeUtils.NGCKJEJNGPOIAJIDKNOLNAGGLMJBPODHDFOE(BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC);

                HBLDLBFCBMEKJMEKNGOHGEJEFEOKPDMFHIDA(treeNodes);
            }
            catch (Exception ex)
            {
                // Any exception from mapping, the prompt or the shared call ends up here, and the
                // handler then simply returns.
                Common.HandleUnanticipatedException(ex, Resources_Resource.HDFODHDEDHEEIJCBIKJKCNEICLMGKCDMKLGI, this);
            }
        }

        /// <summary>
        /// Same flow as the handler above, with its own prompt resources and error message. The
        /// node list comes from UltraTreeUtils.PCBHBMCGIJGHMHNHGAMBPGKHGDKJJKKFLAPM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void removeAllFromFormatMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ExportFormat exportFormat = FMJGOICCGCDFOFAPNIEIALMODNFFAAKIAEDJ(BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Text);

                string appendToMessage = Resources_Language.JKIOGFOIBIJEOPEPJKKDEIFOADHDIOINBDDJ;

                // As above, only non-PDF formats get a prompt that embeds the current node's text.
                if (exportFormat != ExportFormat.PDF)
                    appendToMessage = string.Format(Resources_Language.HGLKLFPGKHBHNJAJJJONLDLMGMBGHMGNBFOI, BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Text);

                if (System.Windows.Forms.MessageBox.Show(this, appendToMessage, Resources_Language.HELPER__ARE_YOU_SURE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                // This is the same UltraTreeUtils call that fills the checklist in
                // addFormatItemsToOtherFormatsMenuItem_Click, so both handlers work on the same
                // set of nodes.
                List<UltraTreeNode> treeNodes = UltraTreeUtils.PCBHBMCGIJGHMHNHGAMBPGKHGDKJJKKFLAPM(BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC);

                HBLDLBFCBMEKJMEKNGOHGEJEFEOKPDMFHIDA(treeNodes);

            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.EKJOKADJDOIJGPGDHACEDNBPDJIKGGBAPJIE, this);
            }
        }

        /// <summary>
        /// Opens frmAddToMultipleFormats over the root Nodes of
        /// NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL, with one checklist entry per node under the
        /// current node. After the dialog closes, the checked texts are mapped back to nodes. Those
        /// nodes and the form's AOKNKMMFNFHEFGDALKBFNHKDMFJMMAAJGFDL result go to
        /// ANLDLMJAHAJGEOBABPPFKOMAFIGNCDFAJFJL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addFormatItemsToOtherFormatsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                frmAddToMultipleFormats form = new frmAddToMultipleFormats(NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes);
                form.BLOPIGLIJBODEHLELBIMDHPMDFNFMCPKDKHP.Text = Resources_Language.INLGJCOHCEJMAMBLKHNECHMINPGJJCNLLMFB;
                form.Text = Resources_Language.CLGHKIIJFEBDFMEAMPKKEMFGEPLFLEOIBGJL;

                // The returned list is walked once, both to fill the lookup and to fill the
                // checklist, so the two stay in the same order and content.
                List<UltraTreeNode> temp = UltraTreeUtils.PCBHBMCGIJGHMHNHGAMBPGKHGDKJJKKFLAPM(BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC);
                // The checklist holds only strings, so this text-keyed lookup is what turns
                // checked entries back into tree nodes after the dialog closes. That only works if
                // every node text is unique.
                Dictionary<string, UltraTreeNode> nodesKeyedByText = new Dictionary<string, UltraTreeNode>();
                foreach (UltraTreeNode item in temp)
                {
                    // For nodes with texts "A", "B", "A", the third one lands in the else branch.
                    // The error box is shown and the handler returns before the dialog opens, even
                    // though "A" and "B" were already added to the unshown form's list.
                    if (!(nodesKeyedByText.Keys.Contains(item.Text)))
                    {
                        nodesKeyedByText.Add(item.Text, item);
                        form.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.Items.Add(item.Text);
                    }
                    else
                    {
                        string message = string.Format(Resources_Language.JIDFAJDAELOOLKALGIJBIPJCPHGOGCFIJECE, item.Text);

                        System.Windows.Forms.MessageBox.Show(this, message, Resources_Resource.JDLDBNFBAACFACIBACAGONLGDNEFJNMBODKK, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                }

                // GDNFJJLCOALBDOAEGDPJDCAEBALMGFILELOD is invoked with (this, null) before
                // ShowDialog. The checklist is already filled by this point.
                form.GDNFJJLCOALBDOAEGDPJDCAEBALMGFILELOD(this, null);

                // Only a Cancel result stops the handler. Closing the dialog with the window's
                // close box also yields Cancel.
                if (form.ShowDialog(this) == DialogResult.Cancel)
                    return;


                List<UltraTreeNode> addToNodes = new List<UltraTreeNode>();
                // Each checked entry is cast to string and used as a key. It is always present
                // because the entries were added from the same keys, so the indexer cannot miss.
                foreach (string text in form.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.CheckedItems)
                {
                    addToNodes.Add(nodesKeyedByText[text]);
                }

                List<UltraTreeNode> processingNodes = form.AOKNKMMFNFHEFGDALKBFNHKDMFJMMAAJGFDL();

                // The same true third argument is passed by addItemToOtherFormatsMenuItem_Click.
                ANLDLMJAHAJGEOBABPPFKOMAFIGNCDFAJFJL(addToNodes, processingNodes, true);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.EFOLCHHDICAKFEBEDMBLACICJMPBKGLKHEFM, this);
            }
        }

        /// <summary>
        /// Dispatches to one per-format method based on the format of the current node's text. Each
        /// target is called with (this, null), in the shape of an event handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exportFormatMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // With no current node the handler does nothing, and no message is shown.
                if (BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC != null)
                {
                    ExportFormat exportFormat = FMJGOICCGCDFOFAPNIEIALMODNFFAAKIAEDJ(BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Text);

                    // An ExportFormat value without a case here falls through the switch and
                    // nothing runs.
                    switch (exportFormat)
                    {

                        case ExportFormat.PDF:
                            IDPLIMANAOMBOEECOCIEBBIMKMDEOGLLICJM(this, null);
                            break;
                        case ExportFormat.DWG:
                            ICAHMKCEMNPDIBMDJMOIJDNLJGAJLHGEGEIG(this, null);
                            break;
                        case ExportFormat.DWF:
                            GPCHGCNCEMPACHDOOBDGECNCMHCBGMKIBKDE(this, null);
                            break;
                        case ExportFormat.IFC:
                            NPFADAAPNBFOGBJGDBIEPFPIPAMIEJPEGBDG(this, null);
                            break;
                        case ExportFormat.NWC:
                            CLFLHLJAEOHANKBBAGOLOCOFHLNCBLJPBKIH(this, null);
                            break;
                        case ExportFormat.NWD:
                            DANBJIKGDAIBOMFBFBGOGBIBMADKOPMFLEGC(this, null);
                            break;
                        case ExportFormat.RVT:
                            GGCGCEEPMFGLBMCNLNMEKFGOBHAINJNDEPKI(this, null);
                            break;
                        case ExportFormat.GBXML:
                            EGDJCONLBEMDGMKJDCJIEIFGOBIMMCDFFEGB(this, null);
                            break;
                        case ExportFormat.FIN:
                            HJGJAFKHPEBDNFFDNAFHGKPAMLBHAAMDGILD(this, null);
                            break;
                        case ExportFormat.PRINT:
                            KAHLDJDDMJAHAAEMIMDJPJGCOAKDGACGDPJC(this, null);
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.KALLPBHMABHKEIHABBLPIEOGOELEMBPGDLJD, this);
            }
        }

        /// <summary>
        /// Confirms and removes one item node. When several tree nodes are selected, it defers to
        /// BHFNCMABJPNIHFHKFIGLMBFPNBIHEBGGNFHA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void removeItemMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Both conditions must hold: the current node is itself selected, and the tree has
                // more than one selected node. The original sender and e are passed on, and the
                // return skips the single-item prompt below.
                if (BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Selected && NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.SelectedNodes.Count > 1)
                {
                    BHFNCMABJPNIHFHKFIGLMBFPNBIHEBGGNFHA(sender, e);
                    return;
                }

                // These are defaults for the two values placed into the prompt. The parent format
                // and the row data below may replace them.
                string viewName = Resources_Language.APDNDNFBDDJMDADLGOBMDIAALOEMJDCAIOIE;
                string keyName = Resources_Language.CNECOHLFFHNEPHNDINECLKEKJAFGKJALCOKIM;

                // Here the parent's text is mapped, because the current node is an item under a
                // format node. If the node has no Parent, this throws and the outer catch handles
                // it.
                if (FMJGOICCGCDFOFAPNIEIALMODNFFAAKIAEDJ(BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Parent.Text) != ExportFormat.PDF)
                {
                    // Every occurrence of a resource substring is stripped from the parent's text.
                    // The rest is inserted into the keyName format string for non-PDF formats.
                    string invalidViewName = BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Parent.Text.Replace(Resources_Language.GIOPOCFBNCOOMIFDEIBGKOAIPDCDCKMDGNLK, "");
                    keyName = string.Format(Resources_Language.APMPCIBLIILIJFOOIOFPIKPPPGGPPGKDBIPE, invalidViewName);
                }

                // The empty catch means a Tag that is not a DataRow, a missing column or a value
                // of the wrong type leaves viewName at its default. The prompt is still shown.
                try
                {
                    var dataRow = (DataRow)BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Tag;
                    // The bool column is checked first, so a manual row takes the manual text even
                    // if its source column also matches.
                    bool isManual = (bool)dataRow[Resources_Language.OGOBKLJEGBKBOQDQMNPHNJ_COLUMN];

                    if (isManual)
                    {
                        viewName = Resources_Language.LIKAMMLPLDPNLIEMKIIBNOBHOLGFMKHJHJMO;
                    }
                    else if ((int)dataRow[Resources_Language.BDIMILELHHLCELBOCHDDJFGCOFNLHHMPDHIP_COLUMN] == (int)ProcessRecordSource.SCHEDULED_VIEWSHEETRECORD)
                    {
                        // This is reached only for non-manual rows whose source column, read as
                        // int, equals ProcessRecordSource.SCHEDULED_VIEWSHEETRECORD. Any other
                        // source keeps the default.
                        viewName = Resources_Language.HNNPJOHDOIMMHGLFKGMNGCNLKNMEHFHMNMII;
                    }
                }
                catch
                {
                }

                // The prompt is filled in order with the node text, the chosen viewName and
                // keyName.
                string message = string.Format(Resources_Language.HPHKFKPLABFABGHJBAJGMAKPKJAKLMLIGFEM, BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Text, viewName, keyName);

                if (System.Windows.Forms.MessageBox.Show(this, message, Resources_Language.HELPER__ARE_YOU_SURE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                // A one-element list lets the single item go through the same
                // HBLDLBFCBMEKJMEKNGOHGEJEFEOKPDMFHIDA path as the format-wide removals.
                List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
                selectedNodes.Add(BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC);

                HBLDLBFCBMEKJMEKNGOHGEJEFEOKPDMFHIDA(selectedNodes);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.LFMHAHHMOHCPEKJJIHNOJLOJAFFFLGJJFMHN, this);
            }
        }

        /// <summary>
        /// Passes the current node as sender and null as the event args to
        /// GIBAKDOKLCDADGFADEIDCEJLNPMDDKILNCIF. The error text here is a literal rather than a
        /// resource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void itemPropertiesMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                GIBAKDOKLCDADGFADEIDCEJLNPMDDKILNCIF(BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC, null);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "An error occurred while opening the item.", this);
            }
        }

        /// <summary>
        /// When the current node is selected, it hands off to HFHDBMIGJJMPCPKPNLGHCIHOMFHIOPKAIJPD
        /// with the original sender and e. Otherwise it shows the same dialog as the format-level
        /// add, listing only this node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addItemToOtherFormatsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Selected)
                {
                    HFHDBMIGJJMPCPKPNLGHCIHOMFHIOPKAIJPD(sender, e);
                    return;
                }

                frmAddToMultipleFormats form = new frmAddToMultipleFormats(NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes);
                form.BLOPIGLIJBODEHLELBIMDHPMDFNFMCPKDKHP.Text = Resources_Language.INLGJCOHCEJMAMBLKHNECHMINPGJJCNLLMFB;
                form.Text = Resources_Language.JIDPFOMODIADHIKJKHGFOCOFHAAOHHEEOBKD;

                // Only one entry is listed, and its check state is never read. The node to add is
                // always the current node once the dialog returns anything other than Cancel.
                form.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.Items.Add(BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC.Text);

                form.GDNFJJLCOALBDOAEGDPJDCAEBALMGFILELOD(this, null);

                if (form.ShowDialog(this) == DialogResult.Cancel)
                    return;

                List<UltraTreeNode> addToNodes = new List<UltraTreeNode>();
                addToNodes.Add(BNPOHMBNADNFCDGOPMFEIBKMJEOCCAKHMPIC);

                // Which formats to add to comes solely from the dialog's
                // AOKNKMMFNFHEFGDALKBFNHKDMFJMMAAJGFDL result.
                List<UltraTreeNode> processingNodes = form.AOKNKMMFNFHEFGDALKBFNHKDMFJMMAAJGFDL();

                ANLDLMJAHAJGEOBABPPFKOMAFIGNCDFAJFJL(addToNodes, processingNodes, true);

            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.EEOJFJOFKADFIBEJJBPJCBLLECNIGBFCGIKN, this);
            }
        }

        /// <summary>
        /// The menu item and reprocessButton_Click both call JAAKNECGJAAKMGMKJIAMNFAHDFNAKCEJGIDG
        /// with the same error resource, so they act identically.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void reprocessMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                JAAKNECGJAAKMGMKJIAMNFAHDFNAKCEJGIDG();
            }
            catch (Exception f)
            {
                Common.HandleUnanticipatedException(f, Resources_Resource.IGGBGJNOIHHBCDDOHNNPDBCMFEBOMNHHPLAO, this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void reprocessButton_Click(object sender, EventArgs e)
        {
            try
            {
                JAAKNECGJAAKMGMKJIAMNFAHDFNAKCEJGIDG();
            }
            catch (Exception f)
            {
                Common.HandleUnanticipatedException(f, Resources_Resource.IGGBGJNOIHHBCDDOHNNPDBCMFEBOMNHHPLAO, this);
            }
        }

        /// <summary>
        /// Close raises the form's closing events synchronously, so an exception thrown by those
        /// handlers is caught here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.IAIDHLFEGDGGMFFKFLJBJOEHDPJMEIIGPDEH, this);
            }
        }

        /// <summary>
        /// The menu item and settingsButton_Click share NAIAEPKANFBGILDEPPEDLNDLGPAKKBFLJENL and
        /// the same error resource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void settingsMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                NAIAEPKANFBGILDEPPEDLNDLGPAKKBFLJENL();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.GINODKMGJGIAOFECPOPMBHKKNLFLNGLFPIAC, this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void settingsButton_Click(object sender, EventArgs e)
        {
            try
            {
                NAIAEPKANFBGILDEPPEDLNDLGPAKKBFLJENL();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.GINODKMGJGIAOFECPOPMBHKKNLFLNGLFPIAC, this);
            }
        }

        /// <summary>
        /// The menu item and scheduleButton_Click share PPHCOEMKPFEHBGNINIPBKBOGBLKHMBCNBPLH and
        /// the same error resource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void scheduleMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                PPHCOEMKPFEHBGNINIPBKBOGBLKHMBCNBPLH();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.PLMADBDGDGKBGFHPMBDFCPJDOOPGGFCIDGBD, this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void scheduleButton_Click(object sender, EventArgs e)
        {
            try
            {
                PPHCOEMKPFEHBGNINIPBKBOGBLKHMBCNBPLH();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.PLMADBDGDGKBGFHPMBDFCPJDOOPGGFCIDGBD, this);
            }
        }

        /// <summary>
        /// Calls ChangeLicensing on EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI, with a literal error
        /// text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void changeLicenseMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "An error occurred while changing the licensing.", this);
            }
        }

        /// <summary>
        /// Passes TELBEZOSupportType.Bug and the form. There is no local try/catch, so an exception
        /// propagates out of the click handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void reportIssueMenuItem_Click(object sender, EventArgs e)
        {
            Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZOSupportType.Bug, this);
        }

        /// <summary>
        /// Same call as the handler above, but with TELBEZOSupportType.Question.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void supportCheckMenuItem_Click(object sender, EventArgs e)
        {
            Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZOSupportType.Question, this);
        }

        /// <summary>
        /// The menu item and openButton_Click share KHHKCAAAAMPMMHNGCHKDBAEJLOGMGBBJBGPD and the
        /// same error resource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void openMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                KHHKCAAAAMPMMHNGCHKDBAEJLOGMGBBJBGPD();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.PDGKILDLCCEOCCFHGMJFJMGALNDGNPFBOAFJ, this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void openButton_Click(object sender, EventArgs e)
        {
            try
            {
                KHHKCAAAAMPMMHNGCHKDBAEJLOGMGBBJBGPD();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.PDGKILDLCCEOCCFHGMJFJMGALNDGNPFBOAFJ, this);
            }
        }

        /// <summary>
        /// The menu item and refreshButton_Click both pass true to
        /// MDPPDNBHOMFBKDAEENACCPPFFMKBFPLOODPJ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void refreshMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                MDPPDNBHOMFBKDAEENACCPPFFMKBFPLOODPJ(true);
            }
            catch (Exception f)
            {
                Common.HandleUnanticipatedException(f, Resources_Resource.GPIOGAIOOLAKGCENIBDCLPPNODENHOFFBAMK, this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void refreshButton_Click(object sender, EventArgs e)
        {
            try
            {
                MDPPDNBHOMFBKDAEENACCPPFFMKBFPLOODPJ(true);
            }
            catch (Exception f)
            {
                Common.HandleUnanticipatedException(f, Resources_Resource.GPIOGAIOOLAKGCENIBDCLPPNODENHOFFBAMK, this);
            }
        }

        /// <summary>
        /// The menu item and saveButton_Click make the same call with (true, null, false). The
        /// success flag is received but not used by either handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void saveMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                bool success;
                KHIMIEPFEKPJCJGEGKAEKGECFBCMBIHCLCBO(true, null, false, out success);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.OMBCHPGLPLGLKAIDMIJOGPGCODDBAADAPJDB, this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                bool success;
                KHIMIEPFEKPJCJGEGKAEKGECFBCMBIHCLCBO(true, null, false, out success);


            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.OMBCHPGLPLGLKAIDMIJOGPGCODDBAADAPJDB, this);
            }
        }

        /// <summary>
        /// Runs FNEGGKEIDFCFDLNGHDJHNMGBCFJOHEFDGDFK. An information box is shown only when it
        /// reports false. A true result returns silently, leaving any feedback to that method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void validateMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                // The initial false is always overwritten, since the callee must assign the out
                // parameter.
                bool success = false;
                FNEGGKEIDFCFDLNGHDJHNMGBCFJOHEFDGDFK(out success);

                if (!success)
                {

                    System.Windows.Forms.MessageBox.Show(this, Resources_Language.LHNFNFINCHGDMHIGKDNEOOIFKPIMJFIFBFKE, Resources_Language.EFIOEAIJAGIICFBLNHLJCKMAGKPMAKLJFKAF, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.HLJAGOMFJCMIMDAAPBGHMKDDNKAAJGPHCMFH, this);
            }
        }

        /// <summary>
        /// Forwards its own sender and e to validateMenuItem_Click, which already catches
        /// everything. This outer catch only sees what escapes that method's own catch block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void validateButton_Click(object sender, EventArgs e)
        {
            try
            {
                validateMenuItem_Click(sender, e);

            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, Resources_Resource.HLJAGOMFJCMIMDAAPBGHMKDDNKAAJGPHCMFH, this);
            }
        }


    }
}
