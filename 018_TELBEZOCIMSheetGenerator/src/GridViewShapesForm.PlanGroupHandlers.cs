using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.CIM.SheetGenerator.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
	internal partial class GridViewShapesForm : Form, ISheetGeneratorForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)] private void PlanGroupComboBox_SelectedIndexChanged(object sender, EventArgs args)
		{
			try {
				object selectedItem = PlanGroupComboBox.SelectedItem;
				// Picking the sentinel entry starts creating a new plan group instead of switching
				// to an existing one.
				if (selectedItem != null && selectedItem.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12522))) {
					TELBEZO.CIM.SheetGenerator.Forms.PlanGroupNameForm nameForm = new TELBEZO.CIM.SheetGenerator.Forms.PlanGroupNameForm() {
						StartPosition = FormStartPosition.CenterParent
					};

					if (nameForm.ShowDialog(this) == DialogResult.OK) {
						bz nameMatch = new bz {
							newPlanGroupName = nameForm.GetPlanGroupName()
						};
						// A name already in the list is rejected with a message and nothing is
						// added, so group names stay unique.
						if (ViewShapes != null && ViewShapes.Any(nameMatch.kt)) {
							Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40120), true);
						}
						else {
							PlanGroup planGroup = new PlanGroup(nameMatch.newPlanGroupName, Document.Database);

							using (Transaction transaction = Document.TransactionManager.StartTransaction()) {
								using (BlockTable blockTable = transaction.GetObject(Document.Database.BlockTableId, OpenMode.ForRead) as BlockTable) {
									// A new group takes the drawing's current annotation scale
									// name as its viewport scale. The transaction is never
									// committed because it only reads.
									planGroup.SiteSettings.ViewportScale = blockTable[BlockTableRecord.ModelSpace].Database.Cannoscale.Name;
								}
							}
							ViewShapes.Add(planGroup);

							PlanGroupComboBox.Items.Add(nameMatch.newPlanGroupName);
							PlanGroupComboBox.SelectedItem = nameMatch.newPlanGroupName;
							// The remembered selection is updated here so the SelectedIndexChanged
							// raised by the line above is not treated as a real change of group.
							previousPlanGroupItem = PlanGroupComboBox.SelectedItem;
							CurrentPlanGroup = planGroup;
							activePlanEntries.Clear();

							ClonePlanGroupButton.Enabled = true;

							LoadPlanGroupSettings(planGroup);
						}
					}
					else {
						// Cancelling the name dialog puts the selection back on the previously
						// selected group, so the sentinel entry never stays selected.
						PlanGroupComboBox.SelectedItem = previousPlanGroupItem;
					}
				}
				else if (previousPlanGroupItem != selectedItem) {
					previousPlanGroupItem = selectedItem;
					activePlanEntries.Clear();
					CurrentPlanGroup = ViewShapes.Where(IsSelectedPlanGroup).FirstOrDefault();
					LoadPlanGroupSettings(CurrentPlanGroup);
					ClonePlanGroupButton.Enabled = true;
				}
			}
			catch (Exception ex) {
				Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40296), this);
			}
		}

// ShapeComboBox_SelectedIndexChanged and ShapeComboBox_Click: handlers of another version's shape list, whose action (a
// method of that version) no piece holds; they stay out.
#if GRIDVIEWSHAPESFORM_SHAPE_LIST
		[MethodImpl(MethodImplOptions.NoInlining)] private void ShapeComboBox_SelectedIndexChanged(object sender, EventArgs args)
		{
			try {
				// With the sentinel entry still selected in the group list there is no group to
				// draw shapes for, so the user only gets a message.
				if ((string)PlanGroupComboBox.SelectedItem == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12522)) {
					Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40346));
				}
				else {
					object selectedItem = cmbOutputType.SelectedItem;
					if (selectedItem != null && selectedItem.Equals(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39498))) DCAAEFLHJPFGIELMBCCPKHJIKHFIACFFILPG();
				}
			}
			catch (Exception ex) {
				Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40390), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)] private void ShapeComboBox_Click(object sender, EventArgs args)
		{
			try {
				if (cmbOutputType.SelectedItem != null) DCAAEFLHJPFGIELMBCCPKHJIKHFIACFFILPG();
			}
			catch (Exception ex) {
				Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40434), this);
			}
		}
