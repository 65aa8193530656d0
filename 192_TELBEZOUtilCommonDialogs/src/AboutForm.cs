/*
 * Shows an About dialog for an add-in product, built from one AboutFormData object. Every
 * constructor ends in initialize, which keeps that object in _aboutFormData, fills in the labels,
 * picks one of two logos, and shows each optional button only when its URL is not blank. It then
 * reads the support-link settings and lays out the controls in code. positionControls runs at the
 * end of initialize and again on every Resize, so the designer locations are only starting values.
 * Click handlers either open a stored URL through Process.Start or send a typed request through
 * showTELBEZOSupport. Two static helpers build mailto subject strings for bug reports and feature
 * requests.
 */
#region "Imports"

using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using TELBEZO;

#endregion

namespace TELBEZO.Util.CommonDialogs
{
	 public class AboutForm : Form
	 {
		  /// <summary>
		  /// Set once by initialize and read by every click handler and by showTELBEZOSupport, so
		  /// none of them can run before initialize has stored it.
		  /// </summary>
		  private AboutFormData _aboutFormData;
		  private System.ComponentModel.IContainer components;
		  internal System.Windows.Forms.Button btnRequestFeature;
		  internal System.Windows.Forms.LinkLabel lnkTELBEZOSupportURL;
		  internal System.Windows.Forms.LinkLabel lnkAppWebsite;
		  internal System.Windows.Forms.Label lblTELBEZOSupport;
		  internal System.Windows.Forms.Label lblAppWebsite;
		  internal System.Windows.Forms.Label lblProductName;
		  internal System.Windows.Forms.Label lblProductDescription;
		  /// <summary>
		  /// The two logo picture boxes are given the same location and size in positionControls,
		  /// and initialize makes exactly one of them visible.
		  /// </summary>
		  internal System.Windows.Forms.PictureBox pbGardeniaRtLogo;
		  internal System.Windows.Forms.Label lblCopyright;
		  internal System.Windows.Forms.Button btnOK;
		  internal System.Windows.Forms.Button btnSysInfo;
		  internal System.Windows.Forms.Button btnDownloadLatestInstaller;
		  internal System.Windows.Forms.Label lblInstalledSuiteVersion;
		  internal System.Windows.Forms.Label lblInstalledSuiteVersionValue;
		  internal System.Windows.Forms.Button btnBuyNow;
		  internal System.Windows.Forms.Button btnReportBug;
		  internal System.Windows.Forms.PictureBox pbGardeniaCimLogo;

		  #region "Const(s)"

		  /// <summary>
		  /// Per-family default mail targets. Nothing in this file reads them; the obsolete
		  /// constructors use the TELBEZOSupport defaults instead.
		  /// </summary>
		  public const string RET_DEFAULT_REQUEST_FEATURE_URL = "mailto://RevitWishList@vendor.example";

		  public const string RET_DEFAULT_REPORT_BUG_URL = "mailto://ReportBugRevit@vendor.example";

		  public const string CIM_DEFAULT_REQUEST_FEATURE_URL = "mailto://CivilWishList@vendor.example";

		  public const string CIM_DEFAULT_REPORT_BUG_URL = "mailto://ReportBugCivil@vendor.example";

		  #endregion

		  #region "Constructor(s)"

		  /// <summary>
		  /// Initializes a new instance of the <see cref="AboutForm"/> class.
		  /// </summary>
		  /// <remarks>
		  /// The calling (parent) form is not specified, so this will show up in
		  /// the center of the screen.
		  /// </remarks>
		  [Obsolete("This constructor is obsolete.  Please use the one that takes an AboutFormData object as its only argument.")]
		  public AboutForm(string applicationName,
										 string applicationDescription,
										 string revitVersionNumber,
										 string revitVersionBuild,
										 string revitLanguage,
										 string userGuideLocation,
										 System.Reflection.Assembly executingAssembly)
		  {
				// Fills in the fields this overload lacks: the TELBEZOSupport default feature and
				// bug targets, plus empty installer and buy URLs. Because initialize hides any
				// button whose URL is blank, the download and Buy Now buttons stay hidden here.
				AboutFormData aboutFormData = new AboutFormData(applicationName,
																				applicationDescription,
																				revitVersionNumber,
																				revitVersionBuild,
																				revitLanguage,
																				userGuideLocation,
																				executingAssembly);

				aboutFormData.RequestFeatureURL = TELBEZOSupport.DEFAULT_REQUEST_FEATURE_URL;
				aboutFormData.ReportBugURL = TELBEZOSupport.DEFAULT_REPORT_BUG_URL;
				aboutFormData.DownloadLatestInstallerURL = string.Empty;
				aboutFormData.BuyNowURL = string.Empty;

				this.initialize(aboutFormData);

		  }

		  /// <summary>
		  /// Initializes a new instance of the <see cref="AboutForm"/> class.
		  /// </summary>
		  /// <remarks>
		  /// The calling (parent) form is not specified, so this will show up in
		  /// the center of the screen.
		  /// </remarks>
		  [Obsolete("This constructor is obsolete.  Please use the one that takes an AboutFormData object as its only argument.")]
		  public AboutForm(string applicationName,
										 string applicationDescription,
										 string revitVersionNumber,
										 string revitVersionBuild,
										 string revitLanguage,
										 string userGuideLocation,
										 System.Reflection.Assembly executingAssembly,
										 string downloadLatestInstallerURL)
		  {
				// Same as the shorter overload, except the installer URL is passed through, so
				// only the Buy Now URL is left blank.
				AboutFormData aboutFormData = new AboutFormData(applicationName,
																				applicationDescription,
																				revitVersionNumber,
																				revitVersionBuild,
																				revitLanguage,
																				userGuideLocation,
																				executingAssembly,
																				downloadLatestInstallerURL);

				aboutFormData.RequestFeatureURL = TELBEZOSupport.DEFAULT_REQUEST_FEATURE_URL;
				aboutFormData.ReportBugURL = TELBEZOSupport.DEFAULT_REPORT_BUG_URL;
				aboutFormData.BuyNowURL = string.Empty;

				this.initialize(aboutFormData);

		  }

