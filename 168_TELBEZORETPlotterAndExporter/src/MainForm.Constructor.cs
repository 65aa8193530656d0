/*
 * Builds the plotter and exporter main window and fills its navigation tree with one node per
 * stored export setting. The constructor runs a fixed sequence: designer setup and fixed tree
 * nodes, a license check that aborts construction on failure, best-effort analytics, a task dialog
 * processor hooked to Revit's dialog event, data access and preset nodes, toolbar visibility from
 * default settings and the open document count, and finally loading the last configuration or a
 * new one. AddToLV and createPresetNodes share the resetSettings counter, which supplies each
 * node's key and grows by one for each node added. DialogBoxShowing forwards each Revit dialog to
 * the processor created here.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Autodesk.Revit.UI.Events;

using Infragistics.Win.UltraWinTree;

using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.Revit.FileOpener;
using TELBEZO.Revit.TaskDialogTools;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.PlotterAndExporterDataDALFile;
#endregion

namespace TELBEZO.RET.PlotterAndExporter
{
    #region MainForm Class
    internal partial class MainForm : System.Windows.Forms.Form
    {
        #region constructors
        /// <summary>
        /// An exception from any step not wrapped in try/catch, including the licensing check,
        /// leaves the constructor, and no form is returned.
        /// </summary>
        internal MainForm()
        {
            // Next key for preset nodes: AddToLV uses it as the node key and increments it for
            // each node it adds, and it is recomputed from the node count at the end of this
            // constructor.
            resetSettings = 1;
            _enableApply = true;
            _invalidDataValidation = true;
            _pendingName = string.Empty;

            // Designer-created controls such as ultraTree1 and ultraNavigationTabButtons exist
            // only after this call, so every control access below has to follow it.
            InitializeComponent();

            #region set extra inits

            // Three fixed root entries for ultraTree1, shown in the order they are added.
            UltraTreeNode n = new UltraTreeNode();
            n.Text = "Select All";

            UltraTreeNode n1 = new UltraTreeNode();
            n1.Text = "Select None";

            UltraTreeNode n2 = new UltraTreeNode();
            n2.Text = "Report Errors Only";

            this.ultraTree1.Nodes.AddRange(new UltraTreeNode[] { n, n1, n2 });

            // Each tree gets its own Override with single selection and auto drag, while preset
            // nodes built by AddToLV switch to extended selection on their own Override.
            Override treeOverride = new Override();
            treeOverride.SelectionType = SelectType.SingleAutoDrag;
            this.ultraTree1.Override = treeOverride;

            Override importCategoriesOverride = new Override();
            importCategoriesOverride.SelectionType = SelectType.SingleAutoDrag;
            this.ultraTreeImportCategories.Override = importCategoriesOverride;

            // Ten category nodes for the navigation tree; createPresetNodes, called later in this
            // constructor, clears every node of this tree before adding preset nodes.
            UltraTreeNode n3 = new UltraTreeNode();
            n3.Text = "Ductwork";

            UltraTreeNode n4 = new UltraTreeNode();
            n4.Text = "Parking";

            UltraTreeNode n5 = new UltraTreeNode();
            n5.Text = "Emergency";

            UltraTreeNode n6 = new UltraTreeNode();
            n6.Text = "Evacuation";

            UltraTreeNode n7 = new UltraTreeNode();
            n7.Text = "Electrical";

            UltraTreeNode n8 = new UltraTreeNode();
            n8.Text = "Furniture";

            UltraTreeNode n9 = new UltraTreeNode();
            n9.Text = "Furniture Systems";

            UltraTreeNode node10 = new UltraTreeNode();
            node10.Text = "GLDE";

            UltraTreeNode node11 = new UltraTreeNode();
            node11.Text = "Planting";

            UltraTreeNode node12 = new UltraTreeNode();
            node12.Text = "Site";

            this.ultraNavigationTabButtons.Nodes.AddRange(new UltraTreeNode[] { n3, n4, n5, n6, n7, n8, n9, node10, node11, node12 });

            // The 20x20 image size and standard style apply tree-wide unless a node's own Override
            // changes them, as AddToLV does for style and height.
            Override ov = new Override();
            ov.ImageSize = new System.Drawing.Size(20, 20);
            ov.NodeStyle = NodeStyle.Standard;

            this.ultraNavigationTabButtons.Override = ov;

            this.ultraNavigationTabButtons.CreationFilter = new ButtonCreationFilter(this);

            #region hide ultra navigation and make it more of a header

            // A single common setting decides whether the navigation header panel is shown.
            if (Common.DontShowNavigationButtons())
                this.navigationHeaderPanel.Visible = false;
            else
                this.navigationHeaderPanel.Visible = true;

            #endregion


            #endregion
            #region version/firm licensing

            // Starts false so the check has to set it true; if it stays false the constructor
            // throws and the window never opens. FirmLocation is passed by ref, so the check can
            // fill it in.
            bool LicenseValid = false;
            Common.LicenseResourceWithDevCheck(ref FirmLocation, ref LicenseValid, this);
            if (!LicenseValid)
                throw new Exception("Licensing error"); //no licnese, don't do anything

            #endregion

            #region track user analytics

            // Analytics is best effort: any exception in this block is swallowed so it cannot stop
            // the form from opening, and this constructor then leaves _analyticsClient unassigned.
            try
            {
                string versionString = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

                Guid? prodID = Common.GetProductConfig().Id;
                Guid? telbezoAppID = Common.TELBEZOAppID;
                // A session is started only when both the product ID and the app ID are known.
                if (prodID != null && telbezoAppID != null)
                {
                    TelbezoAppInfo appInfo = new TelbezoAppInfo(telbezoAppID.GetValueOrDefault(), Common.GetAssemblyTitle(), versionString);
                    TelbezoProductInfo productInfo = new TelbezoProductInfo(prodID.GetValueOrDefault(), Common.GetProductConfig().Name, versionString);
                    AutodeskAppInfo autodeskAppInfo = new AutodeskAppInfo(Common.GetRevitVersionName(), Common.GetRevitVersionNumber(), Common.GetAppLogDirectory(), Common.GetJournalFileName());

                    TelbezoUserInfo telbezoUserInfo;
                    // A failed sign-in lookup only drops the user details; the session still
                    // starts, with null user info.
                    try
                    {
                        AddInAuthentication auth = new AddInAuthentication("btnLogin", AuthenticationEnvironment.Production);
                        User user = auth.GetSignedInUser();

                        TelbezoOrganizationInfo telbezoOrganizationInfo = new TelbezoOrganizationInfo(
                        user.OrganizationId,
                        user.OrganizationName
                        );

                        telbezoUserInfo = new TelbezoUserInfo(
                            user.Id,
                            user.Email,
                            user.DisplayName,
                            telbezoOrganizationInfo
                        );
                    }
                    catch
                    {
                        telbezoUserInfo = null;
                    }

                    _analyticsClient = new AppAnalyticsClient("https://analytics.plotexport.example/api/v1", appInfo, productInfo, autodeskAppInfo, telbezoUserInfo);
                    _analyticsClient.StartSession();
                }
            }
            catch
            {
            }

            #endregion

            #region support buttons

            // Both support entry points follow the same setting.
            supportButton.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
            supportMenuItem.Visible = TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;

            #endregion

            #region task dialog processing

            // The processor and the dialog event subscription are set up together, only when no
            // processor exists yet; the subscription is skipped when the UI application is null.
            if (_instantaneousTaskDialogProcessor == null)
            {
                List<TaskDialogAction> actions = new List<TaskDialogAction>();
                actions.Add(new TaskDialogAction(null, "", ""));
                string dialogLogPath = Path.Combine(Common.GetSettingsDirectory(), "");
                _instantaneousTaskDialogProcessor = new TaskDialogProcessor(Common.GetAddinName(), Common.GetActiveRevitDbDocument(false), Common.GetControlledApplication(), Common.RevitExternalCommandData.Application, dialogLogPath, true, actions);
                if (Common.RevitExternalCommandData.Application != null)
                {
                    Common.RevitExternalCommandData.Application.DialogBoxShowing += new EventHandler<DialogBoxShowingEventArgs>(DialogBoxShowing);
                }
            }

            #endregion

            #region document and data setup

            TELBEZO.Revit.DashboardDAL.Authorization.Authorize(Common.GetAuthorizationProduct(), Common.GetActiveRevitDbDocument(false));
            _configFileFilter = Common.GetConfigFileFilter();
            _revitDoc = Common.GetActiveRevitDbDocument(true);
            _revitDocumentFunctions = new RevitDocumentFunctions(_revitDoc, this, true);

            // The folder browser is held on Common and created only when absent, so a later form
            // reuses the existing instance and whatever path it last held.
            if (Common.FolderBrowser == null)
            {
                Common.FolderBrowser = new FolderBrowserDialogEx();
                Common.FolderBrowser.ShowSavedUNCPaths = Common.GetPlotterAndExporterDefaultSettings().FolderBrowserShowsSavedUNCPaths;
                // Starts in the active document's folder; if that folder cannot be derived from
                // the document path, the exception is ignored and the dialog keeps its default
                // path.
                try
                {
                    Common.FolderBrowser.SelectedPath = Path.GetDirectoryName(_revitDoc.PathName);
                }
                catch
                {
                }
            }

            // The data access object reads the data file path from Common, and graphInit,
            // processingInit and createPresetNodes then run in this order.
            _plotterAndExporterDAL = new PlotterAndExporterDataDALFileFunctions(Common.GetDataFilePath());
            graphInit();
            processingInit();
            createPresetNodes();

            #endregion

            #region toolbar and dialog options

            // The combo lists every valid date format; the saved default is applied only when it
            // is not blank, otherwise the combo keeps its current text.
            cboDateFormat.Items.Clear();
            foreach (string dateFormat in DateFormats.GetValidDateFormats())
            {
                cboDateFormat.Items.Add(dateFormat);
            }
            if (!string.IsNullOrWhiteSpace(Common.GetPlotterAndExporterDefaultSettings().DateFormat))
            {
                cboDateFormat.Text = Common.GetPlotterAndExporterDefaultSettings().DateFormat;
            }

            // One setting hides all the run-now buttons and their separator together; the document
            // count below may then hide one more of them.
            btnRunNow.Visible = !Common.GetPlotterAndExporterDefaultSettings().HideRunNowToolbarButton;
            btnRunNowSingleDocument.Visible = !Common.GetPlotterAndExporterDefaultSettings().HideRunNowToolbarButton;
            btnRunNowAllDocuments.Visible = !Common.GetPlotterAndExporterDefaultSettings().HideRunNowToolbarButton;
            runNowSeparator.Visible = !Common.GetPlotterAndExporterDefaultSettings().HideRunNowToolbarButton;

            // Counts project documents only, not family documents, and stops at two because only
            // "more than one" matters. Example: one project and three family documents open gives
            // 1, so the all-documents button and its separator are hidden.
            int openDocumentCount = 0;
            foreach (Autodesk.Revit.DB.Document doc in _revitDoc.Application.Documents)
            {
                if (!doc.IsFamilyDocument)
                {
                    openDocumentCount++;
                    if (openDocumentCount > 1)
                    {
                        break;
                    }
                }
            }

            if (openDocumentCount > 1)
            {
                btnRunNowSingleDocument.Visible = false;
                btnRunNow.Text = "";
            }
            else
            {
                btnRunNowAllDocuments.Visible = false;
                runNowAllDocumentsSeparator.Visible = false;
                btnRunNow.Text = "";
            }

            // The scheduler button and its separator follow a single setting.
            btnScheduler.Visible = !Common.GetPlotterAndExporterDefaultSettings().HideSchedulerToolbarButton;
            schedulerSeparator.Visible = !Common.GetPlotterAndExporterDefaultSettings().HideSchedulerToolbarButton;

            // The open and save dialogs share the filter read from Common earlier, and the open
            // dialog accepts only one file.
            openConfigDialog.Filter = _configFileFilter;
            openConfigDialog.Title = "";
            openConfigDialog.Multiselect = false;
            saveConfigDialog.Filter = _configFileFilter;
            saveConfigDialog.Title = "";

            #endregion

            #region configuration

            // The configuration folder and file are read before the session and caches are
            // initialized.
            ConfigurationTools.ReadConfiguration(out _configurationFolder, out _configurationFile);
            Common.InitializeSession();
            Common.InitializeCaches();

            // The FileOpenerFunctions instance is not kept, and any exception while creating it is
            // ignored so startup continues.
            try
            {
                new FileOpenerFunctions(Common.GetFileOpenerSettings(), _revitDoc, Common.GetFileOpenerLogPath(), Common.RevitExternalCommandData.Application);
            }
            catch
            {
            }

            // newConfig(false) runs when the last configuration is not remembered, when its file
            // is missing, or when loadConfig reports that it did not load; otherwise the
            // remembered file stays loaded.
            if (Common.GetPlotterAndExporterDefaultSettings().RememberLastConfigOnStartup)
            {
                string lastConfigPath = getLastConfigPath();
                bool loaded = false;
                if (File.Exists(lastConfigPath))
                {
                    loadConfig(false, lastConfigPath, true, out loaded);
                    if (!loaded)
                    {
                        newConfig(false);
                    }
                }
                else
                {
                    newConfig(false);
                }
            }
            else
            {
                newConfig(false);
            }

            // Moves the next key past the nodes now present. Example: five nodes in the tree give
            // resetSettings 6.
            if (this.ultraNavigationTabButtons != null && this.ultraNavigationTabButtons.Nodes.Count > 0)
            {
                resetSettings = this.ultraNavigationTabButtons.Nodes.Count + 1;
            }

            #endregion

        }

        #endregion

        #region standard taskdialog stuff (Task Dialogs)
        /// <summary>
        /// Passes Revit dialogs to the task dialog processor.
        /// </summary>
        private void DialogBoxShowing(object sender, DialogBoxShowingEventArgs args)
        {
            // When Common suppresses dialog processing the handler returns without touching args.
            if (Common.SuppressDialogProcessing) return;

            bool invalid = false;
            // The null-conditional skips the call when no processor exists; the ref flag is only
            // passed to satisfy the method's signature.
            _instantaneousTaskDialogProcessor?.ProcessRevitDialog(args, true, ref invalid);
        }
        #endregion

        /// <summary>
        /// Builds a navigation node for one export setting and returns the updated row number. The
        /// key is the current resetSettings value, the text is the row number, a pipe and the
        /// format's display name, and Tag holds the setting's ID. Example: resetSettings 1 and
        /// rowCount 1 for a PDF row give key "1" and text "1|" followed by the PDF display name,
        /// then both counters become 2.
        /// </summary>
        private int AddToLV(TELBEZO.RET.PlotterAndExporterData.ExportFormat format, Guid id, int rowCount)
        {
            string strFormat = TELBEZO.RET.PlotterAndExporterData.ExportFormatUtils.GetDisplayName(format);

            UltraTreeNode item = new UltraTreeNode(resetSettings.ToString(), rowCount + "|" + strFormat);
            item.Tag = id;
            // These settings sit on this node's own Override, so they affect only this node:
            // extended selection, 30 pixel height and standard style.
            item.Override.SelectionType = SelectType.ExtendedAutoDrag;
            item.Override.ItemHeight = 30;
            item.Override.NodeStyle = NodeStyle.Standard;

            // The node is added only when FindNodeByKey returns 0 for the current key; otherwise
            // both counters stay unchanged and the built node is discarded, so the caller's next
            // row is tried with the same key and number.
            if (FindNodeByKey(resetSettings) == 0)
            {
                this.ultraNavigationTabButtons.Nodes.Add(item);
                resetSettings++;
                rowCount++;
            }

            return rowCount;
        }

        /// <summary>
        /// Rebuilds the navigation tree from _plotterAndExporterData with one node per stored
        /// setting row, grouped by format in a fixed order: PDF, DGN, DWF/DWFx, DWG, DXF, FBX, IFC,
        /// model compare, Navisworks, printer. With no data the tree is left empty.
        /// </summary>
        private void createPresetNodes()
        {
            // Clearing first removes every existing node, including the category nodes added in
            // the constructor, so a rebuild never duplicates rows.
            this.ultraNavigationTabButtons.Nodes.Clear();

            if (_plotterAndExporterData != null)
            {
                // Row numbers run across all formats, and each AddToLV call returns the next one.
                // Example: two PDF rows and one DWG row are numbered 1, 2 and 3.
                int rowCount = 1;

                if (this.ultraNavigationTabButtons != null && this.ultraNavigationTabButtons.Nodes.Count > 0)
                {
                    rowCount = this.ultraNavigationTabButtons.Nodes.Count + 1;
                }

                // resetSettings is not reset here, so node keys continue from its current value
                // rather than restarting at 1.
                PlotterAndExporterDS.ExportPDFSettingRow[] pdfs = _plotterAndExporterData.GetAllExportPDFSettingRows();
                if (pdfs.Length != 0)
                {
                    foreach (PlotterAndExporterDS.ExportPDFSettingRow eRow1 in pdfs)
                    {
                        rowCount = AddToLV(TELBEZO.RET.PlotterAndExporterData.ExportFormat.PDF, eRow1.ID, rowCount);
                    }
                }
                PlotterAndExporterDS.ExportDGNSettingRow[] dgn = _plotterAndExporterData.GetAllExportDGNSettingRows();
                if (dgn.Length != 0)
                {
                    foreach (PlotterAndExporterDS.ExportDGNSettingRow eRow2 in dgn)
                    {
                        rowCount = AddToLV(TELBEZO.RET.PlotterAndExporterData.ExportFormat.DGN, eRow2.ID, rowCount);
                    }
                }
                // DWF and DWFx setting rows are both listed under the DWF format.
                PlotterAndExporterDS.ExportDWFDWFxSettingRow[] dwfs = _plotterAndExporterData.GetAllExportDWFDWFxSettingRows();
                if (dwfs.Length != 0)
                {
                    foreach (PlotterAndExporterDS.ExportDWFDWFxSettingRow dRow in dwfs)
                    {
                        rowCount = AddToLV(TELBEZO.RET.PlotterAndExporterData.ExportFormat.DWF, dRow.ID, rowCount);
                    }
                }
                PlotterAndExporterDS.ExportDWGSettingRow[] dwgs = _plotterAndExporterData.GetAllExportDWGSettingRows();
                if (dwgs.Length != 0)
                {
                    foreach (PlotterAndExporterDS.ExportDWGSettingRow eRow3 in dwgs)
                    {
                        rowCount = AddToLV(TELBEZO.RET.PlotterAndExporterData.ExportFormat.DWG, eRow3.ID, rowCount);
                    }
                }
                PlotterAndExporterDS.ExportDXFSettingRow[] dxfs = _plotterAndExporterData.GetAllExportDXFSettingRows();
                if (dxfs.Length != 0)
                {
                    foreach (PlotterAndExporterDS.ExportDXFSettingRow eRow4 in dxfs)
                    {
                        rowCount = AddToLV(TELBEZO.RET.PlotterAndExporterData.ExportFormat.DXF, eRow4.ID, rowCount);
                    }
                }
                PlotterAndExporterDS.ExportFBXSettingRow[] fbxs = _plotterAndExporterData.GetAllExportFBXSettingRows();
                if (fbxs.Length != 0)
                {
                    foreach (PlotterAndExporterDS.ExportFBXSettingRow fbxRow in fbxs)
                    {
                        rowCount = AddToLV(TELBEZO.RET.PlotterAndExporterData.ExportFormat.FBX, fbxRow.ID, rowCount);
                    }
                }
                PlotterAndExporterDS.ExportIFCSettingRow[] ifcs = _plotterAndExporterData.GetAllExportIFCSettingRows();
                if (ifcs.Length != 0)
                {
                    foreach (PlotterAndExporterDS.ExportIFCSettingRow eRow5 in ifcs)
                    {
                        rowCount = AddToLV(TELBEZO.RET.PlotterAndExporterData.ExportFormat.IFC, eRow5.ID, rowCount);
                    }
                }
                PlotterAndExporterDS.ExportModelCompareSettingRow[] mcs = _plotterAndExporterData.GetAllExportModelCompareSettingRows();
                if (mcs.Length != 0)
                {
                    foreach (PlotterAndExporterDS.ExportModelCompareSettingRow eRow6 in mcs)
                    {
                        rowCount = AddToLV(TELBEZO.RET.PlotterAndExporterData.ExportFormat.ModelCompare, eRow6.ID, rowCount);
                    }
                }
                PlotterAndExporterDS.ExportNavisworksSettingRow[] ns = _plotterAndExporterData.GetAllExportNavisworksSettingRows();
                if (ns.Length != 0)
                {
                    foreach (PlotterAndExporterDS.ExportNavisworksSettingRow eRow7 in ns)
                    {
                        rowCount = AddToLV(TELBEZO.RET.PlotterAndExporterData.ExportFormat.Navisworks, eRow7.ID, rowCount);
                    }
                }
                PlotterAndExporterDS.ExportPrinterSettingRow[] ps = _plotterAndExporterData.GetAllExportPrinterSettingRows();
                if (ps.Length != 0)
                {
                    foreach (PlotterAndExporterDS.ExportPrinterSettingRow eRow8 in ps)
                    {
                        rowCount = AddToLV(TELBEZO.RET.PlotterAndExporterData.ExportFormat.Printer, eRow8.ID, rowCount);
                    }
                }
            }
        }
    }
    #endregion
}