#endif

		[MethodImpl(MethodImplOptions.NoInlining)] private void EditNameTemplateButton_Click(object sender, EventArgs args)
		{
			try {
				PlanGroup planGroup = ViewShapes.Where(IsSelectedPlanGroup).FirstOrDefault();
				if (planGroup == null) {
					Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40484), true);
				}
				else {
					// The index is taken before the dialog opens so the edited copy can replace
					// the original at the same list position.
					int index = ViewShapes.IndexOf(planGroup);
					// The dialog works on a clone, so cancelling leaves the stored group
					// unchanged.
					EditNameTemplateForm templateForm = new EditNameTemplateForm(planGroup.Clone());
					if (templateForm.ShowDialog(this) == DialogResult.OK) {
						ViewShapes.RemoveAt(index);
						ViewShapes.Insert(index, templateForm.PlanGroup);
						CurrentPlanGroup = templateForm.PlanGroup;
						PlanGroupDescriptionTextBox.Text = CurrentPlanGroup.DisplayName;
					}
				}
			}
			catch (Exception ex) {
				Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40540), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)] private void Control_Changed(object sender, EventArgs args)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)] private void DeletePlanGroupButton_Click(object sender, EventArgs args)
		{
			try {
				PlanGroup planGroup = ViewShapes.Where(IsSelectedPlanGroup).FirstOrDefault();
				if (planGroup != null) {
					TELBEZO.CIM.SheetGenerator.Forms.DeletePlanGroupForm deleteForm = new TELBEZO.CIM.SheetGenerator.Forms.DeletePlanGroupForm() {
						StartPosition = FormStartPosition.CenterParent
					};

					if (deleteForm.ShowDialog(this) == DialogResult.OK) {
						using (Transaction transaction = Document.TransactionManager.StartTransaction()) {
							ProcessResult result = new ProcessResult(false, Document.Editor);
							Database database = Document.Database;
							ViewShapes viewShapes = new ViewShapes(Document, planGroup);

							// The group's drawing objects are removed inside this transaction. If
							// anything throws before Commit, disposing the transaction rolls the
							// removal back, and the list changes below are skipped.
							viewShapes.CleanUpOldSGObjects(database, transaction, result, planGroup);
							activePlanEntries.Clear();

							// The group leaves the list only after its drawing objects are
							// handled, so a failed removal keeps the group selectable.
							ViewShapes.Remove(planGroup);
							PlanGroupComboBox.Items.Remove(PlanGroupComboBox.SelectedItem);
							// Selection moves to the last remaining item. With an empty list this
							// sets -1, which clears the selection.
							PlanGroupComboBox.SelectedIndex = PlanGroupComboBox.Items.Count - 1;
							ClonePlanGroupButton.Enabled = false;

							// Graphics are queued for flush before the commit so the erased
							// objects disappear from the screen.
							Document.TransactionManager.QueueForGraphicsFlush();
							transaction.Commit();
						}
					}
				}
			}
			catch (Exception ex) {
				Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40606), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)] private void GetScaleButton_Click(object sender, EventArgs args)
		{
			try {
				double scale = SheetGenerator.GetCurrentAnnotationScale(Document.Database);
				// The format string comes from the resource table, so the displayed precision is
				// set there and not by the value.
				PlanGroupScaleFactorComboBox.Text = scale.ToString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40648));
			}
			catch (Exception ex) {
				Common.ShowException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40660), this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)] private void LoadBlockButton_Click(object sender, EventArgs args)
		{
			string blockFilePath = Common.GetTemplateFilePath(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40694));
			string blockName = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40752);
			// The block list is refilled and the loaded block selected only when loading reports
			// success. Failure leaves the list as it was.
			if (AcadBlockLoader.LoadBlock(Document, blockName, blockFilePath, true, true)) {
				ControlsHelpers.SetComboboxItems(HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF, SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct).Select(block => block.DisplayName).ToList(), false);
				ControlsHelpers.SetComboboxValue(HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF, blockName, true);
			}
		}
		#region --- IDisposable ---

		[MethodImpl(MethodImplOptions.NoInlining)] protected override void Dispose(bool disposing)
		{
			// This field is disposed only on an explicit Dispose and never from a finalizer, where
			// managed objects may already be gone.
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion IDisposable
	}
}
