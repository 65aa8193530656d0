/*
 * Registers an AutoCAD command that opens one modeless MainForm, or brings the open one forward,
 * and supplies static helpers that read and change the drawing's current text, dimension-text,
 * dimension and multileader styles and layer. The static field f keeps that single form alive
 * between command runs. Each delete helper locks the document, counts hard references to the one
 * record, and runs Database.Purge on a one-element collection. Purge removes any id it cannot
 * purge, so the helper calls DeleteObject only when the id is still in the collection. Otherwise
 * it aborts its transaction, shows a warning and returns false.
 */
#pragma warning disable IDE1006 // Naming Styles
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.Util.CommonDialog;
using System;
using System.Windows.Forms;
using TELBEZO.RET.AppLicensing.AppLicensingUtils;

namespace TELBEZO.CIM.LayerTrace
{
    public partial class Commands : IExtensionApplication
    {
        /// <summary>
        /// Shared by every run of the command, so at most one form is reused while it stays open
        /// and visible.
        /// </summary>
        static MainForm f;

        /// <summary>
        /// The registered command name differs from the method name. UsePickSet lets the command
        /// see any objects the user had already selected.
        /// </summary>
        [CommandMethod("TemplateTracker", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void UpdateStructureParameters()
        {

            try
            {
                // A form that was closed (disposed) or hidden is replaced by a new instance rather
                // than shown again.
                if (null == f || f.IsDisposed || !f.Visible)
                {
                    f = new MainForm(null);
                    // Passing the AutoCAD main window as owner keeps the modeless form above the
                    // application window.
                    WindowHandle hwnd = new WindowHandle();
                    f.Show(hwnd);
                }
                else
                {
                    // The form is already visible, so it is only brought to the front and no
                    // second instance is created.
                    f.BringToFront();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user under the command's resource name and are not
                // rethrown, so AutoCAD keeps running.
                Common.ShowException(ex, LayerTraceResources.CommandNameLayerTraceOld, null);
            }
        }

        // Delete single object from AutoCAD and commit
        internal static void DeleteObject(Document acadDocument, ObjectId id)
        {
            // Lock the document
            using (DocumentLock docLock = acadDocument.LockDocument())
            {
                // Begin a new transaction and erase the object

                using (Transaction acTrans = acadDocument.TransactionManager.StartTransaction())
                {
                    // The object is opened for write because Erase needs write access.
                    DBObject dbObject = acTrans.GetObject(id, OpenMode.ForWrite);

                    if (null != dbObject)
                    {
                        // The erase only lasts if this transaction commits. If it is nested inside
                        // a caller's transaction, it also depends on the outer commit.
                        dbObject.Erase();

                        // Commit happens only when an object was obtained. Otherwise the empty
                        // transaction is aborted.
                        acTrans.Commit();
                    }
                    else
                    {
                        acTrans.Abort();
                    }
                }
            }
        }

        // Purge and Delete TextStyles from the Database and commit
        internal static bool DeleteTextStyle(Document acadDocument, TextStyleTableRecord currentTextStyle)
        {
            // Both CountHardReferences and Purge take collections, so the single style id is
            // wrapped in a one-element collection.
            ObjectIdCollection collection1 = new ObjectIdCollection();
            collection1.Add(currentTextStyle.Id);
            using (DocumentLock docLock = acadDocument.LockDocument())
            {
                using (Transaction acTrans1 = acadDocument.TransactionManager.StartTransaction())
                {
                    // One slot per id in the collection. After the call, refs[0] holds the number
                    // of hard references to the text style.
                    int[] refs = new int[1];
                    acadDocument.Database.CountHardReferences(collection1, refs);

                    // Found references so get a list of the objects that reference it
                    if (refs[0] != 0)
                    {
                        // Runs only when at least one hard reference exists, before the purge is
                        // attempted.
                        HardReferenceCheck(acadDocument, currentTextStyle.Id);
                    }

                    // Do the actual PURGE named object and check if there are no objects to PURGE
                    acadDocument.Database.Purge(collection1);
                    // Purge removed the id because the style cannot be purged, so nothing is
                    // deleted.
                    if (0 == collection1.Count)
                    {
                        acTrans1.Abort();
                        string message = string.Empty;

                        // Picks singular or plural wording by count. For example, 1 reference
                        // selects MessageBoxPurgeFail and 3 select MessageBoxPurgeFails. A count
                        // of 0 also takes the plural text.
                        if (refs[0] == 1)
                        {
                            message = string.Format(LayerTraceResources.MessageBoxPurgeFail, refs[0]);
                        }
                        else
                        {
                            message = string.Format(LayerTraceResources.MessageBoxPurgeFails, refs[0]);
                        }
                        MessageBox.Show(message, LayerTraceResources.LayerTraceTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // Delete the named objects that were PURGED
                    DeleteObject(acadDocument, currentTextStyle.Id);

                    // Committing the outer transaction also keeps the erase made in the nested
                    // transaction.
                    acTrans1.Commit();

                    return true;
                }
            }
        }

        // Purge and Delete Multi-Leader Styles from the Database and commit
        internal static bool DeleteMultiLeaderStyles(Document acadDocument, MLeaderStyle selectedStyle)
        {
            ObjectIdCollection collection1 = new ObjectIdCollection();
            collection1.Add(selectedStyle.Id);
            using (DocumentLock docLock = acadDocument.LockDocument())
            {
                using (Transaction acTrans1 = acadDocument.TransactionManager.StartTransaction())
                {
                    int[] refs = new int[1];
                    acadDocument.Database.CountHardReferences(collection1, refs);

                    // The count is read before Purge, because Purge can change the contents of
                    // collection1.
                    int numOfReferences = refs[0];

                    // Do the actual PURGE named object and check if there are no objects to PURGE
                    acadDocument.Database.Purge(collection1);

                    // An empty collection means Purge refused the multileader style. The abort
                    // keeps the drawing unchanged.
                    if (0 == collection1.Count)
                    {
                        acTrans1.Abort();
                        string message = string.Empty;

                        // The count chooses the wording: exactly 1 gives the singular message, and
                        // any other value gives the plural one.
                        if (numOfReferences == 1)
                        {
                            message = string.Format(LayerTraceResources.MessageBoxMultiLeaderPurgeFail, numOfReferences);
                        }
                        else
                        {
                            message = string.Format(LayerTraceResources.MessageBoxMultiLeaderPurgeFails, numOfReferences);
                        }
                        MessageBox.Show(message, LayerTraceResources.LayerTraceTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // Delete the named objects that were PURGED
                    DeleteObject(acadDocument, selectedStyle.Id);

                    // Commits after the nested delete, so the erase of the multileader style is
                    // kept.
                    acTrans1.Commit();

                    return true;
                }
            }

        }

        // Purge and Delete DimensionStyles from the Database and commit
        internal static bool DeleteDimStyle(Document acadDocument, DimStyleTableRecord selectedStyle)
        {
            ObjectIdCollection collection1 = new ObjectIdCollection();
            collection1.Add(selectedStyle.Id);
            using (DocumentLock docLock = acadDocument.LockDocument())
            {
                using (Transaction acTrans1 = acadDocument.TransactionManager.StartTransaction())
                {
                    int[] refs = new int[1];
                    acadDocument.Database.CountHardReferences(collection1, refs);

                    // The reference count is saved before Purge filters collection1, so the
                    // warning can report it.
                    int numOfReferences = refs[0];

                    // Do the actual PURGE named object and check if there are no objects to PURGE
                    acadDocument.Database.Purge(collection1);
                    // When Purge leaves nothing, the dimension style is still in use and is not
                    // erased.
                    if (0 == collection1.Count)
                    {
                        acTrans1.Abort();
                        string message = string.Empty;

                        if (numOfReferences == 1)
                        {
                            message = string.Format(LayerTraceResources.MessageBoxDimensionStylePurgeFail, numOfReferences);
                        }
                        else
                        {
                            message = string.Format(LayerTraceResources.MessageBoxDimensionStylePurgeFails, numOfReferences);
                        }
                        MessageBox.Show(message, LayerTraceResources.LayerTraceTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // Delete the named objects that were PURGED
                    DeleteObject(acadDocument, selectedStyle.Id);

                    // The outer commit keeps the erase that DeleteObject made.
                    acTrans1.Commit();

                    return true;
                }
            }
        }

        /// <summary>
        /// Retrieve the default dimension text style
        /// </summary>
        internal static TextStyleTableRecord GetDefaultDimTextStyle(Document m_ACADDocument, CivilDocument m_CivilDocument)
        {
            // Stays null if the Dimtxsty id does not open as a TextStyleTableRecord, because the
            // cast below uses as.
            TextStyleTableRecord textStyleTableRecord = null;
            using (Transaction acTrans = m_ACADDocument.TransactionManager.StartTransaction())
            {
                // Dimtxsty is the database's current dimension text style id.
                ObjectId defaultTextStyle = m_ACADDocument.Database.Dimtxsty;

                // The transaction is only disposed, not committed. Nothing is written; the record
                // is only read.
                textStyleTableRecord = acTrans.GetObject(defaultTextStyle, OpenMode.ForRead) as TextStyleTableRecord;
            }
            return textStyleTableRecord;
        }

        /// <summary>
        /// Retrieve the current Multi-Leader Style
        /// </summary>
        internal static MLeaderStyle GetDefaultMultiLeaderStyle(Document m_ACADDocument, CivilDocument m_CivilDocument)
        {
            MLeaderStyle multiLeaderStyle = null;
            using (Transaction acTrans = m_ACADDocument.TransactionManager.StartTransaction())
            {
                // MLeaderstyle holds the id of the drawing's current multileader style.
                ObjectId defaultMultiLeaderStyle = m_ACADDocument.Database.MLeaderstyle;

                // The as cast gives null if the object is not an MLeaderStyle.
                multiLeaderStyle = acTrans.GetObject(defaultMultiLeaderStyle, OpenMode.ForRead) as MLeaderStyle;
            }

            return multiLeaderStyle;
        }

        /// <summary>
        /// Returns the default dimension style
        /// </summary>
        internal static DimStyleTableRecord GetDefaultDimensionStyle(Document m_ACADDocument, CivilDocument m_CivilDocument)
        {
            DimStyleTableRecord dimStyleTableRecord = null;
            using (Transaction acTrans = m_ACADDocument.TransactionManager.StartTransaction())
            {
                // Dimstyle is the current dimension style id, although the local variable is named
                // after text styles.
                ObjectId defaultTextStyle = m_ACADDocument.Database.Dimstyle;

                dimStyleTableRecord = acTrans.GetObject(defaultTextStyle, OpenMode.ForRead) as DimStyleTableRecord;
            }
            return dimStyleTableRecord;
        }

        /// <summary>
        /// Retrieve the default text style
        /// </summary>
        internal static TextStyleTableRecord GetDefaultTextStyle(Document m_ACADDocument, CivilDocument m_CivilDocument)
        {
            TextStyleTableRecord textStyleTableRecord = null;

            using (Transaction acTrans = m_ACADDocument.TransactionManager.StartTransaction())
            {
                // Textstyle is the database's current text style id.
                ObjectId defaultTextStyle = m_ACADDocument.Database.Textstyle;

                // Read-only access, so the transaction ends by disposal without a commit.
                textStyleTableRecord = acTrans.GetObject(defaultTextStyle, OpenMode.ForRead) as TextStyleTableRecord;
            }
            return textStyleTableRecord;
        }

        /// <summary>
        /// Returns the name of the layer set in Clayer, which is the current layer.
        /// </summary>
        internal static string GetCurrentLayer(Document acadDocument)
        {
            string name = null;
            using (Transaction t = acadDocument.Database.TransactionManager.StartTransaction())
            {
                ObjectId currentLayer = acadDocument.Database.Clayer;

                name = (t.GetObject(currentLayer, OpenMode.ForRead) as LayerTableRecord).Name;
                // Aborted explicitly because nothing was changed.
                t.Abort();
            }
            return name;
        }

        // Purge and Delete Layers from the Database and commit
        internal static bool DeleteLayer(Document acadDocument, LayerTableRecord currentLayer)
        {
            // Follows the same purge-then-delete pattern as the style helpers. The reference count
            // is gathered but not shown in the message.
            ObjectIdCollection collection1 = new ObjectIdCollection();
            collection1.Add(currentLayer.Id);
            using (DocumentLock docLock = acadDocument.LockDocument())
            {
                using (Transaction acTrans1 = acadDocument.TransactionManager.StartTransaction())
                {
                    int[] refs = new int[1];
                    acadDocument.Database.CountHardReferences(collection1, refs);

                    // Do the actual PURGE named object and check if there are no objects to PURGE
                    acadDocument.Database.Purge(collection1);
                    // The layer could not be purged, so the user gets a fixed warning without a
                    // count.
                    if (0 == collection1.Count)
                    {
                        acTrans1.Abort();
                        MessageBox.Show(LayerTraceResources.MessageBoxLayerPurgeFailed, LayerTraceResources.LayerTraceTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // Delete the named objects that were PURGED
                    DeleteObject(acadDocument, currentLayer.Id);
                    // Keeps the layer erase that DeleteObject committed inside this transaction.
                    acTrans1.Commit();
                    return true;
                }
            }
        }

        #region Private Helper Methods

        /// <summary>
        /// Creates a string of the format: "(command \"commandID\" \"param\" \"settingwithnewkeyword\" )\n". 
        /// </summary>
        private string getExecuteCommandString(string commandID, string param, string settingwithnewkeyword)
        {
            // A null param becomes an empty string, so the quoted slot stays present. For example,
            // ("ABC", null, "X") produces (command "ABC" "" "X" ) and a newline.
            string emptyStr = param == null ? "" : param;
            return string.Format("(command \"{0}\" \"{1}\" \"{2}\" )\n", commandID, emptyStr, settingwithnewkeyword);
        }

        /// <summary>
        /// Sends a command to execute. We are using a group of commands.
        /// </summary>
        private void ExecuteCommand(string commandID, string param = null)
        {
            Document document = AcadApp.DocumentManager.MdiActiveDocument;
            // The third argument is always "X"; callers can supply only the command and one
            // parameter.
            string newCommandString = getExecuteCommandString(commandID, param, "X");
            // Queued on the active document with activation on, and with wrap-up of an inactive
            // document and echo both off. It runs after the current command returns, not right
            // away.
            document.SendStringToExecute(newCommandString, true, false, false);
        }

        #endregion Private Helper Methods

        /// <summary>
        /// AutoCAD calls this when the assembly loads. No setup is needed, because the form is
        /// created when the command runs.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Called when the extension unloads. No cleanup is done, and the static form is left as
        /// is.
        /// </summary>
        public void Terminate()
        {
        }

        /// <summary>
        /// Change current text style to the specified replacement text style
        /// </summary>
        internal static void SwapDefaultTextSTyle(Document m_ACADDocument, TextStyleTableRecord selectedReplacementTextStyle)
        {
            using (DocumentLock docLock = m_ACADDocument.LockDocument())
            using (Transaction acTrans = m_ACADDocument.TransactionManager.StartTransaction())
            {
                // The replacement is reopened by id inside this transaction, and the resulting
                // record's id is written to Textstyle.
                TextStyleTableRecord textStyleTableRecord = acTrans.GetObject(selectedReplacementTextStyle.ObjectId, OpenMode.ForRead) as TextStyleTableRecord;

                // Changing Textstyle makes this style the current one for new text.
                m_ACADDocument.Database.Textstyle = textStyleTableRecord.ObjectId;

                // Commit keeps the new current text style.
                acTrans.Commit();
            }
        }

        /// <summary>
        /// Change current dimension text style to the specified replacement text style
        /// </summary>
        internal static void SwapDefaultDimTextSTyle(Document m_ACADDocument, TextStyleTableRecord selectedReplacementTextStyle)
        {
            using (DocumentLock docLock = m_ACADDocument.LockDocument())
            using (Transaction acTrans = m_ACADDocument.TransactionManager.StartTransaction())
            {
                // The id is assigned directly without opening the record. The lock is still needed
                // because the database is modified.
                m_ACADDocument.Database.Dimtxsty = selectedReplacementTextStyle.ObjectId;

                acTrans.Commit();
            }
        }

        /// <summary>
        /// Set current Multi-Leader Style to the specified replacement Multi-Leader Style
        /// </summary>
        internal static void SwapCurrentMultiLeaderStyle(Document m_ACADDocument, MLeaderStyle selectedReplacementmLStyle)
        {
            using (DocumentLock docLock = m_ACADDocument.LockDocument())
            using (Transaction acTrans = m_ACADDocument.TransactionManager.StartTransaction())
            {
                // The selected multileader style becomes the current one for new multileaders.
                m_ACADDocument.Database.MLeaderstyle = selectedReplacementmLStyle.ObjectId;

                acTrans.Commit();
            }
        }

        /// <summary>
        /// Set current dimension style to the specified replacement dimension style
        /// </summary>
        internal static void SwapDefaultDimStyle(Document m_ACADDocument, DimStyleTableRecord selectedReplacementDimStyle)
        {
            using (DocumentLock docLock = m_ACADDocument.LockDocument())
            using (Transaction acTrans = m_ACADDocument.TransactionManager.StartTransaction())
            {
                // New dimensions will use the replacement dimension style after the commit.
                m_ACADDocument.Database.Dimstyle = selectedReplacementDimStyle.ObjectId;

                acTrans.Commit();
            }
        }
    }

    /// <summary>
    /// Adapts a raw window handle to IWin32Window so it can be passed as the owner in Form.Show.
    /// </summary>
    class WindowHandle : IWin32Window
    {
        public IntPtr Handle
        {
            // Returns the handle captured at construction. It is not refreshed later.
            get { return thisDrawing; }
        }
        readonly IntPtr thisDrawing;
        /// <summary>
        /// Initializing our handle to the main window of the running application.
        /// </summary>
        internal WindowHandle()
        {
            // The main window handle of the running process is read once. Process gives
            // IntPtr.Zero when the process has no main window.
            thisDrawing = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
        }
    }
}
#pragma warning restore IDE1006 // Naming Styles