		  /// <summary>
		  /// Initializes a new instance of the <see cref="AboutForm"/> class.
		  /// </summary>
		  /// <remarks>
		  /// The calling (parent) form is not specified, so this will show up in
		  /// the center of the screen.
		  /// </remarks>
		  [Obsolete("This constructor is obsolete.  Please use the one that takes an AboutFormData object as its only argument.")]
		  public AboutForm(string applicationName,
										 string applicationDescription,
										 string revitVersionNumber,
										 string revitVersionBuild,
										 string revitLanguage,
										 string userGuideLocation,
										 System.Reflection.Assembly executingAssembly,
										 string downloadLatestInstallerURL,
										 string buyNowURL
										 )
		  {
				// Only the feature-request and bug-report targets are defaulted; every other value
				// comes from the arguments.
				AboutFormData aboutFormData = new AboutFormData(applicationName,
																				applicationDescription,
																				revitVersionNumber,
																				revitVersionBuild,
																				revitLanguage,
																				userGuideLocation,
																				executingAssembly,
																				downloadLatestInstallerURL,
																				buyNowURL);

				aboutFormData.RequestFeatureURL = TELBEZOSupport.DEFAULT_REQUEST_FEATURE_URL;
				aboutFormData.ReportBugURL = TELBEZOSupport.DEFAULT_REPORT_BUG_URL;

				this.initialize(aboutFormData);

		  }

		  /// <summary>
		  /// Initializes a new instance of the <see cref="AboutForm"/> class.
		  /// </summary>
		  /// <remarks>
		  /// The calling (parent) form is not specified, so this will show up in
		  /// the center of the screen.
		  /// </remarks>
		  [Obsolete("This constructor is obsolete.  Please use the one that takes an AboutFormData object as its only argument.")]
		  public AboutForm(string applicationName,
										 string applicationDescription,
										 string revitVersionNumber,
										 string revitVersionBuild,
										 string revitLanguage,
										 string userGuideLocation,
										 System.Reflection.Assembly executingAssembly,
										 string downloadLatestInstallerURL,
										 string buyNowURL,
										 string requestFeatureURL,
										 string reportBugURL
										)
		  {
				// Every value is passed through unchanged, so nothing is defaulted before
				// initialize runs.
				AboutFormData aboutFormData = new AboutFormData(applicationName,
																				applicationDescription,
																				revitVersionNumber,
																				revitVersionBuild,
																				revitLanguage,
																				userGuideLocation,
																				executingAssembly,
																				downloadLatestInstallerURL,
																				buyNowURL,
																				requestFeatureURL,
																				reportBugURL);

				this.initialize(aboutFormData);

		  }

		  /// <summary>
		  /// Initializes a new instance of the <see cref="AboutForm"/> class.
		  /// </summary>
		  /// <remarks>
		  /// The calling (parent) form is not specified, so this will show up in
		  /// the center of the screen.
		  /// </remarks>
		  public AboutForm(AboutFormData aboutFormData)
		  {
				// The constructor that is not marked obsolete; initialize throws
				// ArgumentNullException if aboutFormData is null.
				this.initialize(aboutFormData);

		  }

