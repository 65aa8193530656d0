/*
 * A WinForms dialog inside AutoCAD Civil 3D that loads layers, text, dimension and multileader
 * styles and many Civil 3D style and drawing-object collections from the active drawing. It shows
 * one kind of item in a filtered list box, chosen by the combo box index. The constructor
 * configures the list boxes and runs the licensing check. LoadLists disables the form, can refresh
 * the document references through InitGlobals, rebuilds every cached collection, fills the list
 * for the selected index and restores the previous selection by name. EnableControls brackets that
 * work, and its finally call re-enables the form even on an early return or an exception.
 * LoadLists reads acdoc and doc, so InitGlobals must have succeeded at least once before a call
 * with refreshData false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LayerTrace.UserControls;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.RET.AppLicensing;
using TransactionManager = Autodesk.AutoCAD.DatabaseServices.TransactionManager;

namespace TELBEZO.CIM.LayerTrace
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Object-kind names given to the constructor, or four defaults. The order of the defaults
        /// (layers, text, dimension, multileader) matches the SelectedIndex branches 0 to 3 in
        /// LoadLists.
        /// </summary>
        private List<string> objects;

        /// <summary>
        /// Caches that LoadLists replaces with fresh lists on every reload. Because of this, old
        /// item references cannot be used to find the selection again.
        /// </summary>
        private List<LayerTableRecord> layers;
        private List<TELBEZO.C3D.LayerStyles.Civil3DStyle> layerStyles;
        private List<TELBEZO.C3D.LayerStyles.ObjectLayer> layerObjectLayers;
        private List<TELBEZO.C3D.LayerStyles.DescriptionKeySet> descriptionKeySets;
        private List<TELBEZO.CIM.LayerTrace.Classes.Civil3DLabelStyle> labelStyles;
        private List<TELBEZO.CIM.LayerTrace.Classes.Civil3DTableStyle> tableStyles;
        private List<TELBEZO.CIM.LayerTrace.Classes.ComplexLineType> complexLineTypes;
        private List<TELBEZO.CIM.LayerTrace.Classes.DimensionStyle> dimensionStyles;
        private List<TELBEZO.CIM.LayerTrace.Classes.AutoCadTableStyle> autoCadTableStyles;
        private List<TELBEZO.CIM.LayerTrace.Classes.MultiLeaderStyle> multiLeaderStyles;
        private List<TELBEZO.CIM.LayerTrace.Classes.DViewStyle> detailViewStyles;
        private List<TELBEZO.CIM.LayerTrace.Classes.SecViewStyle> sectionViewStyles;
        private List<TELBEZO.CIM.LayerTrace.Classes.Civil3DBandStyles> bandStyles;
        private List<TELBEZO.CIM.LayerTrace.Classes.Civil3DProfileViewStyle> profileViewStyles;
        private List<TELBEZO.CIM.LayerTrace.Classes.DrawingText> mTexts;
        /// <summary>
        /// Defaults for the current drawing, read near the end of each LoadLists pass.
        /// </summary>
        private Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord defaultTextStyle;
        private Autodesk.AutoCAD.DatabaseServices.DimStyleTableRecord defaultDimensionStyle;
        private Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord defaultDimTextStyle;
        private Autodesk.AutoCAD.DatabaseServices.MLeaderStyle defaultMultiLeaderStyle;
        /// <summary>
        /// Editor, Civil document and AutoCAD document are set only by InitGlobals. They stay null
        /// until it returns true.
        /// </summary>
        private Autodesk.AutoCAD.EditorInput.Editor ed;
        private CivilDocument doc;
        Autodesk.AutoCAD.ApplicationServices.Document acdoc;
        private bool busy = false;
        private List<TextStyleTableRecord> textStyles;
        private List<DimStyleTableRecord> dimensionStylesAcad;
        private List<MLeaderStyle> multiLeaderStylesAcad;
        private List<TELBEZO.C3D.LayerStyles.Civil3DBlock> blocks;
        private List<TELBEZO.CIM.LayerTrace.Classes.DrawingDimensions> drawingDimensions;
        private List<TELBEZO.CIM.LayerTrace.Classes.DrawingMleader> drawingMleaders;
        private List<TELBEZO.CIM.LayerTrace.Classes.DrawingTables> drawingTables;
        private List<TELBEZO.CIM.LayerTrace.Classes.DrawingLeader> drawingLeaders;
        /// <summary>
        /// Passed by ref to Common.InitializeLicensing in the constructor, which may assign it.
        /// </summary>
        private LicenseManager licManager;

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        public System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem toolNewLayerStandardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.Button buttonSelectDws;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Button buttonOpenExpress;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolStripButton11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton toolStripButton12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Internal so code elsewhere in the assembly can reach the combo box and layer list.
        /// LoadLists branches on the combo box's SelectedIndex.
        /// </summary>
        internal System.Windows.Forms.ComboBox cmbObjects;
        internal TELBEZO.CIM.LayerTrace.UserControls.FilteredListBox filteredListBoxLayers;
        private TELBEZO.CIM.LayerTrace.UserControls.FilteredListBox filteredListBoxLayers1;
        private System.Windows.Forms.ToolStripButton toolStripButton13;
        private System.Windows.Forms.ToolStripProgressBar progressBar1;

        /// <summary>
        /// InitializeComponent must run first, because every later line touches designer-created
        /// controls. A failed license check throws from the constructor, so no form instance
        /// reaches the caller.
        /// </summary>
        internal MainForm(List<string> objects = null)
        {
            InitializeComponent();
            Common.ValidateEnvironment();
            // A null or empty list both fall back to the four defaults. An empty list would
            // otherwise leave nothing to choose.
            if (objects != null && objects.Count > 0)
            {
                this.objects = objects;
            }
            else
            {
                this.objects = new List<string>() {
                    "Layers",
                    "Text Styles",
                    "Dimension Styles",
                    "MLeader Styles"
                };
            }
            // The top list box allows one selection and the lower one allows extended
            // multi-selection. DisplayMember names the property the list box shows for each item.
            this.filteredListBoxLayers.TitleLabel.Text = "Select Layer";
            this.filteredListBoxLayers.ListBox.SelectionMode = SelectionMode.One;
            this.filteredListBoxLayers1.TitleLabel.Text = "Select Drawing Objects";
            this.filteredListBoxLayers1.ListBox.SelectionMode = SelectionMode.MultiExtended;
            this.filteredListBoxLayers.ListBox.DisplayMember = "LayerSelectorDisplayName";
            // Common.AmIFree decides whether the new-layer-standard menu item is shown.
            if (Common.AmIFree)
            {
                toolNewLayerStandardToolStripMenuItem.Visible = false;
            }
            else
            {
                toolNewLayerStandardToolStripMenuItem.Visible = true;
            }
            // proceed starts false, so construction throws unless InitializeLicensing sets it to
            // true through the ref argument.
            bool proceed = false;
            Common.InitializeLicensing(ref licManager, ref proceed);
            if (!proceed) throw new System.Exception("Cannot run CIM App Manager without proper licensing.");

            // Reached only after licensing has passed.
            Common.StartSession();
        }

        /// <summary>
        /// Puts the form into a busy (false) or ready (true) state. It is called before and after
        /// each LoadLists pass.
        /// </summary>
        internal void EnableControls(bool nowEnabled)
        {
            // Cursor errors are swallowed so that a cursor failure cannot stop the controls from
            // being toggled.
            try
            {
                if (!nowEnabled)
                {
                    Cursor.Current = Cursors.WaitCursor;
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }
                Cursor.Show();
            }
            catch
            {
            }
            // Only top-level controls are toggled. In WinForms, children of a disabled container
            // are disabled with it. Each toggle has its own try so one failure does not skip the
            // rest.
            foreach (var ctl in this.Controls)
            {
                try
                {
                    ((Control)ctl).Enabled = nowEnabled;
                }
                catch { }
            }
            if (nowEnabled)
            {
                progressBar1.Visible = false;
                // For any index other than 0 (the layers view), the three buttons are turned off
                // before EnableFeatures runs.
                if (cmbObjects.SelectedIndex != 0)
                {
                    buttonSelectDws.Enabled = buttonUpdate.Enabled = buttonOpenExpress.Enabled = false;
                }
                EnableFeatures();
            }
            else
            {
                // The status strip stays enabled while the rest of the form is disabled. This
                // keeps the status label and progress bar live during loading. Its text is
                // cleared.
                statusStrip1.Enabled = true;
                ShowStatus("");
            }
        }

        /// <summary>
        /// Rebuilds all cached collections from the drawing, then fills the top list for the
        /// current combo index. With useProgress, it also calls GetLayers on every Civil 3D style
        /// while showing progress.
        /// </summary>
        private void LoadLists(bool refreshData, bool useProgress = false)
        {
            try
            {
                object oldSelectedLayer = null;
                // Disabling happens inside the try, so the finally block re-enables the form on
                // every exit path. This includes the return on the next line when InitGlobals
                // finds no active Civil document.
                EnableControls(false);
                // With refreshData false, the existing acdoc and doc are reused, even if another
                // drawing has become active since.
                if (refreshData == true && !InitGlobals()) return;
                layers = Commands.GetAllLayers(acdoc);
                layerStyles = TELBEZO.C3D.LayerStyles.Civil3DStyle.GetAllStyles(acdoc, doc);
                layerObjectLayers = TELBEZO.C3D.LayerStyles.ObjectLayer.GetAllObjectLayers(acdoc, doc);
                descriptionKeySets = TELBEZO.C3D.LayerStyles.DescriptionKeySet.GetAllDescriptionKeys(acdoc, doc);
                textStyles = Commands.GetAllTextStyles(acdoc);
                dimensionStylesAcad = Commands.GetAllDimensionStyles(acdoc);
                dimensionStyles = TELBEZO.CIM.LayerTrace.Classes.DimensionStyle.GetAllDimensionStyles(acdoc, doc);
                multiLeaderStylesAcad = Commands.GetAllMLeaderStyles(acdoc);
                multiLeaderStyles = TELBEZO.CIM.LayerTrace.Classes.MultiLeaderStyle.GetAllMultiLeaderStyle(acdoc, doc);
                autoCadTableStyles = TELBEZO.CIM.LayerTrace.Classes.AutoCadTableStyle.GetAllTableStyles(acdoc, doc);
                detailViewStyles = TELBEZO.CIM.LayerTrace.Classes.DViewStyle.GetAllDetailViewStyles(acdoc, doc);
                sectionViewStyles = TELBEZO.CIM.LayerTrace.Classes.SecViewStyle.GetAllSectionViewStyles(acdoc, doc);
                complexLineTypes = TELBEZO.CIM.LayerTrace.Classes.ComplexLineType.GetAllLineTypes(acdoc, doc);
                bandStyles = TELBEZO.CIM.LayerTrace.Classes.Civil3DBandStyles.GetAllBandStyles(acdoc, doc);
                labelStyles = TELBEZO.CIM.LayerTrace.Classes.Civil3DLabelStyle.GetAllLabelStyles(acdoc, doc);
                tableStyles = TELBEZO.CIM.LayerTrace.Classes.Civil3DTableStyle.GetAllCivil3DTableStyles(acdoc, doc);
                profileViewStyles = TELBEZO.CIM.LayerTrace.Classes.Civil3DProfileViewStyle.GetAllProfileViewStyles(acdoc, doc);
                blocks = TELBEZO.C3D.LayerStyles.Civil3DBlock.GetAllBlocks(acdoc, doc);
                drawingDimensions = TELBEZO.CIM.LayerTrace.Classes.DrawingDimensions.GetAllDrawingDimensions(acdoc, doc);
                drawingMleaders = TELBEZO.CIM.LayerTrace.Classes.DrawingMleader.GetAllDrawingMlstyles(acdoc, doc);
                mTexts = TELBEZO.CIM.LayerTrace.Classes.DrawingText.GetAllMtexts(acdoc, doc);
                drawingLeaders = TELBEZO.CIM.LayerTrace.Classes.DrawingLeader.GetAllLeaders(acdoc);
                drawingTables = TELBEZO.CIM.LayerTrace.Classes.DrawingTables.GetAllDrawingTables(acdoc, doc);
                defaultTextStyle = Commands.GetDefaultTextStyle(acdoc, doc);
                defaultDimensionStyle = Commands.GetDefaultDimensionStyle(acdoc, doc);
                defaultDimTextStyle = Commands.GetDefaultDimTextStyle(acdoc, doc);
                defaultMultiLeaderStyle = Commands.GetDefaultMultiLeaderStyle(acdoc, doc);
                // Hidden here so the bar shows only while the per-style loop below is running.
                progressBar1.Visible = false;
                // The selection is captured before SetItems replaces the list contents, so it can
                // be matched again after the reload.
                oldSelectedLayer = this.filteredListBoxLayers.SelectedSingleItem;
                if (cmbObjects.SelectedIndex == 0)
                {
                    this.filteredListBoxLayers.SetItems<LayerTableRecord>(layers);
                    int max = this.layerStyles.Count;
                    // The max > 0 test also protects the division below. For example, with max 4,
                    // i runs 0 to 3 and the bar shows 0, 25, 50 and 75. It never reaches 100
                    // inside the loop.
                    if (useProgress && max > 0)
                    {
                        int i = 0;
                        progressBar1.Value = 0;
                        progressBar1.Visible = true;
                        progressBar1.Style = ProgressBarStyle.Continuous;
                        // The document lock and one shared transaction are held across the whole
                        // loop, and each style reads through t. The transaction is disposed
                        // without Commit, which in AutoCAD aborts it, so it serves reads only.
                        using (Autodesk.AutoCAD.ApplicationServices.DocumentLock l = acdoc.LockDocument())
                        {
                            using (Autodesk.AutoCAD.DatabaseServices.Transaction t = acdoc.TransactionManager.StartTransaction())
                            {
                                {
                                    foreach (TELBEZO.C3D.LayerStyles.Civil3DStyle st in this.layerStyles)
                                    {
                                        progressBar1.Value = (100 * i) / max;
                                        // Pumps the message queue so the progress bar repaints
                                        // between styles. The rest of the form is disabled, so
                                        // user input cannot start another load meanwhile.
                                        System.Windows.Forms.Application.DoEvents();
                                        st.GetLayers(t);
                                        i++;
                                    }
                                }
                            }
                        }
                    }
                    // The Action wrapper calls Layer synchronously on the UI thread, just as a
                    // direct call would.
                    new Action(Layer)();
                }
                else if (cmbObjects.SelectedIndex == 1)
                {
                    // Indexes 1 to 3 switch the list to text styles, dimension styles or
                    // multileader styles. Each runs its own follow-up method. An index outside 0
                    // to 3 leaves the list unchanged.
                    this.filteredListBoxLayers.SetItems<TextStyleTableRecord>(this.textStyles);
                    new Action(TextSt)();
                }
                else if (cmbObjects.SelectedIndex == 2)
                {
                    this.filteredListBoxLayers.SetItems<Autodesk.AutoCAD.DatabaseServices.DimStyleTableRecord>(this.dimensionStylesAcad);
                    new Action(DimSt)();
                }
                else if (cmbObjects.SelectedIndex == 3)
                {
                    this.filteredListBoxLayers.SetItems<Autodesk.AutoCAD.DatabaseServices.MLeaderStyle>(this.multiLeaderStylesAcad);
                    new Action(MlStyle)();
                }
                this.filteredListBoxLayers.Refresh();
                if (oldSelectedLayer != null)
                {
                    // Items are matched by name rather than by reference, because the reload
                    // creates new objects. If the name is gone, FirstOrDefault yields null and the
                    // selection is cleared. Names are read by GetItemName for each item type.
                    string oldName = GetItemName(oldSelectedLayer);
                    this.filteredListBoxLayers.SelectedSingleItem = this.filteredListBoxLayers.Items.FirstOrDefault(o => oldName != null && String.Compare(GetItemName(o), oldName, true) == 0);
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "Error in Loading Lists", this);
            }
            finally
            {
                EnableControls(true);
            }
        }

        /// <summary>
        /// Returns false when Civil 3D reports no active document, and then leaves the cached
        /// references untouched. Otherwise it takes the Civil document, plus the AutoCAD document
        /// and its editor from the MDI active document.
        /// </summary>
        private bool InitGlobals()
        {
            if (Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument != null)
            {
                doc = CivilApplication.ActiveDocument;
                acdoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Layer, text style and dimension style records all derive from SymbolTableRecord, so one
        /// check covers them. A multileader style is not a symbol table record, so it needs its own
        /// check. Any other type yields null, and the caller's null guard then matches nothing.
        /// </summary>
        private static string GetItemName(object o)
        {
            if (o is SymbolTableRecord) return ((SymbolTableRecord)o).Name;
            if (o is MLeaderStyle) return ((MLeaderStyle)o).Name;
            if (o is TELBEZO.C3D.LayerStyles.ObjectBase) return ((TELBEZO.C3D.LayerStyles.ObjectBase)o).Name;
            return null;
        }
    }
}
