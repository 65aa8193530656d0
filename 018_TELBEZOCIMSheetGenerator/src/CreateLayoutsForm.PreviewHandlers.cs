/*
 * Handles the layout form's UI events. Browsing a block name loads that block's properties and
 * references into the scale combo boxes. Buttons check or uncheck every item in the two checked
 * lists. The grid draws an eye icon in its Zoom column and zooms to a row when that cell is
 * clicked. A zoom button highlights the selected row's polyline with transient graphics. Every
 * AutoCAD-facing handler goes through the shared Document property and locks it before reading
 * references or entities.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared;

namespace TELBEZO.CIM.SheetGenerator {

    internal partial class CreateLayoutsForm : System.Windows.Forms.Form, ISheetGeneratorForm {

        #region Properties

        #region Document

        /// <summary>
        /// Drawing that all AutoCAD-facing handlers read from; it must be assigned before those
        /// handlers run, because none of them checks it for null.
        /// </summary>
        public Autodesk.AutoCAD.ApplicationServices.Document Document { get; set; }

        #endregion

        #endregion

        #region Events

        #region Main form events

        private void Browse_Click(object sender, EventArgs e) {
            try {

                // The definition's BlockTableRecordObjectId drives both the property lookup and
                // the reference lookup below, so both lists describe the same block.
                AutoCADBlockDefinition proxyDefinition = SheetGenerator.GetBlockDefinitions(Document.Database, BlockName.Text);
                var properties = SheetGenerator.GetBlockReferenceProperties(Document, proxyDefinition.BlockTableRecordObjectId);

                // The same property list feeds all three scale combo boxes, each with a "none"
                // entry, so any of them can be left unset.
                ControlsHelpers.RepopulateComboBox(ScaleSourceProperty, properties, includeNone: true);
                ControlsHelpers.RepopulateComboBox(ScaleUsingTitle, properties, includeNone: true);
                ControlsHelpers.RepopulateComboBox(ScaleUsingValue, properties, includeNone: true);

                // The lock covers only the reference enumeration and is released when the using
                // block exits, even if that call throws.
                using (Document.LockDocument()) {
                    ControlsHelpers.RepopulateComboBox(ScaleSourceObject, SheetGenerator.GetBlockReferences(Document, proxyDefinition.BlockTableRecordObjectId, null), includeNone: true);
                }

            }
            catch (Exception ex) {
                Common.ProcessException(ex, StaticStrings.EVERYTHING_FAILED, this);
            }
        }

        #endregion

        #region Checklists

        /// <summary>
        /// An empty list makes the loop a no-op, and any exception while checking items is
        /// swallowed without a message, as in the three handlers below.
        /// </summary>
        private void ScaleAll_Click(object sender, System.EventArgs e) {
            try {
                for (int i = 0; i < ScaleSelectedList.Items.Count; i++) {
                    ScaleSelectedList.SetItemChecked(i, true);
                }
            }
            catch {
            }
        }

        private void ScaleNone_Click(object sender, System.EventArgs e) {
            try {
                for (int i = 0; i < ScaleSelectedList.Items.Count; i++) {
                    ScaleSelectedList.SetItemChecked(i, false);
                }
            }
            catch {
            }
        }

        private void GenerateAll_Click(object sender, System.EventArgs e) {
            try {
                for (int i = 0; i < GenerateSelectedList.Items.Count; i++) {
                    GenerateSelectedList.SetItemChecked(i, true);
                }
            }
            catch {
            }
        }

        private void GenerateNone_Click(object sender, System.EventArgs e) {
            try {
                for (int i = 0; i < GenerateSelectedList.Items.Count; i++) {
                    GenerateSelectedList.SetItemChecked(i, false);
                }
            }
            catch {
            }
        }

        private void GroupSelect_Click(object sender, System.EventArgs e) {
            try {
                ControlsHelpers.CreateGroupFromSelection(this, GroupName, false);
            }
            catch (System.Exception ex) {
                Common.ProcessException(ex, StaticStrings.EVERYTHING_FAILED, this);
            }
        }

        #endregion

        #region Data preview

        /// <summary>
        /// Fires as soon as a grid cell is edited, before the edit is committed; the dependent
        /// combo boxes are refreshed in list order: GroupName, then the first and second
        /// dependents.
        /// </summary>
        private void LayoutProperties_CurrentCellDirtyStateChanged(object sender, System.EventArgs e) {
            try {
                ControlsHelpers.RepopulateComboBoxAsDependent(this, new List<ComboBox>() { GroupName, FirstDependentComboBox, SecondDependentComboBox }, sendOnMainThread: true);
            }
            catch (System.Exception ex) {
                Common.ProcessException(ex, StaticStrings.EVERYTHING_FAILED, this);
            }
        }

        private void RefreshPreview_Click(object sender, System.EventArgs e) {
            RefreshPreview();
        }

        #endregion

        #region Data grid events

        private void LayoutProperties_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {

            // A negative row index means the header row, which keeps its default painting.
            if (e.RowIndex < 0) {
                return;
            }
            if (e.ColumnIndex == LayoutProperties.Columns["Zoom"].Index) {
                // The cell is painted normally first, so the icon is drawn over its background and
                // border.
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                var targetImage = Properties.Resources.EyeGray;

                int width = targetImage.Width;
                int height = targetImage.Height;
                // Integer centering: for a cell at Left 100 that is 75 wide and a 16-pixel image,
                // x = 100 + (75 - 16) / 2 = 129.
                int x = e.CellBounds.Left + (e.CellBounds.Width - width) / 2;
                int y = e.CellBounds.Top + (e.CellBounds.Height - height) / 2;

                e.Graphics.DrawImage(Properties.Resources.EyeGray, new Rectangle(x, y, width, height));

                // The column width is reset to 75 on every paint of a Zoom cell, so a user resize
                // does not last.
                LayoutProperties.Columns[e.ColumnIndex].Width = 75;

                // Marking the event handled stops the grid's default painting from drawing over
                // the icon.
                e.Handled = true;
            }
        }

        private void LayoutProperties_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex < 0) {
                return;
            }
            // Only clicks in the Zoom column zoom; the whole row is passed so ZoomMap can read its
            // values.
            if (e.ColumnIndex == LayoutProperties.Columns["Zoom"].Index) {
                ZoomMap(LayoutProperties.Rows[e.RowIndex]);
            }
        }

        #endregion

        #region Zoom map button

        private void ZoomMap_Click(object sender, System.EventArgs e) {
            // Old highlights are cleared before the early returns, so clicking with nothing
            // selected still removes them.
            TurnOffTransientHighlights();

            if (LayoutProperties.SelectedRows.Count == 0) {
                return;
            }
            // Only the first selected row counts, and its first cell must hold a
            // SheetGeneratorPolyline; any other value becomes null and the click does nothing
            // more.
            SheetGeneratorPolyline targetPolyline = LayoutProperties.SelectedRows[0].Cells[0].Value as SheetGeneratorPolyline;
            if (targetPolyline == null) {
                return;
            }

            using (var lockDoc = Document.LockDocument()) {
                using (Transaction transaction = Document.Database.TransactionManager.StartTransaction()) {

                    // The entity is opened read-only, and nothing in this transaction writes to
                    // the database.
                    Entity entity = transaction.GetObject(targetPolyline.ObjectId, OpenMode.ForRead) as Entity;
                    TransientGraphicsHighlighter.HighlightRegion(entity, 1, LineWeight.LineWeight200);
                }
            }
        }

        #endregion

        #region Form events

        /// <summary>
        /// When disposing, the designer's component container is released before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

    }

}