		  /// <summary>
		  /// Order matters here: InitializeComponent must run first because every later step reads
		  /// or changes controls it creates. The null check comes after it, so a null argument
		  /// throws only after the controls have been built.
		  /// </summary>
		  private void initialize(AboutFormData aboutFormData)
		  {
				InitializeComponent();

				//
				// So that this form will react same way on all machines irrespective of DPI Scaling
				//
				this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

				if (aboutFormData == null)
				{
					 throw new ArgumentNullException("aboutFormData");

				}

				this._aboutFormData = aboutFormData;

				// The Rt logo is the default; only ProductFamily.CIMTools switches to the other
				// logo. BringToFront then puts that logo on top of the hidden one at the same
				// spot.
				this.pbGardeniaRtLogo.Visible = true;
				this.pbGardeniaCimLogo.Visible = false;

				#region "check for ProductFamily (be sure that you set this!)"

				ProductFamily productFamily = this._aboutFormData.ProductFamily;

				if (productFamily == ProductFamily.CIMTools)
				{
					this.pbGardeniaRtLogo.Visible = false;
					this.pbGardeniaCimLogo.Visible = true;
					this.pbGardeniaCimLogo.BringToFront();
				}
				#endregion

				#region "Set copyright year from current year"
				this.setCopyrightText();
				#endregion

				string appName = this._aboutFormData.ApplicationName;

				// A name made only of spaces counts as missing, so "   " becomes the placeholder.
				// The title uses the trimmed name, but lblProductName gets appName as it stands: "
				// Tool " gives the title "About Tool" while the label keeps the spaces.
				if (string.IsNullOrEmpty(appName) ||
					 string.IsNullOrEmpty(appName.Trim()))
				{
					 appName = "<unspecified telbezo app>";

				}

				this.Text = string.Format("About {0}", appName.Trim());

				#region "Get the installed suite version"

				string installedSuiteVersion =
					 TELBEZOSupport.GetInstalledSuiteVersion(this._aboutFormData.ProductInstallationFolder);

				// Null or empty version text hides both version labels; the text assignment below
				// still runs either way.
				if (string.IsNullOrEmpty(installedSuiteVersion))
				{
					 this.lblInstalledSuiteVersion.Visible = false;
					 this.lblInstalledSuiteVersionValue.Visible = false;

				}

				this.lblInstalledSuiteVersion.Text = installedSuiteVersion;

				#endregion

				// The website label and link are shown or hidden together. The link text is the
				// URL itself, which lnkAppWebsite_LinkClicked later hands to Process.Start.
				if (!string.IsNullOrEmpty(this._aboutFormData.ProductWebSiteURL) &&
					 !string.IsNullOrEmpty(this._aboutFormData.ProductWebSiteURL.Trim()))
				{
					 this.lnkAppWebsite.Text = this._aboutFormData.ProductWebSiteURL;
					 this.lnkAppWebsite.Visible = true;
					 this.lblAppWebsite.Visible = true;
				}
				else
				{
					 this.lnkAppWebsite.Visible = false;
					 this.lblAppWebsite.Visible = false;
				}

				this.lblProductName.Text = appName;
				this.lblProductDescription.Text = this._aboutFormData.ApplicationDescription;

				// Each of the next four buttons starts hidden in the designer and is shown only
				// for a non-blank URL; a URL of only spaces counts as blank.
				if (!string.IsNullOrEmpty(this._aboutFormData.DownloadLatestInstallerURL) &&
					 !string.IsNullOrEmpty(this._aboutFormData.DownloadLatestInstallerURL.Trim()))
				{
					 this.btnDownloadLatestInstaller.Visible = true;
				}
				else
				{
					 this.btnDownloadLatestInstaller.Visible = false;
				}

				if (!string.IsNullOrEmpty(this._aboutFormData.BuyNowURL) &&
					 !string.IsNullOrEmpty(this._aboutFormData.BuyNowURL.Trim()))
				{
					 this.btnBuyNow.Visible = true;
				}
				else
				{
					 this.btnBuyNow.Visible = false;
				}

				// The feature and bug URLs only decide whether these buttons are shown; their
				// click handlers go through showTELBEZOSupport and never read these URLs.
				if (!string.IsNullOrEmpty(this._aboutFormData.RequestFeatureURL) &&
					 !string.IsNullOrEmpty(this._aboutFormData.RequestFeatureURL.Trim()))
				{
					 this.btnRequestFeature.Visible = true;
				}
				else
				{
					 this.btnRequestFeature.Visible = false;
				}

				if (!string.IsNullOrEmpty(this._aboutFormData.ReportBugURL) &&
					 !string.IsNullOrEmpty(this._aboutFormData.ReportBugURL.Trim()))
				{
					 this.btnReportBug.Visible = true;
				}
				else
				{
					 this.btnReportBug.Visible = false;
				}

				#region "Get TELBEZOSupportURL from settings"

				// Makes sure the settings file exists before TELBEZOSupportSettings.Default is
				// read.
				TELBEZOSupport.CreateDefaultAppSettingsFileIfNeeded();

				// The setting hides both the label and the link, but the link text below is set
				// either way.
				if (!TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible)
				{
					 lblTELBEZOSupport.Visible = false;
					 lnkTELBEZOSupportURL.Visible = false;

				}

				this.lnkTELBEZOSupportURL.Text = TELBEZOSupportSettings.Default.TELBEZOSupportURL;

				#endregion

				// Layout runs last, after texts and visibility are set, because AutoSize labels
				// size to their text; for example, lnkTELBEZOSupportURL is placed using
				// lblTELBEZOSupport's width.
				this.positionControls();

		  }

		  #endregion

		  private void setCopyrightText()
		  {
				this.lblCopyright.Text = String.Format("Copyright © 2000-{0}, Example Software, Inc.  All Rights Reserved.", System.DateTime.Now.Year);

		  }

		  /// <summary>
		  /// Builds the parameters for one support request. Product name, host version and product
		  /// version are set only when non-blank, so blank values leave the
		  /// TELBEZOSupportParameters defaults in place.
		  /// </summary>
		  private void showTELBEZOSupport(TELBEZOSupportType type)
		  {
				// The settings file is ensured before ContactSupport runs. The installed version
				// is looked up again on each call rather than taken from what initialize found.
				TELBEZOSupport.CreateDefaultAppSettingsFileIfNeeded();

				TELBEZOSupportParameters telbezoSupportParameters = new TELBEZOSupportParameters();

				telbezoSupportParameters.Type = type;

				if (!string.IsNullOrWhiteSpace(this._aboutFormData.AutodeskSoftwareVersionNumber))
				{
					 telbezoSupportParameters.AutodeskVersion = this._aboutFormData.AutodeskSoftwareVersionNumber;

				}

				if (!string.IsNullOrWhiteSpace(this._aboutFormData.ApplicationName))
				{
					 telbezoSupportParameters.ProductName = this._aboutFormData.ApplicationName;

				}

				string installedSuiteVersion =
					 TELBEZOSupport.GetInstalledSuiteVersion(this._aboutFormData.ProductInstallationFolder);

				if (!string.IsNullOrWhiteSpace(installedSuiteVersion))
				{
					 telbezoSupportParameters.ProductVersion = installedSuiteVersion;

				}

				TELBEZOSupport.ContactSupport(telbezoSupportParameters);

		  }

		  #region "Public Methods (Static)"

		  /// <summary>
		  /// Strips only "\r\n" pairs, so "My\r\nTool" becomes "MyTool" while a lone "\n" stays in.
		  /// The result is the fixed prefix, then the cleaned name, then ".aspx". A null name
		  /// throws NullReferenceException.
		  /// </summary>
		  public static string GetVideosURL(string applicationDisplayName)
		  {
				return "https://www.vendor.example/videos/v_" +
						 applicationDisplayName.Replace("\r\n", "") +
						 ".aspx";

		  }

