/*
 * Keeps the working set of pipe-network parts on the main form and drives the form's buttons,
 * links and close sequence. DefinePartsByDomain admits new parts into the shared _networkParts
 * list only when every part, old and new, belongs to one network. PopulateComboBox turns part
 * families into DataSet rows for the size pickers, and SetPartListSource fills both pickers from
 * one parts list. Most event handlers pass their work to a helper inside a try/catch that reports
 * through CommonFunctions.MessageHandler. Buttons that end the dialog set CurrentUserCommand
 * before Close(), and swap_Click may first run a size-mapping dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Runtime;
using TELBEZO.CIM.PartsSwapper.Classes;
using EWSoftware.ListControls;

namespace TELBEZO.CIM.PartsSwapper
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool DefinePartsByDomain(List<Autodesk.Civil.DatabaseServices.Part> selectedParts, bool removePrevious, bool refreshTree)
        {
            bool result = false;

            if (selectedParts != null && selectedParts.Count > 0)
            {
                // Distinct network names of the parts already held; empty when _networkParts is
                // empty.
                List<string> networkPartParents = new List<string>();
                List<string> selectedNetworkPartParents = new List<string>();

                foreach (Autodesk.Civil.DatabaseServices.Part item in _networkParts)
                {
                    if (!networkPartParents.Contains(item.NetworkName))
                    {
                        networkPartParents.Add(item.NetworkName);
                    }
                }

                foreach (Autodesk.Civil.DatabaseServices.Part item in selectedParts)
                {
                    if (!selectedNetworkPartParents.Contains(item.NetworkName))
                    {
                        selectedNetworkPartParents.Add(item.NetworkName);
                    }
                }

                // A selection spanning two or more networks is reported here. Its names alone make
                // the union below larger than one, so nothing is added.
                if (selectedNetworkPartParents.Count > 1)
                {
                    _ = System.Windows.Forms.MessageBox.Show(Local_Constants._string_3304, Local_Constants._string_3498, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
                else if (networkPartParents.Count == 1 && selectedNetworkPartParents.Count == 1 && !string.Equals(networkPartParents[0], selectedNetworkPartParents[0]))
                {
                    if (System.Windows.Forms.MessageBox.Show(Local_Constants._string_3512, Local_Constants._string_3724, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Clearing the local name list along with the parts lets the union below
                        // count only the new network, so the selection is admitted.
                        networkPartParents.Clear();

                        _networkParts.Clear();
                    }
                }

                // The union is distinct, so {A} ∪ {A} counts 1 and succeeds, while {A} ∪ {B}
                // counts 2 and fails.
                if (networkPartParents.Union(selectedNetworkPartParents).Count() is 1)
                {
                    // When the previous parts are not removed, the new parts are appended. The
                    // Contains check keeps a part that is picked twice from being listed twice.
                    if (removePrevious)
                    {
                        _networkParts.Clear();
                    }

                    foreach (Autodesk.Civil.DatabaseServices.Part item in selectedParts)
                    {
                        if (!_networkParts.Contains(item))
                        {
                            _networkParts.Add(item);
                        }
                    }

                    result = true;
                }

                // The tree is rebuilt whenever asked, even if the selection was rejected, so it
                // always mirrors _networkParts.
                if (refreshTree)
                {
                    SetTreeNodes();
                }
            }

            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetPartListSource(Autodesk.Civil.DatabaseServices.Styles.PartsList partsLists)
        {
            GrasshopperDomainsPartFamilyComboBox.BeginInit();
            if (null != partsLists)
            {
                PopulateComboBox(partsLists.GetPartFamilyIdsByDomain(DomainType.Pipe), GrasshopperDomainsPartFamilyComboBox, RetainNewPipeSizeCheckBox.Checked);
            }
            else
            {
                PopulateComboBox(new ObjectIdCollection(), GrasshopperDomainsPartFamilyComboBox, RetainNewPipeSizeCheckBox.Checked);
            }

            GrasshopperDomainsPartFamilyComboBox.EndInit();

            GrasshopperOtherDomainsComboBox.BeginInit();
            if (null != partsLists)
            {
                PopulateComboBox(partsLists.GetPartFamilyIdsByDomain(DomainType.Structure), GrasshopperOtherDomainsComboBox, RetainNewStructureSizeCheckBox.Checked);
            }
            else
            {
                PopulateComboBox(new ObjectIdCollection(), GrasshopperOtherDomainsComboBox, RetainNewStructureSizeCheckBox.Checked);
            }
            GrasshopperOtherDomainsComboBox.EndInit();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetTreeNodes(ObjectIdCollection source, System.Windows.Forms.TreeNodeCollection target)
        {
            foreach (ObjectId id in source)
            {
                PartFamily pf = CurrentDatabase.GetObject(id, OpenMode.ForRead, false, true) as PartFamily;

                System.Windows.Forms.TreeNode familyNode = new System.Windows.Forms.TreeNode(pf.Name);
                familyNode.Tag = pf.Id;
                target.Add(familyNode);

                // Sizes are read by index from 0 to PartSizeCount - 1. A family with three sizes
                // gets three child nodes.
                for (int i = 0; i < pf.PartSizeCount; i++)
                {
                    ObjectId sizeId = pf[i];

                    PartSize sf = CurrentDatabase.GetObject(sizeId, OpenMode.ForRead, false, true) as PartSize;

                    System.Windows.Forms.TreeNode sizeNode = new System.Windows.Forms.TreeNode(sf.Name);
                    sizeNode.Tag = sf.Id;
                    familyNode.Nodes.Add(sizeNode);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PopulateComboBox(ObjectIdCollection source, UserControlComboBox target, bool show = false)
        {
            // The old binding is dropped and the member names are blanked before the items are
            // cleared. The new DisplayMember and ValueMember set below then never point at columns
            // of a stale source.
            target.DataSource = null;
            target.DisplayMember = target.ValueMember = string.Empty;

            target.Items.Clear();
            target.RefreshSubControls();

            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            dt.TableName = Local_Constants._string_3794;

            dt.Columns.Add(Local_Constants._string_3808);
            dt.Columns.Add(Local_Constants._string_3832);
            dt.Columns.Add(Local_Constants._string_3852);
            dt.Columns.Add(Local_Constants._string_3872);
            // The placeholder row goes in before any family, so it stays at the top whatever the
            // family names are.
            dt.Rows.Add(new object[] { Local_Constants._string_3888, Local_Constants._string_204, Local_Constants._string_3888, Local_Constants._string_204 });

            // Keyed by family name, so rows come out in the sorted order of the names rather than
            // the order of the id collection. SortedList.Add throws ArgumentException if two
            // families share a name.
            SortedList<string, PartFamily> pfsAlpha = new SortedList<string, PartFamily>();

            foreach (ObjectId id in source)
            {
                PartFamily pf = CurrentDatabase.GetObject(id, OpenMode.ForRead, false, true) as PartFamily;

                pfsAlpha.Add(pf.Name, pf);
            }

            foreach (PartFamily df in pfsAlpha.Values)
            {
                for (int i = 0; i < df.PartSizeCount; i++)
                {
                    ObjectId sizeId = df[i];

                    PartSize psf = CurrentDatabase.GetObject(sizeId, OpenMode.ForRead, false, true) as PartSize;

                    _ = dt.Rows.Add(new object[] { df.Name, df.Id.Handle.Value.ToString(), psf.Name, psf.Id.Handle.Value.ToString() });
                }
            }
            ds.Tables.Add(dt);

            // && binds tighter than ||, so this reads (structure picker and retain-structure
            // checked) or (pipe picker and retain-pipe checked). A picker whose retain box is
            // checked binds to one column and every other case binds to another.
            if (target.Name.Equals(Local_Constants._string_3922) && RetainNewStructureSizeCheckBox.Checked || target.Name.Equals(Local_Constants._string_3952) && RetainNewPipeSizeCheckBox.Checked)
            {
                target.DisplayMember = Local_Constants._string_3972;
                target.ValueMember = Local_Constants._string_3972;
            }
            else
            {
                target.DisplayMember = Local_Constants._string_4008;
                target.ValueMember = Local_Constants._string_4008;
            }

            // The DataSource is assigned last, after the member names, so the control binds to its
            // final columns in one step.
            target.DataSource = ds;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_Closed(object sender, EventArgs e)
        {
            ResetForm();

            Refresh();

            CurrentUserCommand = UserCommand.None;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                Form_Closed();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4040, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_Closed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Restores mouse handling, then disposes the analytics object once. Setting it to null
            // afterwards keeps a second pass from disposing it again.
            CommonFunctions.ManageMouseOperations();

            if (PartsSwapAnalytics != null)
            {
                PartsSwapAnalytics.Dispose();
                PartsSwapAnalytics = null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                Form_Shown();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4102, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void newNetworkPartList_Click(object sender, EventArgs e)
        {
            try
            {
                Part_PickClick();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4134, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void pickNetworkParts_Click(object sender, EventArgs e)
        {
            try
            {
                Part_PickClick();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4134, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4222, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void supportLink_Click(object sender, EventArgs e)
        {
            try
            {
                SupportLink_Click_Met();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4274, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void supportLinkLabel_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                SupportLink_Click_Met();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4274, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RetainNewPipeSizeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Retain_Size_Check();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4344, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RetainNewStructureSizeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Retain_Size_Check();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4344, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void helpProvider1_HelpRequested(object sender, EventArgs e)
        {
            try
            {
                PartsSwapAnalytics.ChangeLicensing();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4432, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void helpButton_Click(object sender, EventArgs e)
        {
            try
            {
                helpButton_Event();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4518, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void infoLink_Click(object sender, EventArgs e)
        {
            try
            {
                InfoLink_Click();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4562, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void clearSelectionLink_Click(object sender, EventArgs e)
        {
            try
            {
                _networkParts.Clear();

                GrasshopperNetworksComboBox.SelectedItem = null;

                SetTreeNodes();
            }
            catch
            {
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AdapterForm_PickClick(object sender, EventArgs e)
        {
            try
            {
                CurrentUserCommand = UserCommand.PickObjects;

                Close();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4596, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void swap_Click(object sender, EventArgs e)
        {
            if (!CommonFunctions.ValidateUnits(PartsSwapAnalytics))
            {
                return;
            }

            try
            {
                bool missingPartSizes = false;

                ResetRetainSizeSelection();

                CreateRetainSizeManager();

                InitializeRetainSizesCollections();

                if (RetainNewPipeSizeCheckBox.Checked && RetainNewPipeSizeManager())
                {
                    missingPartSizes = CreateMissingPartSizes(GetSelectedPipeFamily(), true);
                }

                if (RetainNewStructureSizeCheckBox.Checked && RetainNewStructureSizeManager())
                {
                    // CreateMissingPartSizes sits on the left of || so it still runs for
                    // structures when the pipe step already returned true. The result stays true
                    // if either step returned true.
                    missingPartSizes = CreateMissingPartSizes(GetSelectedStructureFamily(), false) || missingPartSizes;
                }

                if (missingPartSizes)
                {
                    // The dialog opens at the main form's top-left corner, not at the screen's
                    // default position.
                    retainSizeDialog = new Forms.RetainSizeDialogForm()
                    {
                        StartPosition = System.Windows.Forms.FormStartPosition.Manual,
                        Location = Location
                    };

                    if (retainSizeDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (retainSizeDialog.PipeSwapCollection != null)
                        {
                            foreach (var item in retainSizeDialog.PipeSwapCollection)
                            {
                                // Each dialog entry maps an old size name to a new value. Every
                                // pipe whose recorded current size equals the old name is paired
                                // with that value; for example, two pipes recorded at one size
                                // both get that size's new value. ToList takes a snapshot of the
                                // matches before RetainPipeSizesCollection is filled. Parts that
                                // have no recorded size are skipped by TryGetValue.
                                foreach (Autodesk.Civil.DatabaseServices.Pipe currentPart in _networkParts.Where(p => p is Autodesk.Civil.DatabaseServices.Pipe && RetainSizeSelection.CurrentPartSizesPipe.TryGetValue(p, out string currentSize) && Equals(currentSize, item.Key)).ToList())
                                {
                                    _ = RetainPipeSizesCollection.Add(currentPart, item.Value);
                                }
                            }
                        }

                        if (retainSizeDialog.StructureSwapCollection != null)
                        {
                            foreach (var item in retainSizeDialog.StructureSwapCollection)
                            {
                                // Does the same matching for structures, using the structure size
                                // record and RetainStructSizesCollection.
                                foreach (Structure currentPart in _networkParts.Where(p => p is Structure && RetainSizeSelection.CurrentPartSizesStructure.TryGetValue(p, out string currentSize) && Equals(currentSize, item.Key)).ToList())
                                {
                                    _ = RetainStructSizesCollection.Add(currentPart, item.Value);
                                }
                            }
                        }

                        CurrentUserCommand = UserCommand.SwapParts;

                        Close();
                    }
                    else
                    {
                        // If the dialog is dismissed, the retain-size selection is reset and the
                        // form stays open with no command set, so the user can change choices and
                        // swap again.
                        ResetRetainSizeSelection();
                    }
                }
                else
                {
                    CurrentUserCommand = UserCommand.SwapParts;

                    Close();
                }
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_2778, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateRetainSizeManager()
        {
            if (RetainSizeSelection.CurrentPartSizesPipe == null)
            {
                RetainSizeSelection.CurrentPartSizesPipe = new Dictionary<Autodesk.Civil.DatabaseServices.Part, string>();
            }

            if (RetainSizeSelection.CurrentPartSizesStructure == null)
            {
                RetainSizeSelection.CurrentPartSizesStructure = new Dictionary<Autodesk.Civil.DatabaseServices.Part, string>();
            }

            if (RetainSizeSelection.NewPartSizesPipe == null)
            {
                RetainSizeSelection.NewPartSizesPipe = new Dictionary<string, ObjectId>();
            }

            if (RetainSizeSelection.NewPartSizesStructure == null)
            {
                RetainSizeSelection.NewPartSizesStructure = new Dictionary<string, ObjectId>();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cancelLink_Click(object sender, EventArgs e)
        {
            try
            {
                // None is set before Close(), so the form closes with no command to carry out.
                CurrentUserCommand = UserCommand.None;

                Close();
            }
            catch (Exception x)
            {
                CommonFunctions.MessageHandler(x, Local_Constants._string_4628, this);
            }
        }

    }
}
