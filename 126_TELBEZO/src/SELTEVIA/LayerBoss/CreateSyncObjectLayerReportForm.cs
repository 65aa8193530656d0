/*
 * Shows a layer table in a grid and checks each row against a master table found by display name.
 * Cells are coloured to mark what differs, so the user can decide whether to push the grid back to
 * the master. The constructor stores the output and drawing paths, checks the licence and starts
 * tracking. The caller then passes the table and the master to binddata, which runs
 * Show_Differences and enables Update Master only when that returns true. Show_Differences runs
 * again, against Commands.GetObjectLayers for the drawing, each time the grid finishes binding.
 * Create Report and Update Master hand the stored paths to Commands, and closing the form stops
 * tracking and disposes the license manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.LayerBoss
{
   internal class CreateSyncObjectLayerReportForm : Form
   {
      #region private variable
      /// <summary>
      /// Read only by Btn_CreateReport, which passes it to Commands.SetObjectLayers.
      /// </summary>
      internal string outputpath;
      /// <summary>
      /// Drawing file used for the layer-name list in Show_Differences, for the master lookup on
      /// rebinding, and by both Commands calls.
      /// </summary>
      internal string drawingpath;
      /// <summary>
      /// Flag passed through unchanged to Commands.SetObjectLayers and Commands.UpdateObjectLayers.
      /// </summary>
      internal bool isexcelopen;
      #endregion

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="dt"></param>
      /// <param name="outputpath"></param>
      /// <param name="drawingpath"></param>
      /// <param name="isexcelopen"></param>
      internal CreateSyncObjectLayerReportForm(DataTable dt, string outputpath, string drawingpath, bool isexcelopen)
      {
         // Must run first, because the licensing menu item set just below does not exist until the
         // designer code creates it.
         InitializeComponent();
         this.outputpath = outputpath;
         this.drawingpath = drawingpath;
         this.isexcelopen = isexcelopen;
         if (Common.IsLicensingMenuHidden())
         {
            changeLicensingToolStripMenuItem.Visible = false;
         }
         else
         {
            changeLicensingToolStripMenuItem.Visible = true;
         }
         bool flag = false;
         // Both arguments are passed by ref: the call fills licenseManager and sets flag to report
         // whether the licence check passed.
         Common.CheckLicense(ref licenseManager, ref flag);
         if (!flag)
         {
            // A failed check throws out of the constructor, so the caller never gets a form and
            // tracking is never started.
            throw new Exception("");
         }
         // Paired with Common.StopTracking in ImportLayers_FormClosed.
         Common.StartTracking();
      }

      /// <summary>
      /// Set DataSource to datagridview.
      /// </summary>
      /// <param name="dt"></param>
      /// <param name="lesters"></param>
      internal void binddata(DataTable dt, DataTable lesters)
      {
         // Setting DataSource also makes the grid raise DataBindingComplete, whose handler colours
         // the cells as well.
         dataGridView1.DataSource = dt;
         dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
         dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
         // The bound table needs at least five columns, because indexing Columns[4] throws
         // otherwise.
         dataGridView1.Columns[0].HeaderText = "Display Name";
         dataGridView1.Columns[1].HeaderText = "Layer Description";
         dataGridView1.Columns[2].HeaderText = "Color";
         dataGridView1.Columns[3].HeaderText = "Line Type";
         dataGridView1.Columns[4].HeaderText = "Line Weight";
         // Update Master is enabled only if no row was flagged red; blue or green cells alone
         // still leave it enabled.
         if (!Show_Differences(dataGridView1, lesters))
         {
            btn_UpdateMaster.Enabled = false;
            SLStatus.Text = "Differences found, verify all differences are acceptable before updating Master.";
            SLStatus.ForeColor = System.Drawing.Color.Red;
         }
         else
         {
            btn_UpdateMaster.Enabled = true;
            SLStatus.Text = "Process Completed Successfully";
            SLStatus.ForeColor = System.Drawing.Color.Black;
         }
      }

      /// <summary>
      /// Check differences between dxf and drawing file.
      /// </summary>
      /// <param name="dataGridView"></param>
      /// <param name="lesters"></param>
      /// <returns></returns>
      private bool Show_Differences(DataGridView dataGridView, DataTable lesters)
      {
         // Starts true and is only ever set to false, so one flagged row is enough to make the
         // whole result false.
         bool res = true;
         int i = 0;
         // Colour values in column 1 that differ from the master are accepted (green) when they
         // appear in this list, compared case-insensitively under the current culture.
         List<string> colors = DrawingDetails.GetAllLayerNames(drawingpath);
         string[] lintypes = new List<string>()
         {
            "None",
            "SELTEVIA Office Color v3.ctb",
            "SELTEVIA PlotLib v3.ctb"
         }.ToArray();
         string[] lineweights = new List<string>
         {
            "HAICThemeColorTable.ctb",
            "HAICThemeColorTable_bw.ctb"
         }.ToArray();
         // Trims the grid to its first five columns (indexes 0 to 4), removing from the last one
         // backwards so that the indexes still to be removed stay valid.
         if (dataGridView1.Columns.Count > 5)
         {
            // Remove extra Columns in the view
            for (i = dataGridView1.Columns.Count - 1; i >= 5; i--)
            {
               dataGridView1.Columns.RemoveAt(i);
            }
         }

         // Each row is handled on its own; an exception inside the try skips the rest of that row
         // and leaves res as it was.
         foreach (DataGridViewRow row in dataGridView.Rows)
         {
            try
            {
               // A null cell value throws here, and the catch below skips that row without
               // flagging it.
               if (!string.IsNullOrEmpty(row.Cells[0].Value.ToString()))
               {
                  // Takes the first master row whose "Object Type" equals the column 0 text under
                  // an exact, case-sensitive match, so later duplicates in the master are ignored.
                  // The master is then read by position: dr[1], dr[2], dr[3] and dr[4] pair with
                  // grid columns 1 to 4.
                  DataRow dr = lesters.AsEnumerable().FirstOrDefault((DataRow r) => r.Field<string>("Object Type").Equals(row.Cells[0].Value.ToString()));
                  if (dr != null)
                  {
                     string dxfcolor = row.Cells[1].Value.ToString();
                     string dxflinetype;
                     // An empty grid cell is not flagged; the else branch copies the master value
                     // into it instead.
                     if (!string.IsNullOrEmpty(dxfcolor))
                     {
                        // A value equal to the master keeps its default colour. Example: grid
                        // "Red" against master "Blue" is green when the layer-name list holds
                        // "red", and blue otherwise.
                        if (!dr[1].ToString().Equals(dxfcolor))
                        {
                           if (!colors.Contains<string>(dxfcolor, StringComparer.CurrentCultureIgnoreCase))
                           {
                              row.Cells[1].Style.ForeColor = System.Drawing.Color.Blue;
                              // The whole word is tested, not its single letters. A colour
                              // containing it turns red and sets res to false. Any other value
                              // stays blue.
                              string[] illeagalchars = { "NonSpecifiedColor" };
                              foreach (string cr in illeagalchars)
                              {
                                 if (!dxfcolor.Contains(cr))
                                 {
                                    continue;
                                 }
                                 row.Cells[1].Style.ForeColor = System.Drawing.Color.Red;
                                 res = false;
                                 break;
                              }
                           }
                           else
                           {
                              row.Cells[1].Style.ForeColor = System.Drawing.Color.Green;
                           }
                        }
                     }
                     else
                     {
                        row.Cells[1].Value = dr[1].ToString();
                     }

                     // Same pattern for column 2, checked against lintypes. A value that differs
                     // from the master and is not in that list turns red and fails the check.
                     dxflinetype = row.Cells[2].Value.ToString();
                     if (!string.IsNullOrEmpty(dxflinetype))
                     {
                        if (!dr[2].ToString().Equals(dxflinetype))
                        {
                           // Example: "seltevia plotlib v3.ctb" against a different master value
                           // passes as green, since the comparison ignores case.
                           if (!lintypes.Contains<string>(dxflinetype, StringComparer.CurrentCultureIgnoreCase))
                           {
                              row.Cells[2].Style.ForeColor = System.Drawing.Color.Red;
                              res = false;
                           }
                           else
                           {
                              row.Cells[2].Style.ForeColor = System.Drawing.Color.Green;
                           }
                        }
                     }
                     else
                     {
                        row.Cells[2].Value = dr[2].ToString();
                     }

                     // Column 4 follows the same rule against the lineweights list.
                     string dxflw = row.Cells[4].Value.ToString();
                     if (!string.IsNullOrEmpty(dxflw))
                     {
                        if (!dr[4].ToString().Equals(dxflw))
                        {
                           if (!lineweights.Contains<string>(dxflw, StringComparer.CurrentCultureIgnoreCase))
                           {
                              row.Cells[4].Style.ForeColor = System.Drawing.Color.Red;
                              res = false;
                           }
                           else
                           {
                              row.Cells[4].Style.ForeColor = System.Drawing.Color.Green;
                           }
                        }
                     }
                     else
                     {
                        row.Cells[4].Value = dr[4].ToString();
                     }
                     // Column 3 is never flagged red and never changes res.
                     string dxfplotstl = row.Cells[3].Value.ToString();
                     // Green only when the grid cell is empty and the master value is not; an
                     // empty cell here is not filled from the master.
                     if (string.IsNullOrEmpty(dxfplotstl) && !dr[3].ToString().Equals(dxfplotstl))
                     {
                        row.Cells[3].Style.ForeColor = System.Drawing.Color.Green;
                     }
                  }
                  else
                  {
                     // display name not found in master.
                     row.Cells[0].Style.ForeColor = System.Drawing.Color.Red;
                     res = false;
                  }
               }
               else
               {
                  // display name empty in dxf.
                  row.Cells[0].Style.ForeColor = System.Drawing.Color.Red;
                  res = false;
               }
            }
            catch
            {
               // nothing
            }
         }

         // True only if no cell or row was turned red during the loop.
         return res;
      }

      /// <summary>
      /// Enable or disable all controls in form and set cursor accordingly.
      /// </summary>
      /// <param name="enable"></param>
      internal void EnableAllControls(bool enable)
      {
         try
         {
            // Set the cursor.
            if (!enable)
            {
               // WaitCursor while the form is disabled, Default when it is enabled again.
               Cursor.Current = Cursors.WaitCursor;
            }
            else
            {
               Cursor.Current = Cursors.Default;
            }
            Cursor.Show();
         }
         catch { }

         // Only the form's direct children are set; in WinForms, disabling a container also
         // disables the controls inside it.
         foreach (Control control in Controls)
         {
            try
            {
               // enable or disable the control.
               control.Enabled = enable;
            }
            catch
            {
               // nothing
            }
         }
      }

      /// <summary>
      /// Display the status message in the status bar.
      /// </summary>
      /// <param name="text"></param>
      /// <param name="color"></param>
      private void SetStatus(string text, System.Drawing.Color color)
      {
         // Same label and colour pair that binddata sets directly.
         SLStatus.Text = text;
         SLStatus.ForeColor = color;
      }

      /// <summary>
      /// Display the user guide.
      /// </summary>
      private void ShowUserGuide()
      {
         // Opens the guide named by Common.GetUserGuideName, owned by this form.
         UserGuideFunctions.ShowUserGuide(Common.GetUserGuideName(), this);
      }

      /// <summary>
      /// Displays the about form.
      /// </summary>
      private void ShowAboutForm()
      {
         string purchaseURL = string.Empty;
         // Both links come from the licensing information and are handed to the About form along
         // with the product details.
         string buyNowURL = Common.GetLicensingInfo().GetBuyNowUrl();
         purchaseURL = Common.GetLicensingInfo().GetLatestInstallerDownloadUrl();
         AboutForm aboutForm = new AboutForm(new AboutFormData(Common.GetProductName(), Common.GetProductTitle(), Common.GetProductVersion(), Common.GetCopyright(), Common.GetProductDescription(), Common.GetUserGuideName(), Assembly.GetExecutingAssembly(), purchaseURL, buyNowURL, "4586", "4666")
         {
            ProductFamily = ProductFamily.CADPipeAndPlantFamily
         });
         // Modal, owned by this form.
         aboutForm.ShowDialog(this);
      }

      /// <summary>
      /// Open the options form.
      /// </summary>
      private void ShowOptionsForm()
      {
         try
         {
            // Opens the shared options dialog with isLayerBoss set, modally over this form.
            OptionsForm optionsForm = new OptionsForm(isLayerBoss: true);
            optionsForm.ShowDialog(this);
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "767A78AB0DC5707F0", this);
         }
      }

      /// <summary>
      /// Request a new feature.
      /// </summary>
      private void RequestNewFeature()
      {
         // Passes the same product identifier string that the About form receives as its first
         // code.
         System.Diagnostics.Process.Start(AboutForm.UpdateRequestFeatureURL("4586", Common.GetProductName(), Assembly.GetExecutingAssembly()));
      }

      /// <summary>
      /// Report a bug.
      /// </summary>
      private void ReportABug()
      {
         // Passes the same code string that the About form receives second, plus the product
         // version.
         System.Diagnostics.Process.Start(AboutForm.UpdateReportBugURL("4666", Common.GetProductName(), Common.GetProductVersion(), Assembly.GetExecutingAssembly()));
      }

      /// <summary>
      /// Opens the page with videos.
      /// </summary>
      private void ViewVideos()
      {
         System.Diagnostics.Process.Start(AboutForm.GetVideosURL(Common.GetProductName()));
      }

      /// <summary>
      /// Event handler for Shown event.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void ImportLayers_Shown(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// Event handler for FormClosing event.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void ImportLayers_FormClosing(object sender, FormClosingEventArgs e)
      {
      }

      /// <summary>
      /// Event handler for FormClosed event.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void ImportLayers_FormClosed(object sender, FormClosedEventArgs e)
      {
         // Ends the tracking started in the constructor. The license manager is then disposed once
         // and set to null, so a second pass skips disposal.
         Common.StopTracking();
         if (licenseManager != null)
         {
            licenseManager.Dispose();
            licenseManager = null;
         }
      }

      /// <summary>
      /// The toolbar buttons and menu items below share helpers; each call is wrapped so that an
      /// exception goes to Common.HandleException with a context string, instead of escaping the
      /// click.
      /// </summary>
      private void aboutToolStripButton_Click(object sender, EventArgs e)
      {
         try
         {
            ShowAboutForm();
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "aboutToolStripButton_Click", this);
         }
      }

      private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            ShowAboutForm();
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "aboutToolStripButton_Click", this);
         }
      }

      private void helpToolStripButton_Click(object sender, EventArgs e)
      {
         try
         {
            ShowUserGuide();
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "E7BE5F08A1E15C19", this);
         }
      }

      private void helpToolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            ShowUserGuide();
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "E7BE5F08A1E15C19", this);
         }
      }

      private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            ShowOptionsForm();
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "65EBD68423E2B034", this);
         }
      }

      private void optionsToolStripButton_Click(object sender, EventArgs e)
      {
         try
         {
            ShowOptionsForm();
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "65EBD68423E2B034", this);
         }
      }

      private void changeLicensingToolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            // Uses the license manager from the constructor, which is still set while the form is
            // open.
            licenseManager.ChangeLicensing();
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "76EEB405A2D35E3D0", this);
         }
      }

      private void gettingStartedToolStripMenuItem_Click(object sender, EventArgs e)
      {
         // Unlike the other handlers, this call has no try block, so an exception here leaves the
         // click handler.
         Common.ShowGettingStarted(this.licenseManager);
      }

      private void requestNewFeatureToolStripMenuItem_Click(object sender, EventArgs e)
      {
         // Open the request new feature - popup
         try
         {
            RequestNewFeature();
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "8F8B77B60F159763", this);
         }
      }

      private void reportABugToolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            ReportABug();
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "reportABugToolStripMenuItem_Click", this);
         }
      }

      private void viewVideosToolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            ViewVideos();
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "FA8C2DE24BAEEBF60", this);
         }
      }

      /// <summary>
      /// Close the form.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void exitFormtoolStripMenuItem_Click(object sender, EventArgs e)
      {
         try
         {
            Close();
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "P622575781273101387@cimphaidns=960C96622575781273101387", this);
         }
      }

      /// <summary>
      /// Close the form.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void btnCancel_Click(object sender, EventArgs e)
      {
         try
         {
            Close();
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "btnCancel_Click", this);
         }
      }

      private void Btn_CreateReport_Click(object sender, EventArgs e)
      {
         try
         {
            // Passes the form itself along with the stored paths, so the command can act on this
            // window.
            Commands.SetObjectLayers(outputpath, drawingpath, isexcelopen, this);
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "0598553D0817E20A2", this);
         }
      }

      private void btn_UpdateMaster_Click(object sender, EventArgs e)
      {
         try
         {
            // The form is closed first, and then the grid's bound table is sent with the drawing
            // path and Excel flag to Commands.UpdateObjectLayers.
            Close();
            Commands.UpdateObjectLayers(dataGridView1.DataSource as DataTable, drawingpath, isexcelopen);
         }
         catch (Exception ex)
         {
            Common.HandleException(ex, "25545E8218D7D55A6", this);
         }
      }

      private void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
      {
         // Re-runs the colouring against a fresh master read from the drawing each time binding
         // completes. The result is ignored here, so the button state and status text are left to
         // binddata.
         Show_Differences(dataGridView1, Commands.GetObjectLayers(drawingpath));
      }

      /// <summary>
      /// Cleanup all resources used in this form.
      /// </summary>
      /// <param name="disposing"></param>
      protected override void Dispose(bool disposing)
      {
         // Only the designer container is released here; the license manager is disposed in
         // ImportLayers_FormClosed.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(CreateSyncObjectLayerReportForm));
         toolStrip1 = new System.Windows.Forms.ToolStrip();
         toolStripHelpButton = new System.Windows.Forms.ToolStripDropDownButton();
         toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
         toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
         optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
         userGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         viewVideosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         requestNewFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         reportABugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         changeLicensingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
         exitFormtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
         helpToolStripButton = new System.Windows.Forms.ToolStripButton();
         videosToolStripButton = new System.Windows.Forms.ToolStripButton();
         aboutToolStripButton = new System.Windows.Forms.ToolStripButton();
         statusStrip1 = new System.Windows.Forms.StatusStrip();
         SLStatus = new System.Windows.Forms.ToolStripStatusLabel();
         dataGridView1 = new System.Windows.Forms.DataGridView();
         panel1 = new System.Windows.Forms.Panel();
         panel2 = new System.Windows.Forms.Panel();
         label2 = new System.Windows.Forms.Label();
         label3 = new System.Windows.Forms.Label();
         label1 = new System.Windows.Forms.Label();
         pic_Graph1 = new System.Windows.Forms.Button();
         pic_Graph2 = new System.Windows.Forms.Button();
         pic_Graph3 = new System.Windows.Forms.Button();
         btn_CreateReport = new System.Windows.Forms.Button();
         btn_UpdateMaster = new System.Windows.Forms.Button();
         btnCancel = new System.Windows.Forms.Button();
         panel4 = new System.Windows.Forms.Panel();
         toolStrip1.SuspendLayout();
         statusStrip1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(dataGridView1)).BeginInit();
         panel1.SuspendLayout();
         panel2.SuspendLayout();
         panel4.SuspendLayout();
         SuspendLayout();
         // 
         // toolStrip1
         // 
         toolStrip1.BackColor = System.Drawing.Color.White;
         toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
         toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripHelpButton, toolStripSeparator6, helpToolStripButton, videosToolStripButton, aboutToolStripButton });
         toolStrip1.Location = new System.Drawing.Point(0, 0);
         toolStrip1.Name = "toolStrip1";
         toolStrip1.Padding = new System.Windows.Forms.Padding(0);
         toolStrip1.Size = new System.Drawing.Size(810, 43);
         toolStrip1.TabIndex = 11;
         toolStrip1.Text = "toolStrip1";
         // 
         // toolStripHelpButton
         // 
         toolStripHelpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         toolStripHelpButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripSeparator1, toolStripSeparator2, optionsToolStripMenuItem, toolStripSeparator3, userGuideToolStripMenuItem, viewVideosToolStripMenuItem, aboutToolStripMenuItem, requestNewFeatureToolStripMenuItem, reportABugToolStripMenuItem, changeLicensingToolStripMenuItem, toolStripSeparator5, exitFormtoolStripMenuItem });
         toolStripHelpButton.Image = (System.Drawing.Image)resources.GetObject("toolStripHelpButton.Image");
         toolStripHelpButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         toolStripHelpButton.ImageTransparentColor = System.Drawing.Color.Transparent;
         toolStripHelpButton.Name = "toolStripHelpButton";
         toolStripHelpButton.Padding = new System.Windows.Forms.Padding(2);
         toolStripHelpButton.Size = new System.Drawing.Size(49, 40);
         // 
         // toolStripSeparator1
         // 
         toolStripSeparator1.Name = "toolStripSeparator1";
         toolStripSeparator1.Size = new System.Drawing.Size(155, 6);
         // 
         // toolStripSeparator2
         // 
         toolStripSeparator2.Name = "toolStripSeparator2";
         toolStripSeparator2.Size = new System.Drawing.Size(155, 6);
         // 
         // optionsToolStripMenuItem
         // 
         optionsToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("optionsToolStripMenuItem.Image");
         optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
         optionsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         optionsToolStripMenuItem.Text = "&Options...";
         optionsToolStripMenuItem.ToolTipText = "Preferences";
         optionsToolStripMenuItem.Click += new System.EventHandler(optionsToolStripMenuItem_Click);
         // 
         // toolStripSeparator3
         // 
         toolStripSeparator3.Name = "toolStripSeparator3";
         toolStripSeparator3.Size = new System.Drawing.Size(155, 6);
         // 
         // userGuideToolStripMenuItem
         // 
         userGuideToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("userGuideToolStripMenuItem.Image");
         userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
         userGuideToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         userGuideToolStripMenuItem.Text = "Help";
         userGuideToolStripMenuItem.ToolTipText = "Help Documents";
         userGuideToolStripMenuItem.Click += new System.EventHandler(helpToolStripMenuItem_Click);
         // 
         // viewVideosToolStripMenuItem
         // 
         viewVideosToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("viewVideosToolStripMenuItem.Image");
         viewVideosToolStripMenuItem.Name = "viewVideosToolStripMenuItem";
         viewVideosToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         viewVideosToolStripMenuItem.Text = "Video Tutorials";
         viewVideosToolStripMenuItem.Click += new System.EventHandler(viewVideosToolStripMenuItem_Click);
         // 
         // aboutToolStripMenuItem
         // 
         aboutToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("aboutToolStripMenuItem.Image");
         aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
         aboutToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         aboutToolStripMenuItem.Text = "A&bout LayerBoss18...";
         aboutToolStripMenuItem.ToolTipText = "Access About Box";
         aboutToolStripMenuItem.Click += new System.EventHandler(aboutToolStripMenuItem_Click);
         // 
         // requestNewFeatureToolStripMenuItem
         // 
         requestNewFeatureToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("requestNewFeatureToolStripMenuItem.Image");
         requestNewFeatureToolStripMenuItem.Name = "requestNewFeatureToolStripMenuItem";
         requestNewFeatureToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         requestNewFeatureToolStripMenuItem.Text = "Request New Feature";
         requestNewFeatureToolStripMenuItem.Click += new System.EventHandler(requestNewFeatureToolStripMenuItem_Click);
         // 
         // reportABugToolStripMenuItem
         // 
         reportABugToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("reportABugToolStripMenuItem.Image");
         reportABugToolStripMenuItem.Name = "reportABugToolStripMenuItem";
         reportABugToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         reportABugToolStripMenuItem.Text = "Report a Bug";
         reportABugToolStripMenuItem.Click += new System.EventHandler(reportABugToolStripMenuItem_Click);
         // 
         // changeLicensingToolStripMenuItem
         // 
         changeLicensingToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("changeLicensingToolStripMenuItem.Image");
         changeLicensingToolStripMenuItem.Name = "changeLicensingToolStripMenuItem";
         changeLicensingToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         changeLicensingToolStripMenuItem.Text = "Change Licensing...";
         changeLicensingToolStripMenuItem.ToolTipText = "Change Licensing";
         changeLicensingToolStripMenuItem.Click += new System.EventHandler(changeLicensingToolStripMenuItem_Click);
         // 
         // toolStripSeparator5
         // 
         toolStripSeparator5.Name = "toolStripSeparator5";
         toolStripSeparator5.Size = new System.Drawing.Size(155, 6);
         // 
         // exitFormtoolStripMenuItem
         // 
         exitFormtoolStripMenuItem.Name = "exitFormtoolStripMenuItem";
         exitFormtoolStripMenuItem.Size = new System.Drawing.Size(158, 22);
         exitFormtoolStripMenuItem.Text = "E&xit";
         exitFormtoolStripMenuItem.ToolTipText = "Access Product Information, Release Notes & Videos";
         exitFormtoolStripMenuItem.Click += new System.EventHandler(exitFormtoolStripMenuItem_Click);
         // 
         // toolStripSeparator6
         // 
         toolStripSeparator6.Name = "toolStripSeparator6";
         toolStripSeparator6.Size = new System.Drawing.Size(6, 43);
         // 
         // helpToolStripButton
         // 
         helpToolStripButton.Image = (System.Drawing.Image)resources.GetObject("helpToolStripButton.Image");
         helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         helpToolStripButton.Name = "helpToolStripButton";
         helpToolStripButton.Size = new System.Drawing.Size(52, 40);
         helpToolStripButton.Text = "Help";
         helpToolStripButton.ToolTipText = "Help Documents";
         helpToolStripButton.Click += new System.EventHandler(helpToolStripButton_Click);
         // 
         // videosToolStripButton
         // 
         videosToolStripButton.Image = (System.Drawing.Image)resources.GetObject("videosToolStripButton.Image");
         videosToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         videosToolStripButton.Name = "videosToolStripButton";
         videosToolStripButton.Size = new System.Drawing.Size(62, 40);
         videosToolStripButton.Text = "Video Tutorials";
         videosToolStripButton.Click += new System.EventHandler(viewVideosToolStripMenuItem_Click);
         // 
         // aboutToolStripButton
         // 
         aboutToolStripButton.Image = (System.Drawing.Image)resources.GetObject("aboutToolStripButton.Image");
         aboutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         aboutToolStripButton.Name = "aboutToolStripButton";
         aboutToolStripButton.Size = new System.Drawing.Size(60, 40);
         aboutToolStripButton.Text = "A&bout LayerBoss18...";
         aboutToolStripButton.ToolTipText = "Access About Box";
         aboutToolStripButton.Click += new System.EventHandler(aboutToolStripButton_Click);
         // 
         // statusStrip1
         // 
         statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { SLStatus });
         statusStrip1.Location = new System.Drawing.Point(0, 378);
         statusStrip1.Name = "statusStrip1";
         statusStrip1.Size = new System.Drawing.Size(810, 22);
         statusStrip1.TabIndex = 10;
         statusStrip1.Text = "statusStrip1";
         // 
         // SLStatus
         // 
         SLStatus.ForeColor = System.Drawing.Color.Red;
         SLStatus.Name = "SLStatus";
         SLStatus.Size = new System.Drawing.Size(0, 17);
         // 
         // dataGridView1
         // 
         dataGridView1.AllowUserToAddRows = false;
         dataGridView1.AllowUserToDeleteRows = false;
         dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
         dataGridView1.Location = new System.Drawing.Point(0, 0);
         dataGridView1.MultiSelect = false;
         dataGridView1.Name = "dataGridView1";
         dataGridView1.ReadOnly = true;
         dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         dataGridView1.Size = new System.Drawing.Size(810, 281);
         dataGridView1.TabIndex = 18;
         dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(dataGridView1_DataBindingComplete);
         // 
         // panel1
         // 
         panel1.Controls.Add(panel2);
         panel1.Controls.Add(btn_CreateReport);
         panel1.Controls.Add(btn_UpdateMaster);
         panel1.Controls.Add(btnCancel);
         panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
         panel1.Location = new System.Drawing.Point(0, 324);
         panel1.Name = "panel1";
         panel1.Size = new System.Drawing.Size(810, 54);
         panel1.TabIndex = 19;
         // 
         // panel2
         // 
         panel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
         panel2.Controls.Add(label2);
         panel2.Controls.Add(label3);
         panel2.Controls.Add(label1);
         panel2.Controls.Add(pic_Graph1);
         panel2.Controls.Add(pic_Graph2);
         panel2.Controls.Add(pic_Graph3);
         panel2.Location = new System.Drawing.Point(3, 6);
         panel2.Name = "panel2";
         panel2.Size = new System.Drawing.Size(266, 45);
         panel2.TabIndex = 15;
         // 
         // label2
         // 
         label2.AutoSize = true;
         label2.ForeColor = System.Drawing.Color.Blue;
         label2.Location = new System.Drawing.Point(38, 30);
         label2.Name = "label2";
         label2.Size = new System.Drawing.Size(145, 13);
         label2.TabIndex = 17;
         label2.Text = "Indicates difference found";
         // 
         // label3
         // 
         label3.AutoSize = true;
         label3.ForeColor = System.Drawing.Color.Red;
         label3.Location = new System.Drawing.Point(38, 17);
         label3.Name = "label3";
         label3.Size = new System.Drawing.Size(29, 13);
         label3.TabIndex = 16;
         label3.Text = "N/A";
         // 
         // label1
         // 
         label1.AutoSize = true;
         label1.ForeColor = System.Drawing.Color.Green;
         label1.Location = new System.Drawing.Point(38, 4);
         label1.Name = "label1";
         label1.Size = new System.Drawing.Size(48, 13);
         label1.TabIndex = 15;
         label1.Text = "Verified";
         // 
         // pic_Graph1
         // 
         pic_Graph1.BackColor = System.Drawing.Color.Blue;
         pic_Graph1.Enabled = false;
         pic_Graph1.Location = new System.Drawing.Point(3, 29);
         pic_Graph1.Name = "pic_Graph1";
         pic_Graph1.Size = new System.Drawing.Size(35, 14);
         pic_Graph1.TabIndex = 14;
         pic_Graph1.TabStop = false;
         pic_Graph1.UseVisualStyleBackColor = false;
         // 
         // pic_Graph2
         // 
         pic_Graph2.BackColor = System.Drawing.Color.Green;
         pic_Graph2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         pic_Graph2.Enabled = false;
         pic_Graph2.Location = new System.Drawing.Point(3, 3);
         pic_Graph2.Name = "pic_Graph2";
         pic_Graph2.Size = new System.Drawing.Size(35, 14);
         pic_Graph2.TabIndex = 12;
         pic_Graph2.TabStop = false;
         pic_Graph2.UseVisualStyleBackColor = false;
         // 
         // pic_Graph3
         // 
         pic_Graph3.BackColor = System.Drawing.Color.Red;
         pic_Graph3.Enabled = false;
         pic_Graph3.Location = new System.Drawing.Point(3, 15);
         pic_Graph3.Name = "pic_Graph3";
         pic_Graph3.Size = new System.Drawing.Size(35, 14);
         pic_Graph3.TabIndex = 13;
         pic_Graph3.TabStop = false;
         pic_Graph3.UseVisualStyleBackColor = false;
         // 
         // btn_CreateReport
         // 
         btn_CreateReport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
         btn_CreateReport.Location = new System.Drawing.Point(732, 28);
         btn_CreateReport.Name = "btn_CreateReport";
         btn_CreateReport.Size = new System.Drawing.Size(75, 23);
         btn_CreateReport.TabIndex = 10;
         btn_CreateReport.Text = "Create Report";
         btn_CreateReport.UseVisualStyleBackColor = true;
         btn_CreateReport.Click += new System.EventHandler(Btn_CreateReport_Click);
         // 
         // btn_UpdateMaster
         // 
         btn_UpdateMaster.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
         btn_UpdateMaster.Location = new System.Drawing.Point(570, 28);
         btn_UpdateMaster.Name = "btn_UpdateMaster";
         btn_UpdateMaster.Size = new System.Drawing.Size(75, 23);
         btn_UpdateMaster.TabIndex = 7;
         btn_UpdateMaster.Text = "Update Master";
         btn_UpdateMaster.UseVisualStyleBackColor = true;
         btn_UpdateMaster.Click += new System.EventHandler(btn_UpdateMaster_Click);
         // 
         // btnCancel
         // 
         btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
         btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         btnCancel.Location = new System.Drawing.Point(651, 28);
         btnCancel.Name = "btnCancel";
         btnCancel.Size = new System.Drawing.Size(75, 23);
         btnCancel.TabIndex = 8;
         btnCancel.Text = "Cancel";
         btnCancel.UseVisualStyleBackColor = true;
         btnCancel.Click += new System.EventHandler(btnCancel_Click);
         // 
         // panel4
         // 
         panel4.Controls.Add(dataGridView1);
         panel4.Dock = System.Windows.Forms.DockStyle.Fill;
         panel4.Location = new System.Drawing.Point(0, 43);
         panel4.Name = "panel4";
         panel4.Size = new System.Drawing.Size(810, 281);
         panel4.TabIndex = 20;
         // 
         // ImportLayers
         // 
         AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         ClientSize = new System.Drawing.Size(810, 400);
         Controls.Add(panel4);
         Controls.Add(panel1);
         Controls.Add(toolStrip1);
         Controls.Add(statusStrip1);
         Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         MinimumSize = new System.Drawing.Size(826, 439);
         Name = "ImportLayers";
         StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         Text = "Create Layer Report";
         FormClosing += new System.Windows.Forms.FormClosingEventHandler(ImportLayers_FormClosing);
         FormClosed += new System.Windows.Forms.FormClosedEventHandler(ImportLayers_FormClosed);
         Shown += new System.EventHandler(ImportLayers_Shown);
         toolStrip1.ResumeLayout(false);
         toolStrip1.PerformLayout();
         statusStrip1.ResumeLayout(false);
         statusStrip1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(dataGridView1)).EndInit();
         panel1.ResumeLayout(false);
         panel2.ResumeLayout(false);
         panel2.PerformLayout();
         panel4.ResumeLayout(false);
         ResumeLayout(false);
         PerformLayout();
      }

      #endregion

      #region Private variable

      /// <summary>
      /// Filled by Common.CheckLicense in the constructor and released in ImportLayers_FormClosed.
      /// </summary>
      private TELBEZO.RET.AppLicensing.LicenseManager licenseManager;
      private IContainer components;
      public System.Windows.Forms.ToolStrip toolStrip1;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
      private System.Windows.Forms.ToolStripButton helpToolStripButton;
      public System.Windows.Forms.StatusStrip statusStrip1;
      private System.Windows.Forms.ToolStripButton aboutToolStripButton;
      private System.Windows.Forms.ToolStripButton videosToolStripButton;
      private System.Windows.Forms.ToolStripDropDownButton toolStripHelpButton;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
      private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
      private System.Windows.Forms.ToolStripMenuItem userGuideToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem viewVideosToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem requestNewFeatureToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem reportABugToolStripMenuItem;
      private System.Windows.Forms.ToolStripMenuItem changeLicensingToolStripMenuItem;
      private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
      private System.Windows.Forms.ToolStripMenuItem exitFormtoolStripMenuItem;
      #endregion

      /// <summary>
      /// Grid showing the layer table; Show_Differences colours its cells and can write master
      /// values into its empty cells.
      /// </summary>
      private System.Windows.Forms.DataGridView dataGridView1;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Button btn_CreateReport;
      /// <summary>
      /// Enabled by binddata only when Show_Differences reports no red rows.
      /// </summary>
      private System.Windows.Forms.Button btn_UpdateMaster;
      private System.Windows.Forms.Button btnCancel;
      private System.Windows.Forms.Panel panel4;
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.Button pic_Graph1;
      private System.Windows.Forms.Button pic_Graph3;
      private System.Windows.Forms.Button pic_Graph2;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label1;
      /// <summary>
      /// Status text set by binddata and SetStatus, red for problems and black for success.
      /// </summary>
      private System.Windows.Forms.ToolStripStatusLabel SLStatus;
   }
}