		  /// <summary>
		  /// Changes only URLs whose scheme is mailto; any other URL, such as an https one, is
		  /// returned as given. A null rawURL throws. Each append passes through Replace so that LF
		  /// and CR become %0a and %0d and cannot break the mailto line. A blank or whitespace name
		  /// appends "*url=&lt;unspecified_telbezo_app_name&gt;*;" in place of the name.
		  /// </summary>
		  public static string UpdateReportBugURL(string rawURL,
													 string applicationName,
													 string revitVersionNumber,
													 System.Reflection.Assembly executingAssembly)
		  {
				// Upper-casing both sides makes the check ignore case, so "MAILTO:" and "mailto:"
				// both match.
				if (rawURL.ToUpperInvariant().StartsWith("mailto:".ToUpperInvariant()))
				{
					 rawURL =
						rawURL + "?subject=<support>".Replace("\n", "%0a").Replace("\x0D", "%0d");

					 #region "Add the name of the application to the subject"

					 if (!string.IsNullOrEmpty(applicationName) &&
						  !string.IsNullOrEmpty(applicationName.Trim()))
					 {
						  rawURL += (" " + applicationName)
										.Replace("\n", "%0a").Replace("\x0D", "%0d");

						  rawURL =
							   (rawURL + " \"" +
								 applicationName +
								 "\"")
							   .Replace("\n", "%0a").Replace("\x0D", "%0d");
					 }
					 else
					 {
						  rawURL =
							   (rawURL +
								 "*url=<unspecified_telbezo_app_name>*;")
							   .Replace("\n", "%0a").Replace("\x0D", "%0d");
					 }
					 #endregion

					 #region "Add the name of the host to the subject"

					 // Replace wraps the whole string built so far, so line breaks in the host
					 // version number are encoded too. A null version adds nothing after " version
					 // ", since string concatenation treats null as empty.
					 rawURL =
						  (rawURL +
							" version " +
							revitVersionNumber)
							.Replace("\n", "%0a").Replace("\x0D", "%0d");

					 // This version comes from the executing assembly, not from the
					 // ProductInstallationFolder that initialize and showTELBEZOSupport use.
					 rawURL =
						  (rawURL +
							" version " +
							TELBEZOSupport.GetInstalledSuiteVersion(executingAssembly))
							.Replace("\n", "%0a").Replace("\x0D", "%0d");

					 // The closing marker already holds encoded line breaks, so it is appended
					 // without a Replace.
					 rawURL = rawURL + "</%0a%0d<%0a%0d>";

					 #endregion
				}

				return rawURL;
		  }

		  /// <summary>
		  /// Uses the same mailto check and escaping as UpdateReportBugURL, but adds no host
		  /// version. With a name given, the suite version is added only when non-blank: for "1.2"
		  /// the text " 1.2/" comes just before the closing marker, and when blank the marker
		  /// follows the name directly.
		  /// </summary>
		  public static string UpdateRequestFeatureURL(string rawURL,
															string applicationName,
															System.Reflection.Assembly executingAssembly)
		  {
				if (rawURL.ToUpperInvariant().StartsWith("mailto:".ToUpperInvariant()))
				{
					 rawURL =
						rawURL + "?subject=<support>".Replace("\n", "%0a").Replace("\x0D", "%0d");

					 #region "Add the name of the application to the subject"

					 if (!string.IsNullOrEmpty(applicationName) &&
						  !string.IsNullOrEmpty(applicationName.Trim()))
					 {
						  rawURL += (" " + applicationName)
										.Replace("\n", "%0a").Replace("\x0D", "%0d");

						  rawURL += (" :FR:" + applicationName)
										.Replace("\n", "%0a").Replace("\x0D", "%0d");

						  string assemblyVersion = TELBEZOSupport.GetInstalledSuiteVersion(executingAssembly);

						  if (!string.IsNullOrEmpty(assemblyVersion) &&
								!string.IsNullOrEmpty(assemblyVersion.Trim()))
						  {
								rawURL += (" " + assemblyVersion + "/")
												.Replace("\n", "%0a").Replace("\x0D", "%0d");
						  }

						  rawURL += "</%0a%0d<%0a%0d>";
					 }
					 else
					 {
						  // When the name is blank, only the placeholder token and the closing
						  // marker are added, with no version lookup.
						  rawURL += "*url=<unspecified_telbezo_app_name>*;"
										.Replace("\n", "%0a").Replace("\x0D", "%0d");

						  rawURL += "</%0a%0d<%0a%0d>";
					 }
					 #endregion
				}

				return rawURL;
		  }

		  #endregion

		  #region "Event Handler(s)"

		  /// <summary>
		  /// btnOK is also the form's AcceptButton and CancelButton with DialogResult.Cancel, so
		  /// Enter and Esc close the dialog as well as this handler.
		  /// </summary>
		  private void okButton_Click(object sender, System.EventArgs e)
		  {
				try
				{
					 this.Close();

				}
				catch (Exception ex)
				{
					 ExceptionDialog.ShowDialog(ex, this);

				}

		  }

		  /// <summary>
		  /// Builds the report from the stored AboutFormData, passing the access flag from
		  /// Common.GetApplicationUserAccessEnabled, and shows it modally. As in every handler
		  /// here, any exception goes to ExceptionDialog with this form as owner.
		  /// </summary>
		  private void btnSysInfo_Click(object sender, System.EventArgs e)
		  {
				try
				{
					 SystemInformation sysInfo = new SystemInformation(Common.GetApplicationUserAccessEnabled());

					 string systemInformation = sysInfo.GetSystemInformation(this._aboutFormData.ApplicationName,
																								this._aboutFormData.ExecutingAssembly,
																								this._aboutFormData.AutodeskSoftwareVersionNumber,
																								this._aboutFormData.AutodeskSoftwareVersionBuild,
																								this._aboutFormData.AutodeskSoftwareLanguage,
																								this._aboutFormData.ProductInstallationFolder);

					 ScrollableTextMessage scrollTextMessage = new ScrollableTextMessage();

					 scrollTextMessage.SetMessage(systemInformation);
					 scrollTextMessage.Text = "System Information";
					 scrollTextMessage.ShowDialog();

				}
				catch (Exception ex)
				{
					 ExceptionDialog.ShowDialog(ex, this);

				}

		  }

