/*
 * Hosts the settings window for one product: it loads the product's deployment data once and
 * caches it, then derives the title, version and links from it. It decides whether the licensing
 * tab stays, and hooks the button-visibility and licensing controls to the form. Two static flags
 * on Common are set from the product folder path in the constructor. They then hide the support
 * entries and limit what the About dialog offers. Toolbar and menu clicks route through shared
 * handlers, so each failure is passed to Common.ReportException with the form's title, version and
 * links. A file is seeded from an installed copy or an embedded resource before it is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using TELBEZO.RET.SuiteSettingsDAL;

namespace TELBEZO.RET.SuiteSettingsCommon
{
    internal class MainForm : Form
    {
		internal string ProductFolder;
		internal string SettingsPath;
		internal string LicenseKey;
		/// <summary>
		/// Cache filled on first use by LoadProductData; read it through that method, not directly,
		/// so it is never seen unloaded.
		/// </summary>
		internal TELBEZO.Products.Data.ProductDeploymentData ProductData;
		internal Guid ProductId;
		internal string ProductVersion;
		internal string HelpUrl;
		internal string ContactUrl;
		internal string ProductTitle;
		/// <summary>
		/// Null when the constructor could not create the data access object, so every use must
		/// tolerate null.
		/// </summary>
		internal TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL SettingsDataAccess;
		internal System.Reflection.Assembly ProductAssembly;
		/// <summary>
		/// Starts true but is recomputed in the constructor from the product's supported licensing
		/// types before SetupForm reads it.
		/// </summary>
		internal bool LicensingEnabled;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TELBEZO.Products.Data.ProductDeploymentData LoadProductData()
		{
			// Loads only while the cache is empty, so later calls return the same object; a null
			// result would cause a reload on every call.
			if( this.ProductData == null )
			{
				this.ProductData = TELBEZO.Products.Data.ProductDeploymentData.LoadFromProductFolder( LocalizedStrings.StringLookup.GetString( 498 ), this.ProductFolder );
			}

			return this.ProductData;
		}


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		public MainForm( string productFolder, string settingsPath, Guid productId, string productVersion, string helpUrl, string contactUrl, System.Reflection.Assembly productAssembly )
		{
			// Defaults are set before InitializeComponent so the fields hold known values even if
			// building the controls throws.
			this.ProductFolder = string.Empty;
			this.SettingsPath = string.Empty;
			this.LicenseKey = string.Empty;
			this.ProductId = Guid.Empty;
			this.ProductTitle = string.Empty;
			this.LicensingEnabled = true;

			this.InitializeComponent();

			this.ProductFolder = productFolder;

			// The folder path is upper-cased before the substring test, and a match only ever sets
			// the static flag to true; nothing here clears it.
			if( productFolder.ToUpperInvariant().Contains( LocalizedStrings.StringLookup.GetString( 574 ) ) )
			{
				Common.KeyChecked = true;
			}

			if( productFolder.ToUpperInvariant().Contains( LocalizedStrings.StringLookup.GetString( 588 ) ) )
			{
				Common.Initialized = true;
			}

			this.ProductId = productId;

			try
			{
				// A failing constructor is swallowed and leaves the field null, so the form still
				// opens without settings access.
				this.SettingsDataAccess = new TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL( Common.GetProductName(), this.ProductFolder );
			}
			catch
			{
				this.SettingsDataAccess = null;
			}

			this.ProductTitle = this.LoadProductData().Name + LocalizedStrings.StringLookup.GetString( 600 );

			this.Text = this.ProductTitle;

			// Licensing stays off unless the product supports either LocalOrg or LocalRoamed;
			// SetupForm then removes the licensing tab.
			this.LicensingEnabled = false;

			if(
				this.LoadProductData().SupportedLicensingTypes.HasFlag( TELBEZO.Products.Enumerations.LicensingType.LocalOrg )
				||
				this.LoadProductData().SupportedLicensingTypes.HasFlag( TELBEZO.Products.Enumerations.LicensingType.LocalRoamed )
			)
			{
				this.LicensingEnabled = true;
			}

			// Runs last because it needs LicensingEnabled and the loaded product data.
			this.SetupForm( productFolder, settingsPath, productAssembly, productVersion, helpUrl, contactUrl );
		}


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void SetupForm( string productFolder, string settingsPath, System.Reflection.Assembly productAssembly, string productVersion, string helpUrl, string contactUrl )
		{
			this.btnSupport.Visible = TELBEZO.Util.CommonDialogs.TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;
			this.supportToolStripMenuItem.Visible = TELBEZO.Util.CommonDialogs.TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible;

			// Either flag overrides the support-visibility setting read just above, hiding both
			// the toolbar button and the menu entry.
			if( Common.KeyChecked || Common.Initialized )
			{
				this.btnSupport.Visible = false;
				this.supportToolStripMenuItem.Visible = false;
			}

			this.ProductFolder = productFolder;
			this.SettingsPath = settingsPath;

			// A null assembly falls back to the executing assembly, so the About dialog always
			// receives one.
			if( productAssembly == null )
			{
				this.ProductAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			}
			else
			{
				this.ProductAssembly = productAssembly;
			}

			// Whitespace-only input counts as missing; the default version is a looked-up prefix
			// plus the first two characters of VersionName, so a VersionName of "2024" contributes
			// "20".
			if( string.IsNullOrEmpty( productVersion ) || string.IsNullOrEmpty( productVersion.Trim() ) )
			{
				this.ProductVersion = LocalizedStrings.StringLookup.GetString( 622 ) + this.LoadProductData().VersionName.Substring( 0, 2 );
			}
			else
			{
				this.ProductVersion = productVersion;
			}

			if( string.IsNullOrEmpty( helpUrl ) || string.IsNullOrEmpty( helpUrl.Trim() ) )
			{
				this.HelpUrl = LocalizedStrings.StringLookup.GetString( 630 );
			}
			else
			{
				this.HelpUrl = helpUrl;
			}

			// The contact link falls back to the same looked-up text as the help link.
			if( string.IsNullOrEmpty( contactUrl ) || string.IsNullOrEmpty( contactUrl.Trim() ) )
			{
				this.ContactUrl = LocalizedStrings.StringLookup.GetString( 630 );
			}
			else
			{
				this.ContactUrl = contactUrl;
			}

			// Called after every field above is assigned.
			this.ctlButtonVisibility1.LoadFromMainForm( this );

			if( this.LicensingEnabled )
			{
				this.ctlLicensing1.AttachMainForm( this );
			}
			else
			{
				// Index 1 is tabPage2, the page that holds ctlLicensing1, because
				// InitializeComponent adds it second.
				this.tabControl1.TabPages.RemoveAt( 1 );
			}

			this.ArrangeControls();
		}


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		internal string GetCommonFilePath()
		{
			string fileName = string.Empty;
			// The file name is the product name plus a looked-up suffix, placed in the product's
			// common-files folder.
			fileName = this.LoadProductData().Name + LocalizedStrings.StringLookup.GetString( 652 );

			string folder = TELBEZORevitProductFolderUtils.GetProductCommonFilesFolder( this.ProductFolder );
			string path = System.IO.Path.Combine( folder, fileName );

			//Try to ensure the folder exists.
			try
			{
				// Failures to create the folder are ignored, so the path is returned even when the
				// folder does not exist.
				if( System.IO.Directory.Exists( folder ) == false ) { System.IO.Directory.CreateDirectory( folder ); }
			}
			catch { }

			return path;
		}


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		internal List<string> ReadFileLines( string filePath )
		{
			List<string> ret = new List<string>();

			// A missing file is seeded before reading: first from a copy under the installation
			// folder, otherwise from an embedded resource.
			if( System.IO.File.Exists( filePath ) == false )
			{
				string revitProductFolder = string.Empty;

				// With no product folder, the base is a looked-up subfolder of the user's roaming
				// application data.
				if( string.IsNullOrWhiteSpace( this.ProductFolder ) )
				{
					revitProductFolder = System.IO.Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), LocalizedStrings.StringLookup.GetString( 692 ) );
				}
				else
				{
					revitProductFolder = TELBEZORevitProductFolderUtils.GetProductMainInstallationFolder( this.ProductFolder );
				}

				string programDataFolder = System.IO.Path.Combine( revitProductFolder, LocalizedStrings.StringLookup.GetString( 750 ) );

				// The combined path is tested as a file; a failing copy is not wrapped and
				// propagates as thrown.
				if( System.IO.File.Exists( programDataFolder ) )
				{
					System.IO.File.Copy( programDataFolder, filePath );
				}
				else
				{
					try
					{
						System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
						string resourceName = LocalizedStrings.StringLookup.GetString( 818 );
						using( System.IO.Stream stream = assembly.GetManifestResourceStream( resourceName ) )
						{
							using( System.IO.StreamReader reader = new System.IO.StreamReader( stream ) )
							{
								string result = reader.ReadToEnd();
								System.IO.File.WriteAllText( filePath, result );
							}
						}
					}
					catch( Exception ex )
					{
						// Resource or write errors are rethrown as a plain Exception whose message
						// joins the inner message and the target path between looked-up texts.
						throw new Exception( LocalizedStrings.StringLookup.GetString( 942 ) + ex.Message + LocalizedStrings.StringLookup.GetString( 1054 ) + filePath + LocalizedStrings.StringLookup.GetString( 1098 ) );
					}
				}
			}

			// Every line of the file, now present, is returned in a new list.
			string[] lines = System.IO.File.ReadAllLines( filePath );

			ret.AddRange( lines );

			return ret;
		}


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void ShowUserGuide()
		{
			TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide( this.LoadProductData().GetUserGuideLocation(), this );
		} //ShowUserGuide


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void ShowAboutForm()
		{
			string description = string.Empty;

			description = string.Format( LocalizedStrings.StringLookup.GetString( 1104 ), this.LoadProductData().Name );
			string latestInstallerDownloadUrl = string.Empty;
			string buyNowUrl = string.Empty;

			//Peek for permission to buy or to download latest installer
			try
			{
				// Download and buy links are requested only when neither Common flag is set and
				// the data access object grants each one. Any exception, including a null data
				// access object, is swallowed and leaves those links empty.
				if( !Common.KeyChecked && !Common.Initialized )
				{
					if( this.SettingsDataAccess.CurrentUserIsAllowedToDownloadLatestInstaller() )
					{
						latestInstallerDownloadUrl = this.LoadProductData().GetLatestInstallerDownloadUrl();
					}

					if( this.SettingsDataAccess.CurrentUserIsAllowedToBuyNow() )
					{
						buyNowUrl = this.LoadProductData().GetBuyNowUrl();
					}
				}
			}
			catch
			{

			}

			string userguideUrl = string.Empty;
			userguideUrl = this.LoadProductData().GetUserGuideLocation();

			string supportUrl = string.Empty;
			string privacyUrl = string.Empty;

			// Support and privacy links depend on KeyChecked alone; Initialized by itself does not
			// clear them.
			if( !Common.KeyChecked )
			{
				supportUrl = LocalizedStrings.StringLookup.GetString( 1260 );
				privacyUrl = LocalizedStrings.StringLookup.GetString( 1340 );
			}

			TELBEZO.Util.CommonDialogs.AboutForm f = new TELBEZO.Util.CommonDialogs.AboutForm(
				new TELBEZO.Util.CommonDialogs.AboutFormData(
					this.ProductTitle,
					description,
					this.ProductVersion,
					this.HelpUrl,
					this.ContactUrl,
					userguideUrl,
					this.ProductAssembly,
					latestInstallerDownloadUrl,
					buyNowUrl,
					supportUrl,
					privacyUrl
				)
			);
			// The dialog is modal and owned by this form.
			f.ShowDialog( this );
		} //ShowAboutForm


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		internal void RequestSupport(
			TELBEZO.Util.CommonDialogs.TELBEZOSupportType supportType,
			System.Windows.Forms.IWin32Window owner )
		{
			try
			{
				// Errors from the support request are reported rather than thrown, with this form
				// as the report owner.
				TELBEZO.Util.CommonDialogs.TELBEZOSupport.ContactSupport( supportType, this.ProductVersion, this.ProductTitle, System.Reflection.Assembly.GetExecutingAssembly() );
			}
			catch( Exception ex )
			{
				Common.ReportException( ex, LocalizedStrings.StringLookup.GetString( 1422 ), this.ProductTitle, this.ProductVersion, this.HelpUrl, this.ContactUrl, this );
			}
		}


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void AboutButton_Click( object sender, System.EventArgs e )
		{
			try
			{
				this.ShowAboutForm();
			}
			catch( Exception ex )
			{
				Common.ReportException( ex, LocalizedStrings.StringLookup.GetString( 1462 ), this.ProductTitle, this.ProductVersion, this.HelpUrl, this.ContactUrl, this );
			}
		} //AboutButton_Click


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void AboutMenuItem_Click( object sender, System.EventArgs e )
		{
			// Delegates to the button handler so the menu and toolbar share one error-reporting
			// path.
			this.AboutButton_Click( sender, e );
		}


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void CloseMenuItem_Click( object sender, System.EventArgs e )
		{
			try
			{
				this.Close();
			}
			catch( Exception ex )
			{
				Common.ReportException( ex, LocalizedStrings.StringLookup.GetString( 1550 ), this.ProductTitle, this.ProductVersion, this.HelpUrl, this.ContactUrl, this );
			}
		} //CloseMenuItem_Click


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void UserGuideButton_Click( object sender, System.EventArgs e )
		{
			try
			{
				this.ShowUserGuide();
			}
			catch( Exception ex )
			{
				Common.ReportException( ex, LocalizedStrings.StringLookup.GetString( 1602 ), this.ProductTitle, this.ProductVersion, this.HelpUrl, this.ContactUrl, this );
			}
		} //UserGuideButton_Click


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void linkLabel1_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			try
			{
				// The started target is a looked-up prefix followed by the link label's current
				// text.
				Process.Start( LocalizedStrings.StringLookup.GetString( 1672 ) + this.linkLabel1.Text );
			}
			catch( Exception ex )
			{
				Common.ReportException( ex, LocalizedStrings.StringLookup.GetString( 1690 ), this.ProductTitle, this.ProductVersion, this.HelpUrl, this.ContactUrl, this );
			}
		} //linkLabel1_LinkClicked


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void UserGuideMenuItem_Click( object sender, System.EventArgs e )
		{
			// Shares the user-guide button's handler, including its error reporting.
			this.UserGuideButton_Click( sender, e );
		}


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void MainForm_FormClosed( object sender, System.Windows.Forms.FormClosedEventArgs e )
		{
			// Releases through the licensing control whether or not licensing was enabled for this
			// product.
			this.ctlLicensing1.ReleaseLicense();
		}


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void SupportMenuItem_Click( object sender, System.EventArgs e )
		{
			this.RequestSupport( TELBEZO.Util.CommonDialogs.TELBEZOSupportType.SupportForm, this );
		}


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void SupportButton_Click( object sender, System.EventArgs e )
		{
			this.RequestSupport( TELBEZO.Util.CommonDialogs.TELBEZOSupportType.SupportForm, this );
		}


		/// <summary>
		/// Stacks the banner label under the toolbar, pins the link label to the bottom, and fills
		/// the gap with the tab control, each inset by the margin.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void ArrangeControls()
		{
			try
			{
				int margin = 6;

				pictureBox1.Location = new Point( margin, this.toolStrip.Bottom + margin );
				// With the designer sizes (toolbar bottom 43, client 478 by 456, banner height 27,
				// link height 23), the banner goes to (6, 49) and is 466 wide. The link top is 456
				// - 23 - 6 = 427. The tab control starts at 76 + 6 = 82, with height 427 - 82 - 6
				// = 339 and width 466.
				pictureBox1.Width = this.ClientSize.Width - pictureBox1.Left - margin;

				this.linkLabel1.Location = new Point( margin, this.ClientSize.Height - this.linkLabel1.Height - margin );

				this.tabControl1.Location = new Point( margin, pictureBox1.Bottom + margin );
				this.tabControl1.Height = this.linkLabel1.Top - this.tabControl1.Top - margin;
				this.tabControl1.Width = this.ClientSize.Width - this.tabControl1.Left - margin;
			}
			catch
			{

			}
		}


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void MainForm_Resize( object sender, System.EventArgs e )
		{
			// Recomputes the layout on every resize, on top of the anchors set in
			// InitializeComponent.
			this.ArrangeControls();
		}


		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal touches the components container; it stays null in the code
			// shown, so the check skips it.
			if( disposing && ( this.components != null ) )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Builds the toolbar, its drop-down menu, the two tab pages and the link label; all names
		/// and texts come from the string lookup. Many toolbar buttons and menu items are created
		/// hidden. Only the user-guide, support, about and close entries get click handlers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MainForm ) );
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.ctlButtonVisibility1 = new TELBEZO.RET.SuiteSettingsCommon.ctlButtonVisibility();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.ctlLicensing1 = new TELBEZO.RET.SuiteSettingsCommon.ctlLicensing();
			this.pictureBox1 = new System.Windows.Forms.Label();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
			this.aBUToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.aCTVDESCRIPTIONToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aLWAYSVISIBLEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aPIVERSIONToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fNAMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.hOSTSUFFIXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.iNITIALVERSIONToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kEYCODEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.kNOWNHOSTSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.lATESTINITIALINSTALLERURLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.supportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pRODUCTCODENAMEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.sET1ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton11 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.btnSupport = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.tabControl1.Controls.Add( this.tabPage1 );
			this.tabControl1.Controls.Add( this.tabPage2 );
			this.tabControl1.Location = new System.Drawing.Point( 0, 95 );
			this.tabControl1.Name = LocalizedStrings.StringLookup.GetString( 1752 );
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size( 478, 333 );
			this.tabControl1.TabIndex = 12;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add( this.ctlButtonVisibility1 );
			this.tabPage1.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage1.Name = LocalizedStrings.StringLookup.GetString( 1778 );
			this.tabPage1.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabPage1.Size = new System.Drawing.Size( 470, 307 );
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = LocalizedStrings.StringLookup.GetString( 1818 );
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// ctlButtonVisibility1
			// 
			this.ctlButtonVisibility1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlButtonVisibility1.Location = new System.Drawing.Point( 3, 3 );
			this.ctlButtonVisibility1.Name = LocalizedStrings.StringLookup.GetString( 1870 );
			this.ctlButtonVisibility1.Size = new System.Drawing.Size( 464, 301 );
			this.ctlButtonVisibility1.TabIndex = 0;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add( this.ctlLicensing1 );
			this.tabPage2.Location = new System.Drawing.Point( 4, 22 );
			this.tabPage2.Name = LocalizedStrings.StringLookup.GetString( 1914 );
			this.tabPage2.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabPage2.Size = new System.Drawing.Size( 470, 307 );
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = LocalizedStrings.StringLookup.GetString( 1940 );
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// ctlLicensing1
			// 
			this.ctlLicensing1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlLicensing1.Location = new System.Drawing.Point( 3, 3 );
			this.ctlLicensing1.Name = LocalizedStrings.StringLookup.GetString( 1962 );
			this.ctlLicensing1.Size = new System.Drawing.Size( 464, 301 );
			this.ctlLicensing1.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.pictureBox1.Font = new System.Drawing.Font( LocalizedStrings.StringLookup.GetString( 1992 ), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.pictureBox1.Location = new System.Drawing.Point( 6, 56 );
			this.pictureBox1.Name = LocalizedStrings.StringLookup.GetString( 2036 );
			this.pictureBox1.Size = new System.Drawing.Size( 468, 27 );
			this.pictureBox1.TabIndex = 13;
			this.pictureBox1.Text = LocalizedStrings.StringLookup.GetString( 2070 );
			// 
			// toolStrip
			// 
			this.toolStrip.BackColor = System.Drawing.Color.White;
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton3,
            this.toolStripButton2,
            this.toolStripButton11,
            this.toolStripButton13,
            this.toolStripButton10,
            this.toolStripSeparator8,
            this.toolStripButton5,
            this.toolStripButton6,
            this.toolStripButton8,
            this.toolStripSeparator10,
            this.toolStripButton12,
            this.toolStripSeparator12,
            this.toolStripButton3,
            this.btnSupport,
            this.toolStripButton4} );
			this.toolStrip.Location = new System.Drawing.Point( 0, 0 );
			this.toolStrip.Name = LocalizedStrings.StringLookup.GetString( 2284 );
			this.toolStrip.Padding = new System.Windows.Forms.Padding( 0 );
			this.toolStrip.Size = new System.Drawing.Size( 478, 43 );
			this.toolStrip.TabIndex = 14;
			this.toolStrip.Text = LocalizedStrings.StringLookup.GetString( 2284 );
			// 
			// toolStripDropDownButton3
			// 
			this.toolStripDropDownButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripDropDownButton3.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.aBUToolStripMenuItem1,
            this.aCTVDESCRIPTIONToolStripMenuItem,
            this.aLWAYSVISIBLEToolStripMenuItem,
            this.aPIVERSIONToolStripMenuItem,
            this.fNAMEToolStripMenuItem,
            this.toolStripSeparator2,
            this.hOSTSUFFIXToolStripMenuItem,
            this.iNITIALVERSIONToolStripMenuItem,
            this.kEYCODEToolStripMenuItem,
            this.toolStripSeparator3,
            this.kNOWNHOSTSToolStripMenuItem,
            this.toolStripSeparator4,
            this.lATESTINITIALINSTALLERURLToolStripMenuItem,
            this.supportToolStripMenuItem,
            this.pRODUCTCODENAMEToolStripMenuItem,
            this.toolStripSeparator5,
            this.sET1ToolStripMenuItem1} );
			this.toolStripDropDownButton3.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 2308 ) ) ) );
			this.toolStripDropDownButton3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripDropDownButton3.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.toolStripDropDownButton3.Name = LocalizedStrings.StringLookup.GetString( 2342 );
			this.toolStripDropDownButton3.Padding = new System.Windows.Forms.Padding( 2 );
			this.toolStripDropDownButton3.Size = new System.Drawing.Size( 49, 40 );
			// 
			// aBUToolStripMenuItem1
			// 
			this.aBUToolStripMenuItem1.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 2364 ) ) ) );
			this.aBUToolStripMenuItem1.Name = LocalizedStrings.StringLookup.GetString( 2394 );
			this.aBUToolStripMenuItem1.Size = new System.Drawing.Size( 161, 22 );
			this.aBUToolStripMenuItem1.Text = LocalizedStrings.StringLookup.GetString( 2412 );
			this.aBUToolStripMenuItem1.Visible = false;
			// 
			// aCTVDESCRIPTIONToolStripMenuItem
			// 
			this.aCTVDESCRIPTIONToolStripMenuItem.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 2422 ) ) ) );
			this.aCTVDESCRIPTIONToolStripMenuItem.Name = LocalizedStrings.StringLookup.GetString( 2454 );
			this.aCTVDESCRIPTIONToolStripMenuItem.Size = new System.Drawing.Size( 161, 22 );
			this.aCTVDESCRIPTIONToolStripMenuItem.Text = LocalizedStrings.StringLookup.GetString( 2474 );
			this.aCTVDESCRIPTIONToolStripMenuItem.Visible = false;
			// 
			// aLWAYSVISIBLEToolStripMenuItem
			// 
			this.aLWAYSVISIBLEToolStripMenuItem.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 2486 ) ) ) );
			this.aLWAYSVISIBLEToolStripMenuItem.Name = LocalizedStrings.StringLookup.GetString( 2518 );
			this.aLWAYSVISIBLEToolStripMenuItem.Size = new System.Drawing.Size( 161, 22 );
			this.aLWAYSVISIBLEToolStripMenuItem.Text = LocalizedStrings.StringLookup.GetString( 2538 );
			this.aLWAYSVISIBLEToolStripMenuItem.Visible = false;
			// 
			// aPIVERSIONToolStripMenuItem
			// 
			this.aPIVERSIONToolStripMenuItem.Name = LocalizedStrings.StringLookup.GetString( 2550 );
			this.aPIVERSIONToolStripMenuItem.Size = new System.Drawing.Size( 161, 22 );
			this.aPIVERSIONToolStripMenuItem.Text = LocalizedStrings.StringLookup.GetString( 2574 );
			this.aPIVERSIONToolStripMenuItem.Visible = false;
			// 
			// fNAMEToolStripMenuItem
			// 
			this.fNAMEToolStripMenuItem.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 2592 ) ) ) );
			this.fNAMEToolStripMenuItem.Name = LocalizedStrings.StringLookup.GetString( 2626 );
			this.fNAMEToolStripMenuItem.Size = new System.Drawing.Size( 161, 22 );
			this.fNAMEToolStripMenuItem.Text = LocalizedStrings.StringLookup.GetString( 2648 );
			this.fNAMEToolStripMenuItem.Visible = false;
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = LocalizedStrings.StringLookup.GetString( 2662 );
			this.toolStripSeparator2.Size = new System.Drawing.Size( 158, 6 );
			this.toolStripSeparator2.Visible = false;
			// 
			// hOSTSUFFIXToolStripMenuItem
			// 
			this.hOSTSUFFIXToolStripMenuItem.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 2704 ) ) ) );
			this.hOSTSUFFIXToolStripMenuItem.Name = LocalizedStrings.StringLookup.GetString( 2734 );
			this.hOSTSUFFIXToolStripMenuItem.Size = new System.Drawing.Size( 161, 22 );
			this.hOSTSUFFIXToolStripMenuItem.Text = LocalizedStrings.StringLookup.GetString( 2752 );
			this.hOSTSUFFIXToolStripMenuItem.Visible = false;
			// 
			// iNITIALVERSIONToolStripMenuItem
			// 
			this.iNITIALVERSIONToolStripMenuItem.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 2762 ) ) ) );
			this.iNITIALVERSIONToolStripMenuItem.Name = LocalizedStrings.StringLookup.GetString( 2794 );
			this.iNITIALVERSIONToolStripMenuItem.Size = new System.Drawing.Size( 161, 22 );
			this.iNITIALVERSIONToolStripMenuItem.Text = LocalizedStrings.StringLookup.GetString( 2814 );
			this.iNITIALVERSIONToolStripMenuItem.Visible = false;
			// 
			// kEYCODEToolStripMenuItem
			// 
			this.kEYCODEToolStripMenuItem.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 2826 ) ) ) );
			this.kEYCODEToolStripMenuItem.Name = LocalizedStrings.StringLookup.GetString( 2860 );
			this.kEYCODEToolStripMenuItem.Size = new System.Drawing.Size( 161, 22 );
			this.kEYCODEToolStripMenuItem.Text = LocalizedStrings.StringLookup.GetString( 2882 );
			this.kEYCODEToolStripMenuItem.Visible = false;
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = LocalizedStrings.StringLookup.GetString( 2896 );
			this.toolStripSeparator3.Size = new System.Drawing.Size( 158, 6 );
			this.toolStripSeparator3.Visible = false;
			// 
			// kNOWNHOSTSToolStripMenuItem
			// 
			this.kNOWNHOSTSToolStripMenuItem.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 2938 ) ) ) );
			this.kNOWNHOSTSToolStripMenuItem.Name = LocalizedStrings.StringLookup.GetString( 2976 );
			this.kNOWNHOSTSToolStripMenuItem.Size = new System.Drawing.Size( 161, 22 );
			this.kNOWNHOSTSToolStripMenuItem.Text = LocalizedStrings.StringLookup.GetString( 3002 );
			this.kNOWNHOSTSToolStripMenuItem.Visible = false;
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = LocalizedStrings.StringLookup.GetString( 3020 );
			this.toolStripSeparator4.Size = new System.Drawing.Size( 158, 6 );
			this.toolStripSeparator4.Visible = false;
			// 
			// lATESTINITIALINSTALLERURLToolStripMenuItem
			// 
			this.lATESTINITIALINSTALLERURLToolStripMenuItem.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 3060 ) ) ) );
			this.lATESTINITIALINSTALLERURLToolStripMenuItem.Name = LocalizedStrings.StringLookup.GetString( 3092 );
			this.lATESTINITIALINSTALLERURLToolStripMenuItem.Size = new System.Drawing.Size( 161, 22 );
			this.lATESTINITIALINSTALLERURLToolStripMenuItem.Text = LocalizedStrings.StringLookup.GetString( 3112 );
			this.lATESTINITIALINSTALLERURLToolStripMenuItem.Click += new System.EventHandler( this.UserGuideMenuItem_Click );
			// 
			// supportToolStripMenuItem
			// 
			this.supportToolStripMenuItem.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 3124 ) ) ) );
			this.supportToolStripMenuItem.Name = LocalizedStrings.StringLookup.GetString( 3176 );
			this.supportToolStripMenuItem.Size = new System.Drawing.Size( 161, 22 );
			this.supportToolStripMenuItem.Text = LocalizedStrings.StringLookup.GetString( 3216 );
			this.supportToolStripMenuItem.Click += new System.EventHandler( this.SupportMenuItem_Click );
			// 
			// pRODUCTCODENAMEToolStripMenuItem
			// 
			this.pRODUCTCODENAMEToolStripMenuItem.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 3250 ) ) ) );
			this.pRODUCTCODENAMEToolStripMenuItem.Name = LocalizedStrings.StringLookup.GetString( 3284 );
			this.pRODUCTCODENAMEToolStripMenuItem.Size = new System.Drawing.Size( 161, 22 );
			this.pRODUCTCODENAMEToolStripMenuItem.Text = LocalizedStrings.StringLookup.GetString( 3306 );
			this.pRODUCTCODENAMEToolStripMenuItem.Click += new System.EventHandler( this.AboutMenuItem_Click );
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = LocalizedStrings.StringLookup.GetString( 3320 );
			this.toolStripSeparator5.Size = new System.Drawing.Size( 158, 6 );
			// 
			// sET1ToolStripMenuItem1
			// 
			this.sET1ToolStripMenuItem1.Name = LocalizedStrings.StringLookup.GetString( 3362 );
			this.sET1ToolStripMenuItem1.Size = new System.Drawing.Size( 161, 22 );
			this.sET1ToolStripMenuItem1.Text = LocalizedStrings.StringLookup.GetString( 3382 );
			this.sET1ToolStripMenuItem1.Click += new System.EventHandler( this.CloseMenuItem_Click );
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 3394 ) ) ) );
			this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton2.Name = LocalizedStrings.StringLookup.GetString( 3422 );
			this.toolStripButton2.Size = new System.Drawing.Size( 51, 40 );
			this.toolStripButton2.Text = LocalizedStrings.StringLookup.GetString( 2412 );
			this.toolStripButton2.Visible = false;
			// 
			// toolStripButton11
			// 
			this.toolStripButton11.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 3438 ) ) ) );
			this.toolStripButton11.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton11.Name = LocalizedStrings.StringLookup.GetString( 3468 );
			this.toolStripButton11.Size = new System.Drawing.Size( 56, 40 );
			this.toolStripButton11.Text = LocalizedStrings.StringLookup.GetString( 2474 );
			this.toolStripButton11.Visible = false;
			// 
			// toolStripButton13
			// 
			this.toolStripButton13.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 3486 ) ) ) );
			this.toolStripButton13.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton13.Name = LocalizedStrings.StringLookup.GetString( 3516 );
			this.toolStripButton13.Size = new System.Drawing.Size( 51, 40 );
			this.toolStripButton13.Text = LocalizedStrings.StringLookup.GetString( 2538 );
			this.toolStripButton13.Visible = false;
			// 
			// toolStripButton10
			// 
			this.toolStripButton10.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 3534 ) ) ) );
			this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton10.Name = LocalizedStrings.StringLookup.GetString( 3566 );
			this.toolStripButton10.Size = new System.Drawing.Size( 52, 40 );
			this.toolStripButton10.Text = LocalizedStrings.StringLookup.GetString( 2648 );
			this.toolStripButton10.Visible = false;
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = LocalizedStrings.StringLookup.GetString( 3586 );
			this.toolStripSeparator8.Size = new System.Drawing.Size( 6, 43 );
			this.toolStripSeparator8.Visible = false;
			// 
			// toolStripButton5
			// 
			this.toolStripButton5.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 3626 ) ) ) );
			this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton5.Name = LocalizedStrings.StringLookup.GetString( 3654 );
			this.toolStripButton5.Size = new System.Drawing.Size( 46, 40 );
			this.toolStripButton5.Text = LocalizedStrings.StringLookup.GetString( 2752 );
			this.toolStripButton5.Visible = false;
			// 
			// toolStripButton6
			// 
			this.toolStripButton6.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 3670 ) ) ) );
			this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton6.Name = LocalizedStrings.StringLookup.GetString( 3700 );
			this.toolStripButton6.Size = new System.Drawing.Size( 55, 40 );
			this.toolStripButton6.Text = LocalizedStrings.StringLookup.GetString( 2814 );
			this.toolStripButton6.Visible = false;
			// 
			// toolStripButton8
			// 
			this.toolStripButton8.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 3718 ) ) ) );
			this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton8.Name = LocalizedStrings.StringLookup.GetString( 3750 );
			this.toolStripButton8.Size = new System.Drawing.Size( 55, 40 );
			this.toolStripButton8.Text = LocalizedStrings.StringLookup.GetString( 2882 );
			this.toolStripButton8.Visible = false;
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = LocalizedStrings.StringLookup.GetString( 3770 );
			this.toolStripSeparator10.Size = new System.Drawing.Size( 6, 43 );
			this.toolStripSeparator10.Visible = false;
			// 
			// toolStripButton12
			// 
			this.toolStripButton12.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 3812 ) ) ) );
			this.toolStripButton12.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton12.Name = LocalizedStrings.StringLookup.GetString( 3848 );
			this.toolStripButton12.Size = new System.Drawing.Size( 69, 40 );
			this.toolStripButton12.Text = LocalizedStrings.StringLookup.GetString( 3002 );
			this.toolStripButton12.Visible = false;
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = LocalizedStrings.StringLookup.GetString( 3872 );
			this.toolStripSeparator12.Size = new System.Drawing.Size( 6, 43 );
			this.toolStripSeparator12.Visible = false;
			// 
			// toolStripButton3
			// 
			this.toolStripButton3.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 3914 ) ) ) );
			this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton3.Name = LocalizedStrings.StringLookup.GetString( 3944 );
			this.toolStripButton3.Size = new System.Drawing.Size( 52, 40 );
			this.toolStripButton3.Text = LocalizedStrings.StringLookup.GetString( 3112 );
			this.toolStripButton3.Click += new System.EventHandler( this.UserGuideButton_Click );
			// 
			// btnSupport
			// 
			this.btnSupport.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 3962 ) ) ) );
			this.btnSupport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSupport.Name = LocalizedStrings.StringLookup.GetString( 4012 );
			this.btnSupport.Size = new System.Drawing.Size( 69, 40 );
			this.btnSupport.Text = LocalizedStrings.StringLookup.GetString( 4050 );
			this.btnSupport.ToolTipText = LocalizedStrings.StringLookup.GetString( 4068 );
			this.btnSupport.Click += new System.EventHandler( this.SupportButton_Click );
			// 
			// toolStripButton4
			// 
			this.toolStripButton4.Image = ( ( System.Drawing.Image )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 4102 ) ) ) );
			this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton4.Name = LocalizedStrings.StringLookup.GetString( 4134 );
			this.toolStripButton4.Size = new System.Drawing.Size( 60, 40 );
			this.toolStripButton4.Text = LocalizedStrings.StringLookup.GetString( 3306 );
			this.toolStripButton4.Click += new System.EventHandler( this.AboutButton_Click );
			// 
			// linkLabel1
			// 
			this.linkLabel1.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.linkLabel1.Location = new System.Drawing.Point( 4, 431 );
			this.linkLabel1.Name = LocalizedStrings.StringLookup.GetString( 4154 );
			this.linkLabel1.Size = new System.Drawing.Size( 202, 23 );
			this.linkLabel1.TabIndex = 15;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = LocalizedStrings.StringLookup.GetString( 4178 );
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.linkLabel1_LinkClicked );
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 478, 456 );
			this.Controls.Add( this.linkLabel1 );
			this.Controls.Add( this.toolStrip );
			this.Controls.Add( this.pictureBox1 );
			this.Controls.Add( this.tabControl1 );
			this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( LocalizedStrings.StringLookup.GetString( 4220 ) ) ) );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = LocalizedStrings.StringLookup.GetString( 4244 );
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = LocalizedStrings.StringLookup.GetString( 4264 );
			this.Resize += new System.EventHandler( this.MainForm_Resize );
			this.tabControl1.ResumeLayout( false );
			this.tabPage1.ResumeLayout( false );
			this.tabPage2.ResumeLayout( false );
			this.toolStrip.ResumeLayout( false );
			this.toolStrip.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		} //InitializeComponent


		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		/// <summary>
		/// Despite its name this is a Label, used by ArrangeControls as the banner between the
		/// toolbar and the tabs.
		/// </summary>
		private Label pictureBox1;
		private ctlButtonVisibility ctlButtonVisibility1;
		/// <summary>
		/// Lives on tabPage2; that page is removed when licensing is off, but the control object is
		/// still used by MainForm_FormClosed.
		/// </summary>
		private ctlLicensing ctlLicensing1;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Public, unlike the other controls, and ArrangeControls uses its Bottom as the top edge
		/// for the rest of the layout.
		/// </summary>
		public System.Windows.Forms.ToolStrip toolStrip;

		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton3;
		private System.Windows.Forms.ToolStripMenuItem aBUToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem aCTVDESCRIPTIONToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aLWAYSVISIBLEToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aPIVERSIONToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fNAMEToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem hOSTSUFFIXToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem iNITIALVERSIONToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem kEYCODEToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem kNOWNHOSTSToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem lATESTINITIALINSTALLERURLToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem supportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pRODUCTCODENAMEToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem sET1ToolStripMenuItem1;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripButton toolStripButton11;
		private System.Windows.Forms.ToolStripButton toolStripButton13;
		private System.Windows.Forms.ToolStripButton toolStripButton10;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripButton toolStripButton5;
		private System.Windows.Forms.ToolStripButton toolStripButton6;
		private System.Windows.Forms.ToolStripButton toolStripButton8;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripButton toolStripButton12;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		/// <summary>
		/// Visibility is set in SetupForm from the support settings and the Common flags, together
		/// with supportToolStripMenuItem.
		/// </summary>
		private System.Windows.Forms.ToolStripButton btnSupport;
		private System.Windows.Forms.ToolStripButton toolStripButton4;
		private System.Windows.Forms.LinkLabel linkLabel1;
	}
}
