/*
 * Runs a three-page wizard that applies viewshape station ranges to the drawing's layouts through
 * a Layouts object. When the form is shown, it fills the pick lists from the drawing's database
 * and then restores saved settings. Entering the third page loads _Layouts and the start and end
 * stations of the usable viewshapes, then rebuilds the row table, which pairs layouts with station
 * ranges. Finish runs UpdateLayouts, which turns checked rows into AutoCADLayoutBase items and
 * closes the form on success. GetUpdateLayoutsSettings is the single place where control values
 * become settings; they are saved to the user settings and to the drawing while the form closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using TELBEZO.Licensing.Client2;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;

using Exception = System.Exception;


namespace TELBEZO.CIM.SheetGenerator {
	internal partial class UpdateLayoutsForm : Form, ISheetGeneratorForm {
		/// <summary>
		/// Filled by the constructor through Common.InitializeLicensing, checked again before each
		/// update run, used by the Suite Licensing menu, and disposed and set to null in
		/// MainForm_FormClosed.
		/// </summary>
		private LicenseManager m_LicenseManager;
		/// <summary>
		/// Layouts of the drawing, assigned each time the third page is entered;
		/// btnRefreshTable_Click walks it to build rows. It is null until that page has been
		/// entered at least once.
		/// </summary>
		private List<AutoCADLayout> _Layouts;

		public Document Document { get; set; }

        /// <summary>
        /// The full path lives in the label's Tag while the label shows only the file name; the
        /// getter returns null until a string path has been stored.
        /// </summary>
        private string SheetSetFile {
            get {
                return lblSheetSetFile.Tag as string;
            }
            set {
                // Finish is re-enabled before any check, so every assignment restores it. A path
                // to a file that does not exist changes neither Text nor Tag, so the previous file
                // stays selected.
                btnProceed.Enabled = true;

                if (File.Exists(value)) {
                    lblSheetSetFile.Text = Path.GetFileName(value);
                    lblSheetSetFile.Tag = value;

                    // A sheet set whose storage folder is missing only raises a warning here;
                    // Finish is turned off only if the wizard is already on its last page.
                    if (!Directory.Exists(Layouts.GetSheetSetStorageLocation(value))) {
                        System.Windows.MessageBox.Show("The specified sheet set file contains invalid paths. These are typically noted by a question mark (?) when viewing the sheet set file in sheet set manager. Please fix before proceeding.", "Invalid sheet set location", MessageBoxButton.OK, MessageBoxImage.Warning);

                        if (wizardControl.IsInFinalStep) {
                            btnProceed.Enabled = false;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Throws when no valid license is found, so the caller gets an exception instead of a
		/// usable form. The session started at the end is ended in MainForm_FormClosed.
		/// </summary>
		internal UpdateLayoutsForm(Document document) {
			InitializeComponent();

			Document = document;

			// The Suite Licensing menu item is shown only when Common.AmIFree is false.
			if (Common.AmIFree) {
				tsmiSuiteLicensing.Visible = false;
			} else {
				tsmiSuiteLicensing.Visible = true;
			}

			bool licenseIsValid = false;
			// Both the manager and the validity flag are filled by reference; the null third
			// argument is passed through as is.
			Common.InitializeLicensing(ref m_LicenseManager, ref licenseIsValid, null);

			if (!licenseIsValid) {
				throw new Exception("License not found");
			}

			Common.StartSession();
		}

		/// <summary>
		/// Passing false shows the wait cursor and disables every top-level control of the form,
		/// which also disables the controls nested inside them. Passing true restores them and then
		/// re-derives the dependent states, so this is also the single place that keeps group and
		/// panel states in step with the checkboxes and radio buttons.
		/// </summary>
		public void EnableControls(bool nowEnabled) {
			try {
				if (!nowEnabled) {
					Cursor.Current = Cursors.WaitCursor;
				} else {
					Cursor.Current = Cursors.Default;
				}

				// Cursor failures are ignored so that the enable loop below always runs.
				Cursor.Show();
			} catch { }

			foreach (Control c in Controls) {
				try {
					c.Enabled = nowEnabled;
				} catch { }
			}

			if (nowEnabled) {
				// A group is enabled only for configurations that include its view. For example,
				// Plan and Profile enables both groups, while Plan Only leaves the profile group
				// disabled.
				gbxPlan.Enabled = rbtPlanAndPlan.Checked || rbtPlanAndProfile.Checked || rbtPlanOnly.Checked;
				gbxProfile.Enabled = rbtProfileAndProfile.Checked || rbtPlanAndProfile.Checked || rbtProfileOnly.Checked;

				bool enableProfilePrintAreaBlock = !chkProfileSameAsPlan.Checked;
				btnPickProfilePrintAreaBlockAndViewshape.Enabled = enableProfilePrintAreaBlock;
				cmbProfilePrintAreaBlock.Enabled = enableProfilePrintAreaBlock;
				cmbProfileViewshapeLayer.Enabled = enableProfilePrintAreaBlock;
				btnPickProfilePrintAreaBlock.Enabled = enableProfilePrintAreaBlock;
				btnPickProfileViewshapeLayer.Enabled = enableProfilePrintAreaBlock;

				// With Same as Plan checked, the profile block and layer are copied from the plan
				// fields every time controls are re-enabled, so they cannot drift apart.
				if (!enableProfilePrintAreaBlock) {
					cmbProfilePrintAreaBlock.Text = cmbPlanPrintAreaBlock.Text;
					cmbProfileViewshapeLayer.Text = cmbPlanViewshapeLayer.Text;
				}

				// Each panel follows its own checkbox. The profile panel sits inside the matchline
				// panel, so clearing Insert Matchline Blocks disables both.
				pnlMatchlineBlocks.Enabled = chkInsertMatchlineBlocks.Checked;
				pnlProfileMatchlineBlocks.Enabled = chkCreateProfileMatchlineBlocks.Checked;
			}
		}

		/// <summary>
		/// Any exception is swallowed, so unreadable settings leave the designer defaults in place.
		/// The general settings come from the drawing, with the user-level general settings passed
		/// along.
		/// </summary>
		private void LoadAndApplyMainFormUserSettings() {
			try {
				SetLayoutsSettings(SheetGenerator.ReadGeneralSettingsFromDrawing(Document.Database, UserSettings.GetInstance().GeneralSettings), UserSettings.GetInstance().UpdateLayoutsSettings);

				if (UserSettings.GetInstance().RememberLastUpdateLayoutsFormWindowSizeAndPosition) {
					bool movedOnScreen = false;
					// The off-screen check is made only with a single monitor and only looks at X.
					// For example, with a 1920-wide working area, a stored X of 2000 is off to the
					// right, and X = -900 with width 800 gives -100 < 0; in both cases the form is
					// placed at (200, 200).
					if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null) {
						if (UserSettings.GetInstance().UpdateLayoutsFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width || UserSettings.GetInstance().UpdateLayoutsFormWindowPosition.X + UserSettings.GetInstance().UpdateLayoutsFormWindowSize.Width < 0) {
							// the stored window position is completely off the primary screen, so move it back onto it
							Location = new System.Drawing.Point(200, 200);
							movedOnScreen = true;
						}
					}

					if (!movedOnScreen) {
						// A stored position of (0,0) or a size of 0×0 is treated as never saved,
						// so the designer values are kept; a window that really sat at (0,0)
						// therefore opens at its designer location.
						if (UserSettings.GetInstance().UpdateLayoutsFormWindowPosition.X != 0 || UserSettings.GetInstance().UpdateLayoutsFormWindowPosition.Y != 0) {
							Location = UserSettings.GetInstance().UpdateLayoutsFormWindowPosition;
						}

						if (UserSettings.GetInstance().UpdateLayoutsFormWindowSize.Width != 0 || UserSettings.GetInstance().UpdateLayoutsFormWindowSize.Height != 0) {
							Size = UserSettings.GetInstance().UpdateLayoutsFormWindowSize;
						}
					}
				} else {
					// When remembering is turned off, the form always opens at (200, 200).
					Location = new System.Drawing.Point(200, 200);
				}
			} catch {
			}
		}

        /// <summary>
        /// Expects the pick lists to be filled already; MainForm_Shown calls
        /// GetAndDisplayDocumentInformation first so the saved names can be found. Setting radio
        /// buttons and checkboxes raises their change handlers, which run EnableControls.
        /// </summary>
        private void SetLayoutsSettings(GeneralSettings generalSettings, UpdateLayoutsSettings settings) {
			rbtPlanAndProfile.Checked = settings.PlanAndProfile;
			rbtPlanAndPlan.Checked = settings.PlanAndPlan;
			rbtProfileAndProfile.Checked = settings.ProfileAndProfile;
			rbtPlanOnly.Checked = settings.PlanOnly;
			rbtProfileOnly.Checked = settings.ProfileOnly;

			ControlsHelpers.SetComboboxValue(cmbAlignment, settings.AlignmentName, false);
            // Changing the source selection raises
            // cmbViewshapeAndPrintBlockSource_SelectedIndexChanged, which refills the block and
            // layer lists. That is why this line comes before the plan and profile values below.
            ControlsHelpers.SetComboboxValue(cmbViewshapeAndPrintBlockSource, settings.ViewshapeAndPrintBlockSource, false);

            ControlsHelpers.SetComboboxValue(cmbPlanViewshapeLayer, generalSettings.PlanViewshapeLayer, true);
            ControlsHelpers.SetComboboxValue(cmbPlanPrintAreaBlock, generalSettings.PlanPrintAreaBlockName, true);

            ControlsHelpers.SetComboboxValue(cmbProfileViewshapeLayer, generalSettings.ProfileViewshapeLayer, true);
            ControlsHelpers.SetComboboxValue(cmbProfilePrintAreaBlock, generalSettings.ProfilePrintAreaBlockName, true);

			// On first show these three lists are still empty; they are filled only in
			// wizardControl_Selecting when the third page is entered.
			ControlsHelpers.SetComboboxValue(cmbStart, settings.StartStation, false);
			ControlsHelpers.SetComboboxValue(cmbEnd, settings.EndStation, false);
			ControlsHelpers.SetComboboxValue(cmbLayout, settings.StartLayoutName, false);

            ControlsHelpers.SetListBoxValue(lstNorthArrowBlock, settings.NorthArrowBlockName);

            chkInsertMatchlineBlocks.Checked = generalSettings.CreateMatchlineBlocks;
            ControlsHelpers.SetComboboxValue(cmbMatchlineBlock, generalSettings.MatchlineBlockName, true);
            ControlsHelpers.SetComboboxValue(cmbStationAttributeName, generalSettings.MatchlineBlockStationAttribute, false);
            ControlsHelpers.SetComboboxValue(cmbAdjacentSheetNameAttributeName, generalSettings.MatchlineBlockAdjacentSheetNameAttribute, false);
            ControlsHelpers.SetComboboxValue(cmbAdjacentSheetNumberAttributeName, generalSettings.MatchlineBlockAdjacentSheetNumberAttribute, false);
            ControlsHelpers.SetComboboxValue(cmbFlipStateAttributeName, generalSettings.MatchlineBlockFlipStateAttribute, false);
            chkFirstMatchline.Checked = generalSettings.CreateFirstMatchlineBlock;
            chkLastMatchline.Checked = generalSettings.CreateLastMatchlineBlock;

            ControlsHelpers.SetComboboxValue(cmbMatchlineBlockLayer, generalSettings.MatchlineBlockLayer, false);

            chkCreateProfileMatchlineBlocks.Checked = generalSettings.CreateProfileMatchlineBlocks;
			ControlsHelpers.SetCheckedListBoxCheckedItems(clbMatchlineTextProfiles, generalSettings.MatchlineTextProfileNames);
			ControlsHelpers.SetCheckedListBoxCheckedItems(clbMatchlineTextPipeNetworks, generalSettings.MatchlineTextPipeNetworkNames);
			txtMatchlineHorizontalOffset.Text = generalSettings.MatchlineHorizontalOffset;

			// Set after the plan and profile combos because its change handler runs
			// EnableControls, which copies the plan values into the profile fields when it is
			// checked.
			chkProfileSameAsPlan.Checked = settings.ProfileBlockAndLayerSameAsPlan;
			txtViewportScale.Text = generalSettings.ViewportScale;
			txtLayoutNameTemplate.Text = generalSettings.LayoutNameTemplate;

            // Assigned through the property, so a missing file is ignored and a bad storage folder
            // shows its warning as the form appears.
            SheetSetFile = generalSettings.SheetSetFile;
        }

		/// <summary>
		/// Exceptions are swallowed so that closing the form is never blocked. The settings are
		/// written to the user settings file first and then stored in the drawing.
		/// </summary>
		private void SaveMainFormUserSettings() {
			try {
				GeneralSettings generalSettings;
				UserSettings.GetInstance().UpdateLayoutsSettings = GetUpdateLayoutsSettings(out generalSettings);
                UserSettings.GetInstance().GeneralSettings = generalSettings;

                // Bounds are kept only in the normal state, so maximized or minimized bounds are
                // never stored as the window placement.
                if (WindowState == FormWindowState.Normal) {
					UserSettings.GetInstance().UpdateLayoutsFormWindowPosition = Location;
					UserSettings.GetInstance().UpdateLayoutsFormWindowSize = Size;
				}

				UserSettings.GetInstance().WriteSettings();
                SheetGenerator.StoreGeneralSettingsInDrawing(Document.Database, generalSettings);
			} catch {
			}
		}

		/// <summary>
		/// General settings start from the stored user-level instance, so any of its fields that
		/// this form does not show keep their stored values.
		/// </summary>
		private UpdateLayoutsSettings GetUpdateLayoutsSettings(out GeneralSettings generalSettings) {
            UpdateLayoutsSettings settings = new UpdateLayoutsSettings();
			generalSettings = UserSettings.GetInstance().GeneralSettings;

			settings.PlanAndProfile = rbtPlanAndProfile.Checked;
			settings.PlanAndPlan = rbtPlanAndPlan.Checked;
			settings.ProfileAndProfile = rbtProfileAndProfile.Checked;
            settings.PlanOnly = rbtPlanOnly.Checked;
            settings.ProfileOnly = rbtProfileOnly.Checked;

            settings.AlignmentName = cmbAlignment.Text;
            generalSettings.PlanViewshapeLayer = cmbPlanViewshapeLayer.Text;
            generalSettings.ProfileViewshapeLayer = cmbProfileViewshapeLayer.Text;
            generalSettings.PlanPrintAreaBlockName = cmbPlanPrintAreaBlock.Text;
            generalSettings.ProfilePrintAreaBlockName = cmbProfilePrintAreaBlock.Text;

			settings.StartStation = cmbStart.Text;
			settings.EndStation = cmbEnd.Text;
			settings.StartLayoutName = cmbLayout.Text;

            // With no north arrow selected, the literal "<None>" is stored, and UpdateLayouts
            // later checks that name like any other.
            settings.NorthArrowBlockName = lstNorthArrowBlock.SelectedItem != null ? lstNorthArrowBlock.SelectedItem.ToString() : "<None>";
            settings.ProfileBlockAndLayerSameAsPlan = chkProfileSameAsPlan.Checked;
            settings.ViewshapeAndPrintBlockSource = cmbViewshapeAndPrintBlockSource.Text;

            generalSettings.CreateMatchlineBlocks = chkInsertMatchlineBlocks.Checked;
            generalSettings.MatchlineBlockName = cmbMatchlineBlock.Text;
            generalSettings.MatchlineBlockStationAttribute = cmbStationAttributeName.Text;
            generalSettings.MatchlineBlockAdjacentSheetNameAttribute = cmbAdjacentSheetNameAttributeName.Text;
            generalSettings.MatchlineBlockAdjacentSheetNumberAttribute = cmbAdjacentSheetNumberAttributeName.Text;
            generalSettings.MatchlineBlockFlipStateAttribute = cmbFlipStateAttributeName.Text;
            generalSettings.CreateFirstMatchlineBlock = chkFirstMatchline.Checked;
            generalSettings.CreateLastMatchlineBlock = chkLastMatchline.Checked;
            generalSettings.MatchlineBlockLayer = cmbMatchlineBlockLayer.Text;

            generalSettings.CreateProfileMatchlineBlocks = chkCreateProfileMatchlineBlocks.Checked;
			generalSettings.MatchlineTextProfileNames = ControlsHelpers.GetCheckedListBoxCheckedItems(clbMatchlineTextProfiles);
			generalSettings.MatchlineTextPipeNetworkNames = ControlsHelpers.GetCheckedListBoxCheckedItems(clbMatchlineTextPipeNetworks);
			generalSettings.MatchlineHorizontalOffset = txtMatchlineHorizontalOffset.Text;

			generalSettings.ViewportScale = txtViewportScale.Text;
			generalSettings.LayoutNameTemplate = txtLayoutNameTemplate.Text;
            // Null when no valid sheet set file has been chosen yet.
            generalSettings.SheetSetFile = SheetSetFile;

            return settings;
        }

        /// <summary>
        /// The alignment, profile and pipe network lists use ObjectHostStatus.All, while the block
        /// and layer lists use ObjectHostStatus.Direct.
        /// </summary>
        private void GetAndDisplayDocumentInformation() {
			ControlsHelpers.SetComboboxItems(cmbAlignment, SheetGenerator.GetAlignments(Document.Database, ObjectHostStatus.All).Select(a => a.DisplayName).ToList(), false);
            ControlsHelpers.SetComboboxItems(cmbViewshapeAndPrintBlockSource, SheetGenerator.GetAvailableDatabases(Document.Database).Select(d => d.Name).ToList(), false);
			// The source combo is Sorted, so this entry is placed alphabetically among the
			// database names rather than at the end.
			cmbViewshapeAndPrintBlockSource.Items.Add("<All Drawings>");

            List<string> blocks = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct).Select(b => b.DisplayName).ToList();
			// The same block name list feeds both the north arrow list and the matchline block
			// combo.
			ControlsHelpers.SetListBoxItems(lstNorthArrowBlock, blocks, false);
			ControlsHelpers.SetComboboxItems(cmbMatchlineBlock, blocks, false);

			ControlsHelpers.SetListBoxItems(clbMatchlineTextPipeNetworks, SheetGenerator.GetPipeNetworks(Document.Database, ObjectHostStatus.All).Select(p => p.DisplayName).ToList(), false);
			ControlsHelpers.SetListBoxItems(clbMatchlineTextProfiles, SheetGenerator.GetProfiles(Document.Database, ObjectHostStatus.All).Select(s => s.DisplayName).ToList(), false);

            List<string> drawingLayers = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.Direct).Select(l => l.DisplayName).ToList();
			ControlsHelpers.SetComboboxItems(cmbMatchlineBlockLayer, drawingLayers, false);
		}
		
		/// <summary>
		/// Steps: license check, collect checked rows, reject an empty or repeated selection, build
		/// the settings, validate the Layouts object and the block geometry, check the layout
		/// blocks, and only then update. A failed check returns quietly apart from whatever message
		/// the check shows, and the finally block always hides the progress bar and re-enables
		/// controls.
		/// </summary>
		private void UpdateLayouts() {
			if (!Common.LicenseIsStillValid(m_LicenseManager)) {
				return;
			}

            bool done = false;
            try {
				EnableControls(false);
				// -1 switches the progress bar to marquee mode until the generator reports real
				// percentages.
				ShowProgress(-1);

				// check selection set
				bool anyDuplicateLayout = false;
				List<AutoCADLayoutBase> layouts = new List<AutoCADLayoutBase>();
				foreach (DataGridViewRow row in dgvRangesAndLayouts.Rows) {
					// The Update cell value is cast straight to bool; any failure here is reported
					// by the catch below. An empty secondary range becomes an empty string.
					if ((bool)row.Cells[dgvcUpdate.Name].Value) {
						AutoCADLayoutBase newLayout = new AutoCADLayoutBase(row.Cells[dgvcLayoutName.Name].Value.ToString(),
								row.Cells[dgvcStationRange.Name].Value.ToString(), (row.Cells[dgvcSecondStationRange.Name].Value ?? string.Empty).ToString());
						// Repeats are found with List.Contains, so what counts as a repeat depends
						// on AutoCADLayoutBase equality.
						anyDuplicateLayout = anyDuplicateLayout || layouts.Contains(newLayout);

						layouts.Add(newLayout);
					}
				}

				// These returns still pass through finally; done stays false, so the form stays
				// open for correction.
				if (layouts.Count == 0) {
					Common.ShowError("The layouts and viewshapes selection set is empty.", true);
					return;
				} else if (anyDuplicateLayout) {
					Common.ShowError("One or more selected layouts are repeated.", true);
					return;
				}

                GeneralSettings generalSettings;
                UpdateLayoutsSettings layoutsSettings = GetUpdateLayoutsSettings(out generalSettings);

				Layouts layoutGenerator = new Layouts(Document, generalSettings, layoutsSettings);
				layoutGenerator.Progress += Layouts_ProgressEvent;

			    if (layoutGenerator.IsValid) {
				    // The plan print area block is checked unless the configuration has no plan
				    // view, and the profile block is checked unless it has no profile view. For
				    // example, with Plan Only the first test checks the plan block and the second
				    // passes through PlanOnly. The north arrow block is checked in every
				    // configuration.
				    if (layoutsSettings.ProfileAndProfile || layoutsSettings.ProfileOnly || SheetGenerator.IsBlockGeometryValid(Document.Database, generalSettings.PlanPrintAreaBlockName, true)) {
				        if (layoutsSettings.PlanAndPlan || layoutsSettings.PlanOnly || SheetGenerator.IsBlockGeometryValid(Document.Database, generalSettings.ProfilePrintAreaBlockName, true)) {
				            if (SheetGenerator.IsBlockGeometryValid(Document.Database, layoutsSettings.NorthArrowBlockName, true)) {
                                if (Layouts.CheckLayoutBlocks(Document, generalSettings, layoutsSettings, layouts.Select(l => l.Name), true)) {
                                    done = layoutGenerator.UpdateLayouts(layouts).Success;
				                }
				            }
				        }
				    }
				}
			} catch (System.Exception ex) {
				Common.ShowException(ex, "updating layouts", this);
			} finally {
				ShowProgress(100);
				EnableControls(true);
				// The form closes only after a successful update.
				if (done) {
					Close();
				}
			}
		}

		/// <summary>
		/// Forwards percentages raised by the Layouts generator while it works.
		/// </summary>
		private void Layouts_ProgressEvent(object sender, ProgressEventArgs e) {
			ShowProgress(e.ProgressPercent);
		}

		/// <summary>
		/// Negative values give a marquee bar, 100 or more hides the bar, and anything in between
		/// shows a continuous bar at that value. For example, -1 gives a marquee, 45 shows 45%, and
		/// 100 hides it.
		/// </summary>
		private void ShowProgress(int progressPercent) {
			if (progressPercent < 0) {
				tspbMain.Style = ProgressBarStyle.Marquee;
				tspbMain.Visible = true;
			} else if (progressPercent >= 100) {
				tspbMain.Visible = false;
			} else {
				tspbMain.Style = ProgressBarStyle.Continuous;
				tspbMain.Value = progressPercent;
				tspbMain.Visible = true;
			}

			// Pumps the message queue so the bar repaints during long work on the UI thread;
			// controls are disabled by then, so user clicks do not start new work.
			System.Windows.Forms.Application.DoEvents();
		}

        private void ShowOptions() {
            try {
                // The options dialog only edits the remember-window-placement flag, which is
                // written out at once when the dialog returns OK.
                OptionsForm form = new OptionsForm(UserSettings.GetInstance().RememberLastUpdateLayoutsFormWindowSizeAndPosition);

                if (form.ShowDialog(this) == DialogResult.OK) {
                    UserSettings.GetInstance().RememberLastUpdateLayoutsFormWindowSizeAndPosition = form.Autoplace;
                    UserSettings.GetInstance().WriteSettings();
                }
            } catch (System.Exception ex) {
                Common.ShowException(ex, "showing the options for this application", this);
            }
        }

		/// <summary>
		/// Pick lists are filled before the saved settings are applied, because applying them
		/// selects items by name.
		/// </summary>
		private void MainForm_Shown(object sender, EventArgs e) {
			try {
				GetAndDisplayDocumentInformation();

				LoadAndApplyMainFormUserSettings();
				Refresh();
			} catch (System.Exception ex) {
				Common.ShowException(ex, "showing the form", this);
			}
		}

		/// <summary>
		/// Saving happens on every close, whether it comes from Cancel, Exit, the title bar or a
		/// successful update.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
			try {
				SaveMainFormUserSettings();
			} catch (System.Exception ex) {
				Common.ShowException(ex, "shutting down the main window", this);
			}
		}

		/// <summary>
		/// Runs after closing completes and releases what the constructor acquired: the session and
		/// the license manager.
		/// </summary>
		private void MainForm_FormClosed(object sender, FormClosedEventArgs e) {
			Common.EndSession();
			if (m_LicenseManager != null) {
				m_LicenseManager.Dispose();
				m_LicenseManager = null;
			}
		}

		/// <summary>
		/// Wired to both the toolbar button and the Videos menu item.
		/// </summary>
		private void tsbVideos_Click(object sender, EventArgs e) {
			try {
				ControlsHelpers.ShowVideos();
			} catch (System.Exception ex) {
				Common.ShowException(ex, "showing videos", this);
			}
		}

		private void tsbSupport_Click(object sender, EventArgs e) {
			Common.ContactSupport(TELBEZOSupportType.Support, this);
		}

        private void tsbAbout_Click(object sender, EventArgs e) {
			try {
				ControlsHelpers.HelpAbout(this);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "getting information about this application", this);
			}
		}

		private void tsmiAbout_Click(object sender, EventArgs e) {
			try {
				ControlsHelpers.HelpAbout(this);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "getting information about this application", this);
			}
		}

		/// <summary>
		/// Close raises FormClosing, which saves the settings, and then FormClosed, which ends the
		/// session.
		/// </summary>
		private void tsmiExit_Click(object sender, EventArgs e) {
			try {
				Close();
			} catch (System.Exception ex) {
				Common.ShowException(ex, "exiting this application", this);
			}
		}

		private void tsbHelp_Click(object sender, EventArgs e) {
			try {
                ControlsHelpers.Help(this);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "getting help for this application", this);
			}
		}

		private void tsmiHelp_Click(object sender, EventArgs e) {
			try {
                ControlsHelpers.Help(this);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "getting help for this application", this);
			}
		}

		private void tsbOptions_Click(object sender, EventArgs e) {
            try {
                ShowOptions();
            } catch (System.Exception ex) {
                Common.ShowException(ex, "accessing the options for this application", this);
            }
		}

		private void tsmiOptions_Click(object sender, EventArgs e) {
            try {
                ShowOptions();
            } catch (System.Exception ex) {
                Common.ShowException(ex, "accessing the options for this application", this);
            }
		}

		private void tsmiSuiteLicensing_Click(object sender, EventArgs e) {
			try {
				m_LicenseManager.ChangeLicensing();
			} catch (System.Exception ex) {
				Common.ShowException(ex, "accessing the suite licensing information", this);
			}
		}

		private void requestFeatureToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				ControlsHelpers.RequestFeature(this);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "requesting a feature", this);
			}
		}

		private void reportBugToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				ControlsHelpers.ReportBug(this);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "reporting a bug", this);
			}
		}

		/// <summary>
		/// Also the form's CancelButton, so Escape comes here too.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e) {
			try {
				Close();
			} catch { }
		}

		/// <summary>
		/// Acts only on the last page. On earlier pages, moving forward is handled by
		/// wizardControl, to which this button is assigned as ForwardButton. The sheet set storage
		/// folder is checked again because the file may have changed since it was chosen; a bad
		/// folder disables Finish until a new path is assigned.
		/// </summary>
		private void btnProceed_Click(object sender, EventArgs e) {
			try {
				if (wizardControl.IsInFinalStep) {
                    btnProceed.Enabled = true;

                    if (!Directory.Exists(Layouts.GetSheetSetStorageLocation(SheetSetFile))) {
                        System.Windows.MessageBox.Show("The specified sheet set file contains invalid paths. These are typically noted by a question mark (?) when viewing the sheet set file in sheet set manager. Please fix before proceeding.", "Invalid sheet set location", MessageBoxButton.OK, MessageBoxImage.Warning);
                        btnProceed.Enabled = false;
                    } else {
                        UpdateLayouts();
                    }
				}
			} catch (System.Exception ex) {
				Common.ShowException(ex, "proceeding to create view shapes", this);
			}
		}

        private void btnPickAlignment_Click(object sender, EventArgs e) {
            try {
                ControlsHelpers.SelectAlignment(this, cmbAlignment);
            } catch (System.Exception ex) {
                Common.ShowException(ex, "picking an alignment", this);
            }
        }

		/// <summary>
		/// Shared by the radio buttons, checkboxes and some combos; it only recomputes the
		/// dependent enable states.
		/// </summary>
		private void CheckBoxOrRadioButton_CheckedChanged(object sender, EventArgs e) {
			try {
				EnableControls(true);
			} catch { }
		}

		/// <summary>
		/// Raised before a page change; setting e.Cancel keeps the user on the current page. Page 1
		/// only relabels the offset origin. Page 2 requires an existing alignment, at least one
		/// usable viewshape and at least one layout, and then fills the layout and station lists
		/// and the table.
		/// </summary>
		private void wizardControl_Selecting(object sender, TabControlCancelEventArgs e) {
			try {
				if (e.TabPageIndex == 1) {
					lblOffsetOrigin.Text = rbtPlanAndProfile.Checked ? "From Plan Viewshape Crossing Stations" : "From Profile View Start and End Stations";
				} else if (e.TabPageIndex == 2) {
					UpdateLayoutsSettings settings;
					GeneralSettings generalSettings;
					settings = GetUpdateLayoutsSettings(out generalSettings);

                    // The secondary range column is shown only for Plan and Plan or Profile and
                    // Profile, which put two ranges on one sheet.
                    dgvcSecondStationRange.Visible = settings.PlanAndPlan || settings.ProfileAndProfile;

					if (SheetGenerator.GetAlignment(Document.Database, settings.AlignmentName)!=null) {
                        List<SheetGeneratorPolyline> viewshapes = SheetGenerator.GetLayoutCreateableViewshapePolylines(Document.Database, generalSettings, settings);
						if (viewshapes.Count > 0) {
							// The layout list is reloaded on every entry, using the current plan
							// and profile print area block names.
							_Layouts = Layouts.GetLayouts(Document.Database, generalSettings.PlanPrintAreaBlockName, generalSettings.ProfilePrintAreaBlockName);
							if (_Layouts.Count > 0) {
								lblNumberOfLayouts.Text = _Layouts.Count.ToString();
								lblNumberOfViewshapes.Text = viewshapes.Count().ToString();
								ControlsHelpers.SetComboboxItems(cmbLayout, _Layouts.Select(l => l.Name).ToList(), false);
								// The first layout is preselected, so the table starts from the
								// beginning of _Layouts.
								cmbLayout.SelectedIndex = 0;

								List<AlignmentStation> startStations = new List<AlignmentStation>();
								List<AlignmentStation> endStations = new List<AlignmentStation>();
                                foreach (SheetGeneratorPolyline viewshape in viewshapes) {
									startStations.Add(viewshape.StartStation);
									endStations.Add(viewshape.EndStation);
								}
								if (startStations.Count > 0 && endStations.Count > 0) {
									// Sorting by station value allows the defaults to span the
									// whole run. For example, start stations 200, 0, 100 and end
									// stations 300, 100, 200 give start 0 and end 300.
									List<AlignmentStation> sortedStartStations = startStations.OrderBy(s => s.Station).ToList();
									List<AlignmentStation> sortedEndStations = endStations.OrderBy(s => s.Station).ToList();

									ControlsHelpers.SetComboboxItems(cmbStart, sortedStartStations);
									ControlsHelpers.SetComboboxItems(cmbEnd, sortedEndStations);

									ControlsHelpers.SetComboboxValue(cmbStart, sortedStartStations.First().Label, false);
									ControlsHelpers.SetComboboxValue(cmbEnd, sortedEndStations.Last().Label, false);
									// Rebuilds the table right away; the handler ignores its
									// arguments, so nulls are passed.
									btnRefreshTable_Click(null, null);
								} else {
									Common.ShowError("No valid stations could be found with the specified properties.", true);
									e.Cancel = true;
								}
							} else {
								Common.ShowError("The current drawing does not have any layouts.", true);
								e.Cancel = true;
							}
						} else {
							Common.ShowError("No valid viewshapes could be found with the specified properties.", true);
                            e.Cancel = true;
						}
					} else {
						Common.ShowError("No valid alignment has been selected.", true);
						e.Cancel = true;
					}
				}
			} catch (System.Exception ex) {
				// Any failure cancels the page change, so the user stays on the current page, and is
				// shown unless a check above has already cancelled it with its own message.
				if (!e.Cancel) {
					e.Cancel = true;
					Common.ShowException(ex, "listing the layouts", this);
				}
			}
		}

		/// <summary>
		/// The filter is case-insensitive and matches substrings; a blank or whitespace filter
		/// shows every block. Block definitions are read from the database again on each keystroke.
		/// </summary>
		private void txtNorthArrowBlockFilter_TextChanged(object sender, EventArgs e) {
			try {
				List<string> blocks = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.Direct).Select(b => b.DisplayName).Where(bn => string.IsNullOrWhiteSpace(txtNorthArrowBlockFilter.Text) || bn.ToLower().Contains(txtNorthArrowBlockFilter.Text.ToLower())).ToList();
				ControlsHelpers.SetListBoxItems(lstNorthArrowBlock, blocks, false);
			} catch {
			}
		}

		private void btnPickPlanPrintAreaBlock_Click(object sender, EventArgs e) {
			try {
				ControlsHelpers.SelectBlock(this, cmbPlanPrintAreaBlock, true);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "selecting a block", this);
			}
		}

		private void btnPickProfilePrintAreaBlock_Click(object sender, EventArgs e) {
			try {
				ControlsHelpers.SelectBlock(this, cmbProfilePrintAreaBlock, true);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "selecting a block", this);
			}
		}

		private void btnPickPlanViewshapeLayer_Click(object sender, EventArgs e) {
			try {
				ControlsHelpers.SelectLayer(this, cmbPlanViewshapeLayer, true);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "selecting a layer", this);
			}
		}

		private void btnPickProfileViewshapeLayer_Click(object sender, EventArgs e) {
			try {
				ControlsHelpers.SelectLayer(this, cmbProfileViewshapeLayer, true);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "selecting a layer", this);
			}
		}

		/// <summary>
		/// Shared by the plan and profile pick buttons, which are hidden in the designer and told
		/// apart by sender. A plan pick with Same as Plan checked copies the result into the
		/// profile fields straight away.
		/// </summary>
		private void btnPickPrintBlockAndViewshape_Click(object sender, EventArgs e) {
			try {
                if (sender == btnPickPlanPrintBlockAndViewshape) {
                    ControlsHelpers.SelectBlockAndViewshapeLayer(this, cmbPlanPrintAreaBlock, cmbPlanViewshapeLayer, true);

                    if (chkProfileSameAsPlan.Checked) {
                        cmbProfilePrintAreaBlock.Text = cmbPlanPrintAreaBlock.Text;
                        cmbProfileViewshapeLayer.Text = cmbPlanViewshapeLayer.Text;
                    }
                } else {
                    ControlsHelpers.SelectBlockAndViewshapeLayer(this, cmbProfilePrintAreaBlock, cmbProfileViewshapeLayer, true);
                }
			} catch (System.Exception ex) {
				Common.ShowException(ex, "selecting a print block and viewshape layer", this);
			}
		}

		/// <summary>
		/// Does nothing until an alignment has been chosen, because the station is read along that
		/// alignment.
		/// </summary>
		private void btnPickStart_Click(object sender, EventArgs e) {
			try {
				if (!string.IsNullOrWhiteSpace(cmbAlignment.Text)) {
                    ControlsHelpers.GetSelectedAlignmentStation(this, cmbAlignment, cmbStart, true);
				}
			} catch (System.Exception ex) {
				Common.ShowException(ex, "picking a station", this);
			}
		}

		private void btnPickEnd_Click(object sender, EventArgs e) {
			try {
				if (!string.IsNullOrWhiteSpace(cmbAlignment.Text)) {
					ControlsHelpers.GetSelectedAlignmentStation(this, cmbAlignment, cmbEnd, true);
				}
			} catch (System.Exception ex) {
				Common.ShowException(ex, "picking a station", this);
			}
		}

		/// <summary>
		/// Blocks and layers come from every host, filtered by whether their source database
		/// matches the chosen source name; plan and profile get identical lists.
		/// </summary>
		private void cmbViewshapeAndPrintBlockSource_SelectedIndexChanged(object sender, EventArgs e) {
			try {
				string sourceName = cmbViewshapeAndPrintBlockSource.Text;

                List<string> blocks = SheetGenerator.GetBlockDefinitions(Document.Database, ObjectHostStatus.All).Where(b => b.DatabaseInfo.SourceNameIncludesThisDatabase(sourceName)).Select(b => b.DisplayName).ToList();
                ControlsHelpers.SetComboboxItems(cmbPlanPrintAreaBlock, blocks, false);
                ControlsHelpers.SetComboboxItems(cmbProfilePrintAreaBlock, blocks, false);

                List<string> layers = SheetGenerator.GetLayers(Document.Database, ObjectHostStatus.All).Where(l => l.DatabaseInfo.SourceNameIncludesThisDatabase(sourceName)).Select(l => l.DisplayName).ToList();
                ControlsHelpers.SetComboboxItems(cmbPlanViewshapeLayer, layers, false);
                ControlsHelpers.SetComboboxItems(cmbProfileViewshapeLayer, layers, false);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "listing blocks and layers", this);
			}
		}

        /// <summary>
        /// Rows are rebuilt from scratch: one row per layout, starting with the layout chosen in
        /// cmbLayout and continuing in _Layouts order. For example, with layouts A, B, C, D and B
        /// chosen, rows are made for B, C and D. Only viewshapes lying wholly between the chosen
        /// start and end stations are offered as ranges.
        /// </summary>
        private void btnRefreshTable_Click(object sender, EventArgs e) {
			try {
				dgvRangesAndLayouts.Rows.Clear();
				dgvcStationRange.Items.Clear();
				dgvcSecondStationRange.Items.Clear();
				dgvcLayoutName.Items.Clear();

				bool canUse = false;
				foreach (AutoCADLayout layout in _Layouts) {
					// canUse latches to true at the first name match and stays true for every
					// later layout.
					canUse = canUse || string.Equals(cmbLayout.Text, layout.Name);
					if (canUse) {
						dgvcLayoutName.Items.Add(layout.Name);
						dgvRangesAndLayouts.Rows.Add();
					}
				}

                UpdateLayoutsSettings settings;
                GeneralSettings generalSettings;
                settings = GetUpdateLayoutsSettings(out generalSettings);
                List<SheetGeneratorPolyline> viewshapes = new List<SheetGeneratorPolyline>();
				foreach (SheetGeneratorPolyline viewshape in SheetGenerator.GetLayoutCreateableViewshapePolylines(Document.Database, generalSettings, settings)) {
					// The start and end selections are cast to AlignmentStation; an empty
					// selection ends in the catch below.
					if (viewshape.StartStation.Station >= ((AlignmentStation)cmbStart.SelectedItem).Station && viewshape.EndStation.Station <= ((AlignmentStation)cmbEnd.SelectedItem).Station) {
						viewshapes.Add(viewshape);
						dgvcStationRange.Items.Add(viewshape.RangeDisplayString);
						dgvcSecondStationRange.Items.Add(viewshape.RangeDisplayString);
					}
				}

				int i = 0;
				foreach (DataGridViewRow row in dgvRangesAndLayouts.Rows) {
					// Names were added to the column items in step with the rows, so index i
					// always points at this row's layout.
					row.Cells[dgvcLayoutName.Name].Value = dgvcLayoutName.Items[i];
					// i is used as the index before it is incremented, so the row numbers shown
					// start at 1.
					row.Cells[dgvcNumber.Name].Value = ++i;

					string layoutName = row.Cells[dgvcLayoutName.Name].Value.ToString();
					AutoCADLayout layout = _Layouts.FirstOrDefault(l => string.Equals(l.Name, layoutName));
					if (layout != null) {
                        SheetGeneratorPolyline sugestion;
						// A range is suggested only when the layout already has a primary range.
						// Its distance range is matched against the filtered viewshapes using
						// RangeMatching.FoundCenterInTargetRange.
						if (!string.IsNullOrWhiteSpace(layout.PrimaryStationRangeDisplay) && SheetGenerator.GetCorrespondingViewshapeAlignmentRange(layout.DistanceRange, viewshapes, RangeMatching.FoundCenterInTargetRange, out sugestion).IsValid) {
							row.Cells[dgvcStationRange.Name].Value = sugestion.RangeDisplayString;
						}
                        SheetGeneratorPolyline suggestion;
						// A secondary suggestion is filled only while the secondary column is
						// visible, meaning a two-range configuration.
						if (!string.IsNullOrWhiteSpace(layout.SecondStationRangeDisplay) && dgvcSecondStationRange.Visible && SheetGenerator.GetCorrespondingViewshapeAlignmentRange(layout.SecondDistanceRange, viewshapes, RangeMatching.FoundCenterInTargetRange, out suggestion).IsValid) {
                            row.Cells[dgvcSecondStationRange.Name].Value = suggestion.RangeDisplayString;
                        }

						// The last row's secondary cell becomes read-only when _Layouts has an odd
						// count, not the row count. For example, 5 layouts make it read-only,
						// while 4 leave it editable.
						if (row.Index == dgvRangesAndLayouts.Rows.Count - 1) {
							row.Cells[dgvcSecondStationRange.Name].ReadOnly = _Layouts.Count % 2 == 1;
						}
					}
				}

				foreach (DataGridViewRow row in dgvRangesAndLayouts.Rows) {
					// Every row is checked once with true after a rebuild; later cell edits check
					// a single row with false.
					CheckRowValidity(row.Index, true);
				}
			} catch (System.Exception ex) {
				Common.ShowException(ex, "listing layouts and viewshapes", this);
			}
		}

		/// <summary>
		/// Only the layout and range columns trigger a recheck; toggling Update does not.
		/// </summary>
		private void dgvRangesAndLayouts_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			try {
				if (e.ColumnIndex == dgvcLayoutName.Index || e.ColumnIndex == dgvcStationRange.Index || e.ColumnIndex == dgvcSecondStationRange.Index) {
					CheckRowValidity(e.RowIndex, false);
				}
			} catch {
			}
		}

		/// <summary>
		/// Shared by both buttons, and the sender decides between checking and clearing. With more
		/// than one row selected, only those rows change; otherwise every row does. A read-only
		/// Update cell is always set to false, even by Check All.
		/// </summary>
		private void btnCheckUncheckAll_Click(object sender, EventArgs e) {
            try {
                bool nowChecked = sender == btnCheckAll;

                if (dgvRangesAndLayouts.SelectedRows.Count > 1) {
                    foreach (DataGridViewRow row in dgvRangesAndLayouts.SelectedRows) {
                        row.Cells[dgvcUpdate.Name].Value = !row.Cells[dgvcUpdate.Name].ReadOnly & nowChecked;
                    }
                } else {
                    foreach (DataGridViewRow row in dgvRangesAndLayouts.Rows) {
                        row.Cells[dgvcUpdate.Name].Value = !row.Cells[dgvcUpdate.Name].ReadOnly & nowChecked;
                    }
                }
            } catch {
			}
		}

		private void btnPickMatchlineBlock_Click(object sender, EventArgs e) {
			try {
				ControlsHelpers.SelectBlock(this, cmbMatchlineBlock, true);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "selecting a block", this);
			}
		}

		/// <summary>
		/// Changing the matchline block reloads the lists of its attribute prompts. The flip-state
		/// list instead comes from the block's dynamic bi-state attributes.
		/// </summary>
		private void cmbMatchlineBlock_SelectedIndexChanged(object sender, EventArgs e) {
			try {
                AutoCADBlockDefinition blockDefinition = SheetGenerator.GetBlockDefinition(Document.Database, cmbMatchlineBlock.Text);
                List <string> attributePrompts = SheetGenerator.GetAttributePrompts(Document, blockDefinition.Id);
                ControlsHelpers.SetComboboxItems(cmbStationAttributeName, attributePrompts, true);
                ControlsHelpers.SetComboboxItems(cmbAdjacentSheetNameAttributeName, attributePrompts, true);
                ControlsHelpers.SetComboboxItems(cmbAdjacentSheetNumberAttributeName, attributePrompts, true);
                ControlsHelpers.SetComboboxItems(cmbFlipStateAttributeName, SheetGenerator.GetDynamicBiStateAttributes(Document, blockDefinition.Id, null), true);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "updating list of block attributes", this);
			}
		}

		private void btnEditLayoutNameTemplate_Click(object sender, EventArgs e) {
			try {
				// The edited template is copied back only when the dialog returns OK.
				TemplateEditorForm form = new TemplateEditorForm(false) { NameTemplate = txtLayoutNameTemplate.Text, StartPosition = FormStartPosition.CenterParent };
				if (form.ShowDialog(this) == DialogResult.OK) {
					txtLayoutNameTemplate.Text = form.NameTemplate;
				}
			} catch (System.Exception ex) {
				Common.ShowException(ex, "editing the template", this);
			}
		}

		private void btnBrowseSheetSetFile_Click(object sender, EventArgs e) {
			try {
                OpenFileDialog fileDialog = new OpenFileDialog() { Filter = "Sheet Set Files (*.dst)|*.dst" };
                
                if (fileDialog.ShowDialog() == DialogResult.OK) {
                    // Assigned through the property, so a missing file is ignored and the storage
                    // folder check runs.
                    SheetSetFile = fileDialog.FileName;
                }
			} catch (System.Exception ex) {
				Common.ShowException(ex, "selecting sheet set file", this);
			}
		}

		/// <summary>
		/// This and the next handler check or clear every profile, with the index running from 0 to
		/// Count - 1.
		/// </summary>
		private void btnCheckAllProfiles_Click(object sender, EventArgs e) {
			try {
				for (int i = 0; i < clbMatchlineTextProfiles.Items.Count; i++) {
					clbMatchlineTextProfiles.SetItemChecked(i, true);
				}
			} catch {
			}
		}

		private void btnCheckNoneProfiles_Click(object sender, EventArgs e) {
			try {
				for (int i = 0; i < clbMatchlineTextProfiles.Items.Count; i++) {
					clbMatchlineTextProfiles.SetItemChecked(i, false);
				}
			} catch {
			}
		}

		/// <summary>
		/// Same loop as the profile handlers, applied to the pipe network list.
		/// </summary>
		private void btnCheckAllNetworks_Click(object sender, EventArgs e) {
			try {
				for (int i = 0; i < clbMatchlineTextPipeNetworks.Items.Count; i++) {
					clbMatchlineTextPipeNetworks.SetItemChecked(i, true);
				}
			} catch {
			}
		}

		private void btnCheckNoneNetworks_Click(object sender, EventArgs e) {
			try {
				for (int i = 0; i < clbMatchlineTextPipeNetworks.Items.Count; i++) {
					clbMatchlineTextPipeNetworks.SetItemChecked(i, false);
				}
			} catch {
			}
		}

		private void btnPickMatchlineBlockLayer_Click(object sender, EventArgs e) {
			try {
				ControlsHelpers.SelectLayer(this, cmbMatchlineBlockLayer, false);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "selecting matchline block layer", this);
			}
		}

		private void btnCreateLayerForMatchlineBlock_Click(object sender, EventArgs e) {
			try {
                // A single new layer request updates the matchline layer combo together with both
                // viewshape layer combos.
                ControlsHelpers.SelectNewLayer(this, new List<ComboBox> { cmbMatchlineBlockLayer, cmbPlanViewshapeLayer, cmbProfileViewshapeLayer }, false);
			} catch (System.Exception ex) {
				Common.ShowException(ex, "creating a layer for print area blocks", this);
			}
		}
    }
}