		  /// <summary>
		  /// Exceptions are swallowed, so a failure while setting focus or the cursor never stops
		  /// the dialog from appearing.
		  /// </summary>
		  private void AboutForm_Shown(object sender, System.EventArgs e)
		  {
				try
				{
					 this.btnOK.Focus();
					 Cursor.Current = Cursors.WaitCursor;
					 Cursor.Show();
				}
				catch { /* null statement */ }

		  }

		  /// <summary>
		  /// Starts the link text, which initialize set to ProductWebSiteURL, leaving it to the
		  /// system to open the URL.
		  /// </summary>
		  private void lnkAppWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		  {
				try
				{
					 ProcessStartInfo startInfo = new ProcessStartInfo(this.lnkAppWebsite.Text);
					 
					 Process proc = new Process();
					 proc.StartInfo = startInfo;
					 proc.Start();

				}
				catch (Exception ex)
				{
					 ExceptionDialog.ShowDialog(ex, this);

				}

		  }

		  /// <summary>
		  /// The support link does not open its own text; it sends a request of type Support, with
		  /// the link text taken from settings only for display.
		  /// </summary>
		  private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		  {
				try
				{
					 this.showTELBEZOSupport(TELBEZOSupportType.Support);

				}
				catch (Exception ex)
				{
					 ExceptionDialog.ShowDialog(ex, this);

				}

		  }

		  /// <summary>
		  /// Starts the stored URL, not the button text; the button is only visible when that URL
		  /// is non-blank.
		  /// </summary>
		  private void btnDownloadLatestInstaller_Click(object sender, System.EventArgs e)
		  {
				try
				{
					 ProcessStartInfo startInfo = new ProcessStartInfo(this._aboutFormData.DownloadLatestInstallerURL);
					 
					 Process proc = new Process();
					 proc.StartInfo = startInfo;
					 proc.Start();

				}
				catch (Exception ex)
				{
					 ExceptionDialog.ShowDialog(ex, this);

				}

		  }

		  private void btnBuyNow_Click(object sender, System.EventArgs e)
		  {
				try
				{
					 ProcessStartInfo startInfo = new ProcessStartInfo(this._aboutFormData.BuyNowURL);
					 
					 Process proc = new Process();
					 proc.StartInfo = startInfo;
					 proc.Start();

				}
				catch (Exception ex)
				{
					 ExceptionDialog.ShowDialog(ex, this);

				}

		  }

		  /// <summary>
		  /// Sends a Wishlist request through showTELBEZOSupport with the same parameters as the
		  /// other request types.
		  /// </summary>
		  private void btnRequestFeature_Click(object sender, System.EventArgs e)
		  {
				try
				{
					 this.showTELBEZOSupport(TELBEZOSupportType.Wishlist);

				}
				catch (Exception ex)
				{
					 ExceptionDialog.ShowDialog(ex, this);

				}

		  }

		  /// <summary>
		  /// Sends a Bug request; the bug URL in AboutFormData only decides whether this button is
		  /// shown.
		  /// </summary>
		  private void btnReportBug_Click(object sender, System.EventArgs e)
		  {
				try
				{
					 this.showTELBEZOSupport(TELBEZOSupportType.Bug);

				}
				catch (Exception ex)
				{
					 ExceptionDialog.ShowDialog(ex, this);

				}

		  }

		  #endregion

		  #region "Private Methods"

