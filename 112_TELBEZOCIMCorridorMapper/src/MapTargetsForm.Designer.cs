using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Xml.Serialization;

using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

using TELBEZO.Util.CommonDialogs;
using TELBEZO.Analytics.Client;

using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadRX = Autodesk.AutoCAD.Runtime;
using AcadWnd = Autodesk.AutoCAD.Windows;
using AcadEd = Autodesk.AutoCAD.EditorInput;
using AcadDb = Autodesk.AutoCAD.DatabaseServices;
using AcadGeo = Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.CorridorMapper.Classes;
using TELBEZO.CIM.CorridorMapper.Classes.LinearCorridor;
using TELBEZO.CIM.CorridorMapper.Classes.Targets.Surface;
using TELBEZO.CIM.CorridorMapper.Classes.Targets;
using TELBEZO.CIM.CorridorMapper.Classes.Targets.WidthOffset;
using TELBEZO.CIM.CorridorMapper.Classes.Targets.SlopeElevation;
using TELBEZO.Licensing.Client;

namespace TELBEZO.CIM.CorridorMapper
{
	partial class MapTargetsForm
	{
        #region Variables

		private LicenseManager licenseManager;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public System.Windows.Forms.ToolStrip toolStripMain;
		private System.Windows.Forms.ToolStripDropDownButton toolStripButtonMenu;
		private System.Windows.Forms.ToolStripMenuItem menuItemPreferences;
		private System.Windows.Forms.ToolStripMenuItem menuItemVersionInfo;
		private System.Windows.Forms.ToolStripMenuItem menuItemBuy;
		private System.Windows.Forms.ToolStripMenuItem menuItemLicenseStatus;
		private System.Windows.Forms.ToolStripMenuItem menuItemCheckForUpdate;
		private System.Windows.Forms.ToolStripSeparator toolStripSeperatorLicensePre;
		private System.Windows.Forms.ToolStripMenuItem menuItemManual;
		private System.Windows.Forms.ToolStripMenuItem menuItemUpgrade;
		private System.Windows.Forms.ToolStripMenuItem menuItemLicenseVersion;
		private System.Windows.Forms.ToolStripSeparator toolStripSeperatorLicensePost;
		private System.Windows.Forms.ToolStripMenuItem menuItemSettings;
		private System.Windows.Forms.ToolStripSeparator toolStripSeperatorSettings;
		private System.Windows.Forms.ToolStripMenuItem menuItemUserGuide;
		private System.Windows.Forms.ToolStripMenuItem menuItemVideos;
		private System.Windows.Forms.ToolStripMenuItem menuItemAbout;
		private System.Windows.Forms.ToolStripMenuItem menuItemRecommend;
		private System.Windows.Forms.ToolStripMenuItem menuItemBug;
		private System.Windows.Forms.ToolStripMenuItem menuItemLicensing;
		private System.Windows.Forms.ToolStripSeparator toolStripSeperatorRecBug;
		private System.Windows.Forms.ToolStripMenuItem menuItemClose;
		private System.Windows.Forms.ToolStripButton buttonPreferences;
		private System.Windows.Forms.ToolStripButton buttonVersionInfo;
		private System.Windows.Forms.ToolStripButton buttonBuy;
		private System.Windows.Forms.ToolStripButton buttonCheckForUpdate;
		private System.Windows.Forms.ToolStripSeparator buttonSeparator1;
		private System.Windows.Forms.ToolStripButton buttonManual;
		private System.Windows.Forms.ToolStripButton buttonUpgrade;
		private System.Windows.Forms.ToolStripButton buttonLicenseVersion;
		private System.Windows.Forms.ToolStripSeparator buttonSeparator2;
		private System.Windows.Forms.ToolStripButton buttonSettings;
		private System.Windows.Forms.ToolStripSeparator buttonSeparator3;
		private System.Windows.Forms.ToolStripButton buttonHelp;
		private System.Windows.Forms.ToolStripButton buttonVideos;
		private System.Windows.Forms.ToolStripButton buttonSupport;
		private System.Windows.Forms.ToolStripButton buttonAbout;
		public System.Windows.Forms.StatusStrip statusStrip;
        private Panel panelEdit;
        private Label labelPickOrOdit;
        private DataGridView editDataGridView;
        private DataGridViewTextBoxColumn tParamDataGirdViewTextBoxColumn;
        private DataGridViewTextBoxColumn ValueDataGridViewTextBoxColumn;
        private Button buttonUpdate;
        private Button buttonCancel;
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal MapTargetsForm()
		{
			InitializeComponent();


            if (Common.ResellerMode())
            {
                menuItemLicensing.Visible = false;
            }
            else
            {
                menuItemLicensing.Visible = true;
            }

            // Confirm applicable properties object in our list
            bool propertiesFound = false;
            Common.GetCurrentLinearCorridorProperties(ref licenseManager, ref propertiesFound, null);
            if (!propertiesFound)
            {
                throw new Exception("Unknown properties object!");
            }

            Common.UpdateLicensingAndHelpToolStripMenuItem();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadWindowPosAndSize()
		{
			try
			{
                // Load window position settings
                if (Properties.Settings.Default.UpdateRequired)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpdateRequired = false;
                    Properties.Settings.Default.Save();
                }

                if (Properties.Settings.Default.RememberLastWindowSizeAndPosition)
                {
                    if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null &&
                        (Properties.Settings.Default.MapTargetsFormWindowPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                        (Properties.Settings.Default.MapTargetsFormWindowPosition.X + Properties.Settings.Default.MapTargetsFormWindowSize.Width) < 0))
                    {
                        Location = new Point(200, 200);
                    }
                    else
                    {
                        if (Properties.Settings.Default.MapTargetsFormWindowPosition.X != 0 ||
                            Properties.Settings.Default.MapTargetsFormWindowPosition.Y != 0)
                        {
                            Location = Properties.Settings.Default.MapTargetsFormWindowPosition;
                        }
                        if (Properties.Settings.Default.MapTargetsFormWindowSize.Width != 0 ||
                            Properties.Settings.Default.MapTargetsFormWindowSize.Height != 0)
                        {
                            Size = Properties.Settings.Default.MapTargetsFormWindowSize;
                        }
                    }
                }
                else
                {
                    Location = new Point(200, 200);
                }
            }
            catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveWindowPosAndSize()
		{
			try
			{
				if (WindowState == FormWindowState.Normal)
				{
					Properties.Settings.Default.MapTargetsFormWindowPosition = Location;
					Properties.Settings.Default.MapTargetsFormWindowSize = Size;
					Properties.Settings.Default.Save();
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MapTargetsForm_Shown(
			object sender,
			EventArgs e)
		{
			LoadWindowPosAndSize();
			Refresh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MapTargetsForm_FormClosing(
			object sender,
			FormClosingEventArgs e)
		{
			try
			{
				// save window position settings
				SaveWindowPosAndSize();
                UserSettings.GetCurrent().SaveToPreferences();
            }
			catch (Exception eX)
			{
				Common.ErrorMsg(
					eX,
					MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
					this as IWin32Window);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MapTargetsForm_FormClosed(
			object sender,
			FormClosedEventArgs e)
		{
			Common.EndProcessingCommand();

			if (licenseManager != null)
			{
				licenseManager.Dispose();
				licenseManager = null;
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowVideos()
		{
			Process.Start(AboutForm.GetVideosURL(Common.GetAddinName()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowSettings()
		{
			try
			{
                OptionsForm options = new OptionsForm();
                options.ShowDialog(this);
            }
			catch (Exception eX)
			{
				Common.ErrorMsg(
					eX,
					MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
					this as IWin32Window);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RequestFeature()
		{
			Process.Start(AboutForm.UpdateRequestFeatureURL("",
				Common.GetAddinName(),
				Assembly.GetExecutingAssembly()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReportBug()
		{
			Process.Start(AboutForm.UpdateReportBugURL("",
				Common.GetAddinName(),
				Common.GetUpdateURL(),
				Assembly.GetExecutingAssembly()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MenuItemLicensing_Click(
			object sender,
			EventArgs e)
		{
			try
			{
				licenseManager.ChangeLicensing();
			}
			catch (Exception eX)
			{
				Common.ErrorMsg(
					eX,
					MethodBase.GetCurrentMethod().DeclaringType + "." + MethodBase.GetCurrentMethod().Name,
					this as IWin32Window);
			}
		}
    }
}
