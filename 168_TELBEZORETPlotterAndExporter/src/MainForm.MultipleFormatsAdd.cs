/*
 * Click handlers on the main form that either hand tree nodes to a frmAddToMultipleFormats dialog
 * or select and deselect nodes in the form's trees. Each add handler gathers nodes from one tree
 * and turns each into a display name. It fills the dialog's checked list and a name-to-node
 * dictionary in step, stopping with a message box at the first repeated name. If the dialog is not
 * cancelled, the checked names are mapped back to their nodes and passed, with the list the dialog
 * returns, to ANLDLMJAHAJGEOBABPPFKOMAFIGNCDFAJFJL. Apart from four one-line forwarders, each
 * handler runs inside a try block that passes any exception, with this form as owner, to
 * Common.HandleUnanticipatedException.
 */
#region Namespaces
using TELBEZO.Analytics.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Products.Data;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.EmailTools;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LO = System.Linq.Enumerable;
#endregion Namespaces
namespace TELBEZO.RET.PlotterAndExporter
{
    partial class MainForm : System.Windows.Forms.Form
    {
		
		/// <summary>
		/// Sends the nodes currently selected in the OJILPMAOIHJHJKGLNCHDKJKFPKOCMKJBMCHE tree to
		/// the dialog; the later add handlers repeat these steps with a different node source, so a
		/// change here usually belongs in all of them.
		/// </summary>
		private void AddSelectedSourceNodesToMultipleFormats_Click(object e, System.EventArgs o) {
			try {
                // The dialog is built from the root Nodes collection of the
                // NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL tree before any source node is collected,
                // so its contents do not depend on which nodes were picked.
                frmAddToMultipleFormats multipleFormatsForm = new frmAddToMultipleFormats(NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes);
                List<UltraTreeNode> selectedNodes = UltraTreeUtils.GBFPDKGLEDAKNCKOOKPCLLEDBCFFIIHIIPEM(OJILPMAOIHJHJKGLNCHDKJKFPKOCMKJBMCHE, true);
                // Holds one entry per item added to the checked list, keyed by the same string,
                // which is what lets each checked item be turned back into its node after the
                // dialog closes.
                Dictionary<string, UltraTreeNode> nodesByName = new Dictionary<string, UltraTreeNode>();
				foreach (UltraTreeNode node in selectedNodes) {
                    string name = node.Key;
					// The display name is the part of the key after the first place the looked-up
					// string occurs; with a match at index 3 in a 10-character key, the name is
					// characters 4 through 9.
					int separatorIndex = name.IndexOf(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13308));
					// Only a match past index 0 trims the key: a match at index 0 and a miss (-1)
					// both leave the whole key as the name.
					if (separatorIndex > 0) {
                        name = name.Substring(separatorIndex + 1);
					}
					// The dictionary uses default string equality, so names that differ only in
					// case count as different and both go into the list.
					if (!LO.Contains(nodesByName.Keys, name)) {
						multipleFormatsForm.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.Items.Add(name);
                        nodesByName.Add(name, node);
					} else {
						// The repeated name is formatted into the warning, and the return below
						// leaves the dialog unshown, so a single duplicate cancels the whole
						// operation rather than skipping that node.
						string message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84164), name);
                        MessageBox.Show(this, message, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84356), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}
                // Called with this form as sender only after the checked list is filled, so it
                // runs against the full set of names.
                multipleFormatsForm.GDNFJJLCOALBDOAEGDPJDCAEBALMGFILELOD(this, null);
				// Only a Cancel result ends the handler here; any other dialog result goes on to
				// the add step.
				if (multipleFormatsForm.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel) {
                    return;
				} else {
                    List<UltraTreeNode> chosenNodes = new List<UltraTreeNode>();
					// Items were added as strings, so casting each checked item to string holds,
					// and every checked name has a dictionary entry.
					foreach (string checkedName in multipleFormatsForm.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.CheckedItems) {
                        // Nodes are collected in the order the list reports its checked items, and
                        // checking none yields an empty list that is still passed on.
                        chosenNodes.Add(nodesByName[checkedName]);
					}
                    List<UltraTreeNode> chosenFormats = multipleFormatsForm.AOKNKMMFNFHEFGDALKBFNHKDMFJMMAAJGFDL();
                    // The shared add step receives the checked source nodes, the list the dialog
                    // returns, and true, which all five add handlers pass.
                    ANLDLMJAHAJGEOBABPPFKOMAFIGNCDFAJFJL(chosenNodes, chosenFormats, true);
				}
			} catch (System.Exception ex) {
                // Each handler passes its own lookup number here, so the reported message differs
                // from handler to handler.
                Common.HandleUnanticipatedException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84516), this);
			}
		}

		/// <summary>
		/// Forwards straight to another handler with this form as sender and no arguments, with no
		/// exception handling of its own.
		/// </summary>
		private void SourceTreeCommandA_Click(object e, System.EventArgs o) {
            OFLEIIPDHCIKAIJCAGBABLNBFONENFGBCBKK(this, null);
		}

		private void SourceTreeCommandB_Click(object e, System.EventArgs o) {
            OLPIGFGGOBCIOKDICPHMJIAABHMDJDAPFOAJ(this, null);
		}

		/// <summary>
		/// Does nothing when the LCPNGDMKLLIHHCABJBGKHBIIBBLLCDGBNCCK node is null; otherwise it
		/// marks each node the helper returns for it as selected.
		/// </summary>
		private void SelectChildrenOfSourceNode_Click(object e, System.EventArgs o) {
			try {
                if(LCPNGDMKLLIHHCABJBGKHBIIBBLLCDGBNCCK != null) {
                    foreach(UltraTreeNode childNode in UltraTreeUtils.NGCKJEJNGPOIAJIDKNOLNAGGLMJBPODHDFOE(LCPNGDMKLLIHHCABJBGKHBIIBBLLCDGBNCCK)) {
                        childNode.Selected = true;
                    }
                }
			} catch (System.Exception ex) {
                Common.HandleUnanticipatedException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84644), this);
			}
		}

		/// <summary>
		/// Mirror of the handler above that clears the selection on the same set of nodes, guarded
		/// by the same null check.
		/// </summary>
		private void DeselectChildrenOfSourceNode_Click(object e, System.EventArgs o) {
			try {
                if(LCPNGDMKLLIHHCABJBGKHBIIBBLLCDGBNCCK != null) {
                    foreach(UltraTreeNode childNode in UltraTreeUtils.NGCKJEJNGPOIAJIDKNOLNAGGLMJBPODHDFOE(LCPNGDMKLLIHHCABJBGKHBIIBBLLCDGBNCCK)) {
                        childNode.Selected = false;
                    }
                }
			} catch (System.Exception ex) {
                Common.HandleUnanticipatedException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84754), this);
			}
		}

		/// <summary>
		/// Same flow as the selected-nodes handler, but the nodes come from the helper applied to
		/// the LCPNGDMKLLIHHCABJBGKHBIIBBLLCDGBNCCK node instead of the tree's selection.
		/// </summary>
		private void AddSourceNodeChildrenToMultipleFormats_Click(object e, System.EventArgs o) {
			try {
                frmAddToMultipleFormats multipleFormatsForm = new frmAddToMultipleFormats(NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes);
                List<UltraTreeNode> selectedNodes = UltraTreeUtils.NGCKJEJNGPOIAJIDKNOLNAGGLMJBPODHDFOE(LCPNGDMKLLIHHCABJBGKHBIIBBLLCDGBNCCK);
                Dictionary<string, UltraTreeNode> nodesByName = new Dictionary<string, UltraTreeNode>();
				foreach (UltraTreeNode node in selectedNodes) {
                    string name = node.Key;
					int separatorIndex = name.IndexOf(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13308));
					if (separatorIndex > 0) {
                        name = name.Substring(separatorIndex + 1);
					}
					// Here the name joins the checked list before the duplicate test; on a repeat
					// the handler still returns before the dialog is shown.
					multipleFormatsForm.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.Items.Add(name);
					if (!LO.Contains(nodesByName.Keys, name)) {
                        nodesByName.Add(name, node);
					} else {
						string message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84164), name);
                        MessageBox.Show(this, message, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84356), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}
                multipleFormatsForm.GDNFJJLCOALBDOAEGDPJDCAEBALMGFILELOD(this, null);
				if (multipleFormatsForm.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel) {
                    return;
				} else {
                    List<UltraTreeNode> chosenNodes = new List<UltraTreeNode>();
					foreach (string checkedName in multipleFormatsForm.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.CheckedItems) {
                        chosenNodes.Add(nodesByName[checkedName]);
					}
                    List<UltraTreeNode> chosenFormats = multipleFormatsForm.AOKNKMMFNFHEFGDALKBFNHKDMFJMMAAJGFDL();
                    ANLDLMJAHAJGEOBABPPFKOMAFIGNCDFAJFJL(chosenNodes, chosenFormats, true);
				}
			} catch (System.Exception ex) {
                // The failure message uses a lookup number distinct from the other add handlers.
                Common.HandleUnanticipatedException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84868), this);
			}
		}

		/// <summary>
		/// Same flow again, fed by a different helper on the LCPNGDMKLLIHHCABJBGKHBIIBBLLCDGBNCCK
		/// node, and names are only added to the list after the duplicate test passes.
		/// </summary>
		private void AddSourceNodeDescendantsToMultipleFormats_Click(object e, System.EventArgs o) {
			try {
                frmAddToMultipleFormats multipleFormatsForm = new frmAddToMultipleFormats(NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes);
                // Because keys are trimmed to their tail, two nodes at different places in the
                // gathered set can end with the same name and trigger the duplicate message.
                List<UltraTreeNode> selectedNodes = UltraTreeUtils.PCBHBMCGIJGHMHNHGAMBPGKHGDKJJKKFLAPM(LCPNGDMKLLIHHCABJBGKHBIIBBLLCDGBNCCK);
                Dictionary<string, UltraTreeNode> nodesByName = new Dictionary<string, UltraTreeNode>();
				foreach (UltraTreeNode node in selectedNodes) {
                    string name = node.Key;
					int separatorIndex = name.IndexOf(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13308));
					if (separatorIndex > 0) {
                        name = name.Substring(separatorIndex + 1);
					}
					if (!LO.Contains(nodesByName.Keys, name)) {
						multipleFormatsForm.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.Items.Add(name);
                        nodesByName.Add(name, node);
					} else {
						string message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84164), name);
                        MessageBox.Show(this, message, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84356), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}
                multipleFormatsForm.GDNFJJLCOALBDOAEGDPJDCAEBALMGFILELOD(this, null);
				if (multipleFormatsForm.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel) {
                    return;
				} else {
                    List<UltraTreeNode> chosenNodes = new List<UltraTreeNode>();
					foreach (string checkedName in multipleFormatsForm.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.CheckedItems) {
                        chosenNodes.Add(nodesByName[checkedName]);
					}
                    List<UltraTreeNode> chosenFormats = multipleFormatsForm.AOKNKMMFNFHEFGDALKBFNHKDMFJMMAAJGFDL();
                    ANLDLMJAHAJGEOBABPPFKOMAFIGNCDFAJFJL(chosenNodes, chosenFormats, true);
				}
			} catch (System.Exception ex) {
                Common.HandleUnanticipatedException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84972), this);
			}
		}

		/// <summary>
		/// Does nothing when KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD is null; otherwise it selects
		/// each node the helper returns for it.
		/// </summary>
		private void SelectChildrenOfFormatNode_Click(object e, System.EventArgs o) {
			try {
                if (KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD != null) {
                    foreach (UltraTreeNode childNode in UltraTreeUtils.NGCKJEJNGPOIAJIDKNOLNAGGLMJBPODHDFOE(KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD)) {
                        childNode.Selected = true;
                    }
                }
			} catch (System.Exception ex) {
                Common.HandleUnanticipatedException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(85760), this);
			}
		}

		/// <summary>
		/// Clears the selection on the same node set the handler above selects.
		/// </summary>
		private void DeselectChildrenOfFormatNode_Click(object e, System.EventArgs o) {
			try {
                if (KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD != null) {
                    foreach (UltraTreeNode childNode in UltraTreeUtils.NGCKJEJNGPOIAJIDKNOLNAGGLMJBPODHDFOE(KGNGJJDIGDPBENBKPCBLHCEDHGLCOILCIMPD)) {
                        childNode.Selected = false;
                    }
                }
			} catch (System.Exception ex) {
                Common.HandleUnanticipatedException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(85860), this);
			}
		}

		/// <summary>
		/// Chooses its source by the state of the LCPNGDMKLLIHHCABJBGKHBIIBBLLCDGBNCCK node, then
		/// follows the common dialog flow.
		/// </summary>
		private void AddSourceNodeToMultipleFormats_Click(object e, System.EventArgs o) {
			try {
                frmAddToMultipleFormats multipleFormatsForm = new frmAddToMultipleFormats(NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes);
                List<UltraTreeNode> sourceNodes = null;
				// If that node is part of the selection, the whole selection of the
				// OJILPMAOIHJHJKGLNCHDKJKFPKOCMKJBMCHE tree is used; otherwise only that one node
				// is sent, and the rest of the selection is ignored.
				if(LCPNGDMKLLIHHCABJBGKHBIIBBLLCDGBNCCK.Selected) {
                    sourceNodes = UltraTreeUtils.GBFPDKGLEDAKNCKOOKPCLLEDBCFFIIHIIPEM(OJILPMAOIHJHJKGLNCHDKJKFPKOCMKJBMCHE, true);
				} else {
                    // A one-element list keeps the loop below the same for both branches.
                    sourceNodes = new List<UltraTreeNode>();
                    sourceNodes.Add(LCPNGDMKLLIHHCABJBGKHBIIBBLLCDGBNCCK);
				}
                Dictionary<string, UltraTreeNode> nodesByName = new Dictionary<string, UltraTreeNode>();
				foreach (UltraTreeNode node in sourceNodes) {
                    string name = node.Key;
					int separatorIndex = name.IndexOf(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13308));
					if (separatorIndex > 0) {
                        name = name.Substring(separatorIndex + 1);
					}
					if (!LO.Contains(nodesByName.Keys, name)) {
						multipleFormatsForm.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.Items.Add(name);
                        nodesByName.Add(name, node);
					} else {
						string message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84164), name);
                        MessageBox.Show(this, message, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84356), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}
                multipleFormatsForm.GDNFJJLCOALBDOAEGDPJDCAEBALMGFILELOD(this, null);
				if (multipleFormatsForm.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel) {
                    return;
				} else {
                    List<UltraTreeNode> chosenNodes = new List<UltraTreeNode>();
					foreach (string checkedName in multipleFormatsForm.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.CheckedItems) {
                        chosenNodes.Add(nodesByName[checkedName]);
					}
                    List<UltraTreeNode> chosenFormats = multipleFormatsForm.AOKNKMMFNFHEFGDALKBFNHKDMFJMMAAJGFDL();
                    ANLDLMJAHAJGEOBABPPFKOMAFIGNCDFAJFJL(chosenNodes, chosenFormats, true);
				}
			} catch (System.Exception ex) {
                // The failure message here uses its own lookup number.
                Common.HandleUnanticipatedException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(85058), this);
			}
		}

		/// <summary>
		/// Adds the nodes the helper returns for the PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP tree to
		/// that tree's selected set in a single AddRange call.
		/// </summary>
		private void SelectAllWildcards_Click(object e, System.EventArgs o) {
			try {
                PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP.SelectedNodes.AddRange(UltraTreeUtils.EKPNFDMKEPGIIHODJDMDHKAPMLEEPEDJAKFE(PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP, true), true);
			} catch (System.Exception ex) {
                Common.HandleUnanticipatedException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(85132), this);
			}
		}

		/// <summary>
		/// Empties the selected set of the same tree in one call.
		/// </summary>
		private void DeselectAllWildcards_Click(object e, System.EventArgs o) {
			try {
                PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP.SelectedNodes.Clear();
			} catch (System.Exception ex) {
                Common.HandleUnanticipatedException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(85238), this);
			}
		}

		/// <summary>
		/// Sends the selected nodes of the PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP tree, naming each
		/// by its WildcardSearch tag rather than by its key.
		/// </summary>
		private void AddSelectedWildcardsToMultipleFormats_Click(object e, System.EventArgs o) {
			try {
                frmAddToMultipleFormats multipleFormatsForm = new frmAddToMultipleFormats(NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes);
                List<UltraTreeNode> selectedNodes = UltraTreeUtils.GBFPDKGLEDAKNCKOOKPCLLEDBCFFIIHIIPEM(PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP, true);
                Dictionary<string, UltraTreeNode> nodesByName = new Dictionary<string, UltraTreeNode>();
				foreach (UltraTreeNode node in selectedNodes) {
                    // Nodes whose Tag is not a WildcardSearch are skipped silently, so they never
                    // reach the dialog and never count as duplicates.
                    WildcardSearch wildcardSearch = node.Tag as WildcardSearch;
					if (wildcardSearch != null) {
                        // The Description is used whole with no trimming; a null description would
                        // throw inside the key lookup and end in the catch below.
                        string description = wildcardSearch.Description;
						if (!LO.Contains(nodesByName.Keys, description)) {
							multipleFormatsForm.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.Items.Add(description);
                            nodesByName.Add(description, node);
						} else {
							// This warning uses a different format string from the source-node
							// handlers but the same caption.
							string message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(85348), description);
                            MessageBox.Show(this, message, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84356), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
					}
				}
                // From this call on, the steps match the source-node handlers, with descriptions
                // standing in for trimmed keys.
                multipleFormatsForm.GDNFJJLCOALBDOAEGDPJDCAEBALMGFILELOD(this, null);
				if (multipleFormatsForm.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel) {
                    return;
				} else {
                    List<UltraTreeNode> chosenNodes = new List<UltraTreeNode>();
					foreach (string checkedName in multipleFormatsForm.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.CheckedItems) {
                        chosenNodes.Add(nodesByName[checkedName]);
					}
                    List<UltraTreeNode> chosenFormats = multipleFormatsForm.AOKNKMMFNFHEFGDALKBFNHKDMFJMMAAJGFDL();
                    ANLDLMJAHAJGEOBABPPFKOMAFIGNCDFAJFJL(chosenNodes, chosenFormats, true);
				}
			} catch (System.Exception ex) {
                Common.HandleUnanticipatedException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(85534), this);
			}
		}

		/// <summary>
		/// Same as the handler above, except the nodes come from the same helper the select-all
		/// handler uses, so no prior selection is needed.
		/// </summary>
		private void AddAllWildcardsToMultipleFormats_Click(object e, System.EventArgs o) {
			try {
                frmAddToMultipleFormats multipleFormatsForm = new frmAddToMultipleFormats(NDBOBHAIAPPBDGGMJIDGHGALNMJLKJLACCJL.Nodes);
                List<UltraTreeNode> selectedNodes = UltraTreeUtils.EKPNFDMKEPGIIHODJDMDHKAPMLEEPEDJAKFE(PCNEGEMNAEEMMLMOBMJIGMHOAFPLIKBIIJPP, true);
                Dictionary<string, UltraTreeNode> nodesByName = new Dictionary<string, UltraTreeNode>();
				foreach (UltraTreeNode node in selectedNodes) {
                    WildcardSearch wildcardSearch = node.Tag as WildcardSearch;
					if (wildcardSearch != null) {
                        string description = wildcardSearch.Description;
						// Two wildcard nodes sharing a description stop the whole operation before
						// the dialog opens, even if the user meant to send only one of them.
						if (!LO.Contains(nodesByName.Keys, description)) {
							multipleFormatsForm.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.Items.Add(description);
                            nodesByName.Add(description, node);
						} else {
							string message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(85348), description);
                            MessageBox.Show(this, message, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(84356), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
					}
				}
                multipleFormatsForm.GDNFJJLCOALBDOAEGDPJDCAEBALMGFILELOD(this, null);
				if (multipleFormatsForm.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel) {
                    return;
				} else {
                    List<UltraTreeNode> chosenNodes = new List<UltraTreeNode>();
					foreach (string checkedName in multipleFormatsForm.AOEGBEIJJMEIDONONKPLGIIJCLFGDAOPGHMJ.CheckedItems) {
                        chosenNodes.Add(nodesByName[checkedName]);
					}
                    List<UltraTreeNode> chosenFormats = multipleFormatsForm.AOKNKMMFNFHEFGDALKBFNHKDMFJMMAAJGFDL();
                    ANLDLMJAHAJGEOBABPPFKOMAFIGNCDFAJFJL(chosenNodes, chosenFormats, true);
				}
			} catch (System.Exception ex) {
                // Uses its own lookup number for the failure message.
                Common.HandleUnanticipatedException(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(85656), this);
			}
		}

		/// <summary>
		/// Like the source-tree forwarders, this calls another handler with this form as sender and
		/// no arguments, without a try block.
		/// </summary>
		private void WildcardTreeCommandA_Click(object e, System.EventArgs o) {
			GAIAHGIJMFDNBEDBMDIPDCBMPNCKCDNOMAJP(this, null);
		}

		private void WildcardTreeCommandB_Click(object e, System.EventArgs o) {
            JOFOPPDGGKGDDENIPNDLICMPELCIPIHCPDAO(this, null);
		}
	}
}