		  /// <summary>
		  /// Places controls in a text column right of the logo and a button column on the right
		  /// edge, with 10-pixel margins. Any exception is swallowed, so a layout failure during
		  /// Resize never reaches the user.
		  /// </summary>
		  private void positionControls()
		  {
				try
				{
					 int horizontalMargin = 10;
					 int verticalMargin = 10;

					 this.pbGardeniaRtLogo.Location = new System.Drawing.Point(0, 0);
					 this.pbGardeniaCimLogo.Location = new System.Drawing.Point(0, 0);

					 // The logo fills the client height and its width is scaled from that height:
					 // the designer height of 315 gives (int)(0.560890 × 315) = 176, so the text
					 // column starts at 176 + 10 = 186.
					 this.pbGardeniaRtLogo.Height = this.ClientSize.Height;
					 this.pbGardeniaRtLogo.Width = (int)((double)0.560890 * (double)this.pbGardeniaRtLogo.Height);
					 this.pbGardeniaCimLogo.Size = this.pbGardeniaRtLogo.Size;

					 // Each of these steps uses the Top and Height of a control placed earlier, so
					 // putting a step before the one it depends on would read stale designer
					 // positions.
					 this.lblProductName.Location = new Point(this.pbGardeniaRtLogo.Left + this.pbGardeniaRtLogo.Width + horizontalMargin,
																		   verticalMargin);

					 this.lblProductDescription.Location = new Point(this.lblProductName.Left,
																					 this.lblProductName.Top + this.lblProductName.Height + verticalMargin);

					 this.lblAppWebsite.Location = new Point(this.lblProductName.Left,
																			this.lblProductDescription.Top + this.lblProductDescription.Height + verticalMargin);

					 this.lblTELBEZOSupport.Location = new Point(this.lblProductName.Left,
																			this.lblAppWebsite.Top + this.lblAppWebsite.Height + verticalMargin);

					 this.lnkTELBEZOSupportURL.Location = new Point(this.lblTELBEZOSupport.Left + this.lblTELBEZOSupport.Width + horizontalMargin,
																				this.lblTELBEZOSupport.Top);

					 this.lnkAppWebsite.Location = new Point(this.lnkTELBEZOSupportURL.Left,
																		this.lblAppWebsite.Top);

					 this.btnOK.Location = new Point(this.ClientSize.Width - this.btnOK.Width - horizontalMargin,
																this.ClientSize.Height - this.btnOK.Height - verticalMargin);

					 this.lblCopyright.Location = new Point(this.lblProductName.Left,
																		 this.btnOK.Top + ((this.btnOK.Height / 2) - (this.lblProductName.Height / 2)));

					 this.btnSysInfo.Left = this.lblProductName.Left;
					 this.btnSysInfo.Top = this.lblTELBEZOSupport.Top + this.lblTELBEZOSupport.Height +
																	((this.lblCopyright.Top -
																		(this.lblTELBEZOSupport.Top + this.lblTELBEZOSupport.Height)) / 2) -
																				 (this.btnSysInfo.Height / 2);

					 this.btnDownloadLatestInstaller.Location = new Point(this.ClientSize.Width - this.btnDownloadLatestInstaller.Width - horizontalMargin,
																									  this.btnSysInfo.Top);

					 // The version value label sits one label height plus a margin above the
					 // download button, and the version caption label is placed to its right.
					 this.lblInstalledSuiteVersionValue.Location = new Point(this.btnDownloadLatestInstaller.Left,
																									 this.btnDownloadLatestInstaller.Top -
																													 this.lblInstalledSuiteVersion.Height - verticalMargin);

					 this.lblInstalledSuiteVersion.Location = new Point(this.lblInstalledSuiteVersionValue.Left + this.lblInstalledSuiteVersionValue.Width + horizontalMargin,
																							  this.lblInstalledSuiteVersionValue.Top);

					 // Buy Now, Request Feature and Report Bug are stacked down from the top-right
					 // corner in that order, 10 pixels apart, whether or not they are visible.
					 this.btnBuyNow.Location = new Point(this.ClientSize.Width - this.btnBuyNow.Width - horizontalMargin,
																	 verticalMargin);

					 this.btnRequestFeature.Location = new Point(this.ClientSize.Width - this.btnRequestFeature.Width - horizontalMargin,
																			  this.btnBuyNow.Top + this.btnBuyNow.Height + verticalMargin);

					 this.btnReportBug.Location = new Point(this.ClientSize.Width - this.btnReportBug.Width - horizontalMargin,
																		 this.btnRequestFeature.Top + this.btnRequestFeature.Height + verticalMargin);

				}
				catch
				{
					 // do nothing 
				}

		  }

		  #endregion

		  #region "Event Handler(s) (Form)"

		  /// <summary>
		  /// Re-runs the layout so that positions and the logo size follow the current ClientSize.
		  /// </summary>
		  private void AboutForm_Resize(object sender, System.EventArgs e)
		  {
				this.positionControls();

		  }

		  #endregion

		  /// <summary>
		  /// Clean up any resources being used.
		  /// </summary>
		  protected override void Dispose(bool disposing)
		  {
				// components is disposed only when disposing is true and the field is non-null;
				// the base Form then disposes the controls it owns.
				if (disposing && components != null)
				{
					 components.Dispose();
				}

				base.Dispose(disposing);
		  }

		  /// <summary>
		  /// Required method for Designer support - do not modify
		  /// the contents of this method with the code editor.
		  /// </summary>
		  private void InitializeComponent()
		  {
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
				this.btnReportBug = new System.Windows.Forms.Button();
				this.btnRequestFeature = new System.Windows.Forms.Button();
				this.btnBuyNow = new System.Windows.Forms.Button();
				this.btnDownloadLatestInstaller = new System.Windows.Forms.Button();
				this.btnSysInfo = new System.Windows.Forms.Button();
				this.lblInstalledSuiteVersion = new System.Windows.Forms.Label();
				this.lblInstalledSuiteVersionValue = new System.Windows.Forms.Label();
				this.lnkTELBEZOSupportURL = new System.Windows.Forms.LinkLabel();
				this.lnkAppWebsite = new System.Windows.Forms.LinkLabel();
				this.lblTELBEZOSupport = new System.Windows.Forms.Label();
				this.lblAppWebsite = new System.Windows.Forms.Label();
				this.lblProductName = new System.Windows.Forms.Label();
				this.lblProductDescription = new System.Windows.Forms.Label();
				this.lblCopyright = new System.Windows.Forms.Label();
				this.btnOK = new System.Windows.Forms.Button();
				this.pbGardeniaRtLogo = new System.Windows.Forms.PictureBox();
				this.pbGardeniaCimLogo = new System.Windows.Forms.PictureBox();
				((System.ComponentModel.ISupportInitialize)(this.pbGardeniaRtLogo)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.pbGardeniaCimLogo)).BeginInit();
				this.SuspendLayout();
				// 
				// btnReportBug
				// 
				this.btnReportBug.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(153)))), ((int)(((byte)(185)))));
				this.btnReportBug.FlatAppearance.BorderColor = System.Drawing.Color.Red;
				this.btnReportBug.FlatAppearance.BorderSize = 0;
				this.btnReportBug.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.btnReportBug.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.btnReportBug.ForeColor = System.Drawing.Color.White;
				this.btnReportBug.Location = new System.Drawing.Point(556, 66);
				this.btnReportBug.Name = "btnReportBug";
				this.btnReportBug.Size = new System.Drawing.Size(191, 25);
				this.btnReportBug.TabIndex = 2;
				this.btnReportBug.Text = "Report a potential &BUG";
				this.btnReportBug.UseVisualStyleBackColor = false;
				this.btnReportBug.Visible = false;
				this.btnReportBug.Click += new System.EventHandler(this.btnReportBug_Click);
				// 
				// btnRequestFeature
				// 
				this.btnRequestFeature.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(153)))), ((int)(((byte)(185)))));
				this.btnRequestFeature.FlatAppearance.BorderColor = System.Drawing.Color.Red;
				this.btnRequestFeature.FlatAppearance.BorderSize = 0;
				this.btnRequestFeature.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.btnRequestFeature.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.btnRequestFeature.ForeColor = System.Drawing.Color.White;
				this.btnRequestFeature.Location = new System.Drawing.Point(556, 35);
				this.btnRequestFeature.Name = "btnRequestFeature";
				this.btnRequestFeature.Size = new System.Drawing.Size(191, 25);
				this.btnRequestFeature.TabIndex = 2;
				this.btnRequestFeature.Text = "Request a new &FEATURE";
				this.btnRequestFeature.UseVisualStyleBackColor = false;
				this.btnRequestFeature.Visible = false;
				this.btnRequestFeature.Click += new System.EventHandler(this.btnRequestFeature_Click);
				// 
				// btnBuyNow
				// 
				this.btnBuyNow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(68)))), ((int)(((byte)(224)))));
				this.btnBuyNow.FlatAppearance.BorderColor = System.Drawing.Color.Red;
				this.btnBuyNow.FlatAppearance.BorderSize = 0;
				this.btnBuyNow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.btnBuyNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
								
				this.btnBuyNow.ForeColor = System.Drawing.Color.White;
				this.btnBuyNow.Location = new System.Drawing.Point(556, 4);
				this.btnBuyNow.Name = "btnBuyNow";
				this.btnBuyNow.Size = new System.Drawing.Size(191, 25);
				this.btnBuyNow.TabIndex = 2;
				this.btnBuyNow.Text = "Buy &Now";
				this.btnBuyNow.UseVisualStyleBackColor = false;
				this.btnBuyNow.Visible = false;
				this.btnBuyNow.Click += new System.EventHandler(this.btnBuyNow_Click);
				// 
				// btnDownloadLatestInstaller
				// 
				this.btnDownloadLatestInstaller.Location = new System.Drawing.Point(554, 222);
				this.btnDownloadLatestInstaller.Name = "btnDownloadLatestInstaller";
				this.btnDownloadLatestInstaller.Size = new System.Drawing.Size(193, 23);
				this.btnDownloadLatestInstaller.TabIndex = 17;
				this.btnDownloadLatestInstaller.Text = "Download Latest &Installation";
				this.btnDownloadLatestInstaller.UseVisualStyleBackColor = true;
				this.btnDownloadLatestInstaller.Visible = false;
				this.btnDownloadLatestInstaller.Click += new System.EventHandler(this.btnDownloadLatestInstaller_Click);
				// 
				// btnSysInfo
				// 
				this.btnSysInfo.Location = new System.Drawing.Point(192, 225);
				this.btnSysInfo.Name = "btnSysInfo";
				this.btnSysInfo.Size = new System.Drawing.Size(141, 23);
				this.btnSysInfo.TabIndex = 13;
				this.btnSysInfo.Text = "System Information";
				this.btnSysInfo.UseVisualStyleBackColor = true;
				this.btnSysInfo.Click += new System.EventHandler(this.btnSysInfo_Click);
				// 
				// lblInstalledSuiteVersion
				// 
				this.lblInstalledSuiteVersion.AutoSize = true;
				this.lblInstalledSuiteVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.lblInstalledSuiteVersion.Location = new System.Drawing.Point(674, 203);
				this.lblInstalledSuiteVersion.Name = "lblInstalledSuiteVersion";
				this.lblInstalledSuiteVersion.Size = new System.Drawing.Size(74, 13);
				this.lblInstalledSuiteVersion.TabIndex = 16;
				this.lblInstalledSuiteVersion.Text = "Version Build:";
				// 
				// lblInstalledSuiteVersionValue
				// 
				this.lblInstalledSuiteVersionValue.AutoSize = true;
				this.lblInstalledSuiteVersionValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.lblInstalledSuiteVersionValue.Location = new System.Drawing.Point(553, 203);
				this.lblInstalledSuiteVersionValue.Name = "lblInstalledSuiteVersionValue";
				this.lblInstalledSuiteVersionValue.Size = new System.Drawing.Size(122, 13);
				this.lblInstalledSuiteVersionValue.TabIndex = 15;
				this.lblInstalledSuiteVersionValue.Text = "(installed suite version)";
				// 
				// lnkTELBEZOSupportURL
				// 
				this.lnkTELBEZOSupportURL.AutoSize = true;
				this.lnkTELBEZOSupportURL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.lnkTELBEZOSupportURL.Location = new System.Drawing.Point(313, 179);
				this.lnkTELBEZOSupportURL.Name = "lnkTELBEZOSupportURL";
				this.lnkTELBEZOSupportURL.Size = new System.Drawing.Size(173, 13);
				this.lnkTELBEZOSupportURL.TabIndex = 8;
				this.lnkTELBEZOSupportURL.TabStop = true;
				this.lnkTELBEZOSupportURL.Text = "[ Telephone & Email Support Info ]";
				this.lnkTELBEZOSupportURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
				// 
				// lnkAppWebsite
				// 
				this.lnkAppWebsite.AutoSize = true;
				this.lnkAppWebsite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.lnkAppWebsite.Location = new System.Drawing.Point(313, 156);
				this.lnkAppWebsite.Name = "lnkAppWebsite";
				this.lnkAppWebsite.Size = new System.Drawing.Size(128, 13);
				this.lnkAppWebsite.TabIndex = 4;
				this.lnkAppWebsite.TabStop = true;
				this.lnkAppWebsite.Text = "{productWebsiteUrl}";
				this.lnkAppWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAppWebsite_LinkClicked);
				// 
				// lblTELBEZOSupport
				// 
				this.lblTELBEZOSupport.AutoSize = true;
				this.lblTELBEZOSupport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.lblTELBEZOSupport.Location = new System.Drawing.Point(189, 179);
				this.lblTELBEZOSupport.Name = "lblTELBEZOSupport";
				this.lblTELBEZOSupport.Size = new System.Drawing.Size(95, 13);
				this.lblTELBEZOSupport.TabIndex = 7;
				this.lblTELBEZOSupport.Text = "Technical Support:";
				// 
				// lblAppWebsite
				// 
				this.lblAppWebsite.AutoSize = true;
				this.lblAppWebsite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.lblAppWebsite.Location = new System.Drawing.Point(189, 156);
				this.lblAppWebsite.Name = "lblAppWebsite";
				this.lblAppWebsite.Size = new System.Drawing.Size(52, 13);
				this.lblAppWebsite.TabIndex = 3;
				this.lblAppWebsite.Text = "Product:";
				// 
				// lblProductName
				// 
				this.lblProductName.AutoSize = true;
				this.lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.lblProductName.Location = new System.Drawing.Point(189, 9);
				this.lblProductName.Name = "lblProductName";
				this.lblProductName.Size = new System.Drawing.Size(120, 15);
				this.lblProductName.TabIndex = 0;
				this.lblProductName.Text = "<replace this text>";
				// 
				// lblProductDescription
				// 
				this.lblProductDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.lblProductDescription.Location = new System.Drawing.Point(189, 41);
				this.lblProductDescription.Name = "lblProductDescription";
				this.lblProductDescription.Size = new System.Drawing.Size(354, 106);
				this.lblProductDescription.TabIndex = 1;
				this.lblProductDescription.Text = "<replace this text with the (application) description>";
				// 
				// lblCopyright
				// 
				this.lblCopyright.AutoSize = true;
				this.lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.lblCopyright.ForeColor = System.Drawing.Color.DimGray;
				this.lblCopyright.Location = new System.Drawing.Point(189, 275);
				this.lblCopyright.Name = "lblCopyright";
				this.lblCopyright.Size = new System.Drawing.Size(166, 13);
				this.lblCopyright.TabIndex = 1;
				this.lblCopyright.Text = "Copyright © 2004-2010,  TELBEZO LLC.";
				// 
				// btnOK
				// 
				this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.btnOK.Location = new System.Drawing.Point(556, 272);
				this.btnOK.Name = "btnOK";
				this.btnOK.Size = new System.Drawing.Size(191, 27);
				this.btnOK.TabIndex = 2;
				this.btnOK.Text = "OK";
				this.btnOK.UseVisualStyleBackColor = true;
				this.btnOK.Click += new System.EventHandler(this.okButton_Click);
				// 
				// pbGardeniaRtLogo
				// 
				this.pbGardeniaRtLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbGardeniaRtLogo.Image")));
				this.pbGardeniaRtLogo.Location = new System.Drawing.Point(0, -1);
				this.pbGardeniaRtLogo.Name = "pbGardeniaRtLogo";
				this.pbGardeniaRtLogo.Size = new System.Drawing.Size(175, 312);
				this.pbGardeniaRtLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
				this.pbGardeniaRtLogo.TabIndex = 54;
				this.pbGardeniaRtLogo.TabStop = false;
				// 
				// pbGardeniaCimLogo
				// 
				this.pbGardeniaCimLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbGardeniaCimLogo.Image")));
				this.pbGardeniaCimLogo.Location = new System.Drawing.Point(0, -1);
				this.pbGardeniaCimLogo.Name = "pbGardeniaCimLogo";
				this.pbGardeniaCimLogo.Size = new System.Drawing.Size(175, 312);
				this.pbGardeniaCimLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
				this.pbGardeniaCimLogo.TabIndex = 55;
				this.pbGardeniaCimLogo.TabStop = false;
				// 
				// AboutForm
				// 
				this.AcceptButton = this.btnOK;
				this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
				this.BackColor = System.Drawing.Color.White;
				this.CancelButton = this.btnOK;
				this.ClientSize = new System.Drawing.Size(754, 315);
				this.Controls.Add(this.btnReportBug);
				this.Controls.Add(this.pbGardeniaRtLogo);
				this.Controls.Add(this.btnRequestFeature);
				this.Controls.Add(this.pbGardeniaCimLogo);
				this.Controls.Add(this.btnBuyNow);
				this.Controls.Add(this.btnOK);
				this.Controls.Add(this.btnDownloadLatestInstaller);
				this.Controls.Add(this.lblCopyright);
				this.Controls.Add(this.btnSysInfo);
				this.Controls.Add(this.lblProductName);
				this.Controls.Add(this.lblInstalledSuiteVersion);
				this.Controls.Add(this.lblProductDescription);
				this.Controls.Add(this.lblInstalledSuiteVersionValue);
				this.Controls.Add(this.lblAppWebsite);
				this.Controls.Add(this.lnkTELBEZOSupportURL);
				this.Controls.Add(this.lblTELBEZOSupport);
				this.Controls.Add(this.lnkAppWebsite);
				this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "AboutForm";
				this.ShowIcon = false;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.Text = "About ";
				this.Shown += new System.EventHandler(this.AboutForm_Shown);
				this.Resize += new System.EventHandler(this.AboutForm_Resize);
				((System.ComponentModel.ISupportInitialize)(this.pbGardeniaRtLogo)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.pbGardeniaCimLogo)).EndInit();
				this.ResumeLayout(false);
				this.PerformLayout();

		  }
	 }
}
