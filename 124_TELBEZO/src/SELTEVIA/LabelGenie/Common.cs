using TELBEZO.Analytics.Clients;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication;
using TELBEZO.SELTEVIA.AppLicensingUtils;
using TELBEZO.Products.Data;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.WPF;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Interop;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.SELTEVIA.LabelGenie {
	/// <summary>
	/// Provides static methods and variables commonly used within this application.
	/// </summary>
	internal static class Common {
		#region Properties
		/// <summary>
		/// Gets/sets a flag used to track whether our command window instance should be shown modeless or modal.
		/// </summary>
		internal static bool m_CommandLineInvoked = false;

		/// <summary>
		/// The product name.
		/// </summary>
		internal static string m_ProductName = "LabelGenieClassic";

		/// <summary>
		/// The product identified used by the licensing system.
		/// </summary>
		internal static string m_ProductID = "TELBEZO.SELTEVIA.LabelGenie"; 

		/// <summary>
		/// The guid that uniquely identifies the product and is used for licensing.
		/// </summary>
		internal static Guid m_ProductGuid = new Guid("8381DD74-747C-4DE7-8AC0-D1D513AE9E41");

		/// <summary>
		/// Storage for the product deployment information.
		/// </summary>
		static ProductDeploymentData s_ProductDeploymentData = null;

		/// <summary>
		/// Used to hold a reference to our MainWindow instance once it has been created.
		/// Only used when running on the LabelGenie commandline (standard product).
		/// </summary>
		internal static MainWindow s_MainWindow = null;

		/// <summary>
		/// Caches the AutoCAD version description.
		/// </summary>
		static string m_AutoCADBuildDescript;

		/// <summary>
		/// Caches the AutoCAD build number.
		/// </summary>
		static string m_AutoCADBuildNumber_String;

		/// <summary>
		/// Caches the AutoCAD minor version.
		/// </summary>
		static string m_AutoCADBuildNumber_Minor;

		/// <summary>
		/// Caches the AutoCAD major version.
		/// </summary>
		static string m_AutoCADBuildNumber_Major;

		/// <summary>
		/// Caches the AutoCAD version.
		/// </summary>
		static string m_AutoCADVersion;

		static AppSessionAnalyticsClient _analyticsClient;

		/// <summary>
		/// Gets the product description from the deployment data.
		/// </summary>
		internal static string ProductDescription {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Each read goes through DeploymentData, which loads the deployment data on first
				// use.
				return DeploymentData.GetDescription(m_ProductGuid);
			}
		}

		/// <summary>
		/// Gets whether the product is free according to the deployment data.
		/// </summary>
		internal static bool IsFree {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return DeploymentData.IsFree(m_ProductGuid);
			}
		}

		/// <summary>
		/// Gets the deployment data.
		/// </summary>
		/// <value>The ProductDeploymentData instance containing the deployment data.</value>
		internal static ProductDeploymentData DeploymentData {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// The deployment data is loaded once, from the folder holding this assembly, and
				// then cached for later reads.
				if (s_ProductDeploymentData == null) {
					s_ProductDeploymentData = ProductDeploymentData.LoadFromProductFolder(
						"TELBEZO.Commercial",
						Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
				}
				return s_ProductDeploymentData;
			}
		}

		/// <summary>
		/// Gets/sets the AutoCAD version description.
		/// </summary>
		internal static string AutoCADBuildDescript {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_AutoCADBuildDescript; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_AutoCADBuildDescript = value; }
		}

		/// <summary>
		/// Gets/sets the AutoCAD build number.
		/// </summary>
		internal static string AutoCADBuildNumber {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_AutoCADBuildNumber_String; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_AutoCADBuildNumber_String = value; }
		}

		/// <summary>
		/// Gets/sets the AutoCAD minor version.
		/// </summary>
		internal static string AutoCADBuildNumberMinor {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_AutoCADBuildNumber_Minor; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_AutoCADBuildNumber_Minor = value; }
		}

		/// <summary>
		/// Gets/sets the AutoCAD major version.
		/// </summary>
		internal static string AutoCADBuildNumberMajor {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_AutoCADBuildNumber_Major; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_AutoCADBuildNumber_Major = value; }
		}

		/// <summary>
		/// Gets/sets the AutoCAD version.
		/// </summary>
		internal static string AutoCADVersion {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_AutoCADVersion; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_AutoCADVersion = value; }
		}

		/// <summary>
		/// Gets the AutoCAD version description including major and minor version.
		/// </summary>
		internal static string AutoCADFullVersion {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// For example, "AutoCAD 2018" with major 22 and minor 0 gives "AutoCAD 2018
				// (22.0)". If the parts are not yet cached they appear as empty text.
				return AutoCADBuildDescript + " (" + AutoCADBuildNumberMajor + "." + AutoCADBuildNumberMinor + ")";
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets the user guide url.
		/// </summary>
		/// <returns>URL of user guide or empty string if it does not exist.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetUserGuideUrl() {
			// Any failure while reading the location collapses to an empty string, so callers must
			// treat empty as having no guide.
			try {
				return DeploymentData.GetUserGuideLocation();
			} catch {
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the name of the customer that purchased the product.
		/// </summary>
		/// <returns>The customer's name.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetCustomerName() {
			return "TELBEZO.SELTEVIA.LabelGenie";
		}

		/// <summary>
		/// Gets the short product name.
		/// </summary>
		/// <returns>The short product name.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetShortProductName() {
			// Only spaces are removed. The current name contains none, so the result equals the
			// customer name.
			return GetCustomerName().Replace(" ", String.Empty);
		}

		/// <summary>
		/// Verifies that the program is running in the correct AutoCAD platform version and shows the main window.
		/// Only run from within an AutoCAD assembly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static MainWindow ShowMainWindow() {
			// Throws an exception when platform checks fail.
			VerifyAutoCADPlatformVersion();

			//Cleanup any existing instance.
			if(s_MainWindow != null) {
				s_MainWindow = null;
			}

			//Create the main window instance
			s_MainWindow = new MainWindow();
			// The owner has to be assigned before Show or ShowDialog. That keeps the window above
			// AutoCAD, and in the modal case it blocks input to AutoCAD.
			CenterWindowFormOnAutoCAD(s_MainWindow);

			// When started from the command line the window is shown modeless and control returns
			// at once. Otherwise ShowDialog blocks until the window closes, so the returned
			// instance is already closed.
			if(m_CommandLineInvoked) {
				s_MainWindow.Show();
			} else {
				s_MainWindow.ShowDialog();
			}

			return s_MainWindow;
		}

		/// <summary>
		/// Center the specified WPF from window on AutoCAD.
		/// </summary>
		/// <typeparam name="T">The inherited window class.</typeparam>
		/// <param name="a_FromWindow">A reference to the from window.</param>
		/// <returns>The same value that was passed.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static T CenterWindowFormOnAutoCAD<T>(this T a_FromWindow) where T : Window {
			WindowInteropHelper m_InteropHelper1 = new WindowInteropHelper(a_FromWindow);
			// This hands the AutoCAD main window handle to WPF as the native owner. No WPF owner
			// window is needed.
			m_InteropHelper1.Owner = AcadApp.MainWindow.Handle;
			return a_FromWindow;
		}

		/// <summary>
		/// Gets the shared application data folder of the product, creating it when missing.
		/// </summary>
		/// <returns>The folder path.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetCommonAppDataFolder() {
			// The path is the ProgramData folder plus TELBEZO\ and the customer name.
			string m_Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO\\" + GetCustomerName());
			if (!Directory.Exists(m_Folder)) {
				// A creation failure is swallowed, so the returned path may not exist and callers
				// must tolerate that.
				try {
					Directory.CreateDirectory(m_Folder);
				} catch {
				}
			}
			return m_Folder;
		}

		/// <summary>
		/// Gets the per-user application data folder of the product, creating it when missing.
		/// </summary>
		/// <returns>The folder path.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetUserAppDataFolder() {
			// The path is the roaming per-user application data folder plus TELBEZO\ and the
			// customer name.
			string m_Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO\\" + GetCustomerName());
			if (!Directory.Exists(m_Folder)) {
				// As with the shared folder, a failed create is ignored and the path is still
				// returned.
				try {
					Directory.CreateDirectory(m_Folder);
				} catch {
				}
			}
			return m_Folder;
		}

		/// <summary>
		/// Gets the trial description used by the licensing system.
		/// </summary>
		/// <returns>The trial description.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetProductTrialDescription() {
			return LabelGenieResx.ProductTrialDescription;
		}

		/// <summary>
		/// Gets the product version tag used by the licensing system.
		/// </summary>
		/// <returns>The product version tag.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetProductVersionTag() {
			return LabelGenieResx.ProductVersionTagFromAssemblyVersion;
		}

		/// <summary>
		/// Caches the AutoCAD version values and verifies that the running AutoCAD version is supported.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void VerifyAutoCADPlatformVersion() {
			AutoCADBuildDescript = "AutoCAD 2018";
			string m_RequiredVersion = "22.0";
			// The version values are cached before the comparison, so they are filled even when
			// the check then throws.
			AutoCADBuildNumberMajor = AcadApp.Version.Major.ToString();
			AutoCADBuildNumberMinor = AcadApp.Version.Minor.ToString();
			AutoCADBuildNumber = AcadApp.Version.Build.ToString();
			string m_RunningVersion = String.Format("{0}.{1}", AcadApp.Version.Major, AcadApp.Version.Minor);
			// The check compares the text "Major.Minor" exactly, so only 22.0 passes. A running
			// 22.1 or 23.0 throws, and the message names both the required and the running
			// version.
			if (m_RequiredVersion != m_RunningVersion) {
				throw new Exception(String.Format("This program requires {0}. The running AutoCAD version is {1}.", AutoCADBuildDescript, m_RunningVersion));
			}
		}

		/// <summary>
		/// Contacts support.
		/// </summary>
		/// <param name="a_Type">Support type.</param>
		/// <param name="a_SenderWindow">Sender window.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ContactTELBEZOSupport(TELBEZOSupportType a_Type, Window a_SenderWindow) {
			try {
				// The full AutoCAD version text is sent with the request, so it reads best after
				// the platform check has cached the version parts.
				TELBEZOSupport.ContactSupport(a_Type, AutoCADFullVersion, GetCustomerName(), Assembly.GetExecutingAssembly());
			} catch(Exception exc) {
				// Failures are shown to the user in a dialog owned by the sender window and are
				// not rethrown.
				HandleException(exc, "Unable to contact support.", a_SenderWindow);
			}
		}

		/// <summary>
		/// Handles the exception.
		/// </summary>
		/// <param name="a_ExceptionToHandle">Exception to handle.</param>
		/// <param name="a_CustomMessage">Optional custom message to explain.</param>
		/// <param name="a_SenderWindow">Sender window.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HandleException(Exception a_ExceptionToHandle, string a_CustomMessage, Window a_SenderWindow) {
			// Make sure we don't have an empty exception to display.
			Exception exceptionToDisplay;
			// A null, empty or whitespace-only message shows the original exception unchanged.
			// Otherwise the message is prefixed to the exception text, with the original kept as
			// the inner exception.
			if (String.IsNullOrEmpty(a_CustomMessage) || String.IsNullOrEmpty(a_CustomMessage.Trim())) {
				exceptionToDisplay = a_ExceptionToHandle;
			} else {
				// Create a new exception that includes the custom message.
				exceptionToDisplay = new Exception(
					String.Format("{0}\r\n\r\n{1}", a_CustomMessage, a_ExceptionToHandle.Message),
					a_ExceptionToHandle);
			}

			ExceptionDialog.ShowDialog(
				exceptionToDisplay,
				GetCustomerName(),
				Assembly.GetExecutingAssembly(),
				AutoCADBuildDescript,
				AutoCADBuildNumber,
				AutoCADVersion,
				a_SenderWindow == null ? null : new WindowWrapper(a_SenderWindow));
		}

		/// <summary>
		/// Checks if under license control.
		/// </summary>
		/// <param name="a_LicenseManager">LicenseManager reference.</param>
		/// <returns><c>true</c> if [is license still valid] [the specified license manager]; otherwise, <c>false</c>.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetIsLicenseStillValid(LicenseManager a_LicenseManager) {
			// A null manager counts as valid. Only a manager that reports an invalid license
			// yields false.
			if (a_LicenseManager != null) {
				var m_Reason = string.Empty;
				// The reason text filled in by the license manager is discarded here.
				if (!a_LicenseManager.IsLicenseStillValid(ref m_Reason, true)) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// License management.
		/// </summary>
		/// <param name="a_LicenseManager">License mananger reference.</param>
		/// <param name="a_LicenseCheckResult">Outcome of license validation check.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeLicense(ref LicenseManager a_LicenseManager, ref bool a_LicenseCheckResult) {
			try {
				// The result is cleared first, so an exception anywhere below leaves it false. The
				// exception is reported through HandleException, not rethrown.
				a_LicenseCheckResult = false;
				//Create the product info and the license manager.
				var m_ProductInfo = new ProductInfoFactory(GetProductVersionTag())
					.CreateAndFillProductInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), m_ProductGuid);
				a_LicenseManager = new LicenseManager(GetProductTrialDescription(), m_ProductInfo);
				var m_LicenseType2Check = ApplicationType.AutoCAD;
				// Free deployments are checked against the Free license type instead of the
				// AutoCAD type.
				if (Common.IsFree) {
					m_LicenseType2Check = ApplicationType.Free;
				}
				// Check the license, show our dialog if there are problems.
				var m_LicenseStatus = a_LicenseManager.GetProductLicense(
					m_LicenseType2Check,
					Common.AutoCADBuildDescript,
					Common.AutoCADBuildNumber,
					Common.AutoCADVersion,
					Assembly.GetExecutingAssembly(),
					null);
				//Check the results.
				switch (m_LicenseStatus) {
					// A NotValidExit status disposes the manager and clears the caller's
					// reference, so callers see null and a false result.
					case LicenseType.NotValidExit:
						a_LicenseManager.Dispose();
						a_LicenseManager = null;
						return;
					case LicenseType.Commercial:
						break;
					case LicenseType.Trial:
						break;
					case LicenseType.Evaluation:
						break;
					case LicenseType.FreeUpToYear:
						break;
				}
				// Every status other than NotValidExit ends here with true, including any value
				// the switch does not list.
				a_LicenseCheckResult = true;
			}
			catch (Exception exc) { Common.HandleException(exc, "InitializeLicense", null); }
		}

		/// <summary>
		/// Gets the analytics client.
		/// </summary>
		/// <value>The analytics client.</value>
		internal static AppSessionAnalyticsClient AnalyticsClient {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// The client is built once and reused. The AutoCAD values are captured at that
				// moment, so it should first be read after VerifyAutoCADPlatformVersion has filled
				// them.
				if (_analyticsClient == null) {
					// The file version is preferred, and the assembly version is used when the
					// file version is null.
					var m_AppInfo = new TelbezoAppInfo(m_ProductGuid, Common.GetCustomerName(), FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)?.FileVersion ?? Assembly.GetExecutingAssembly().GetName().Version.ToString());
					var m_ProdInfo = new TelbezoProductInfo(Common.DeploymentData.Id, Common.DeploymentData.Name, Common.DeploymentData.VersionName);
					var m_AutoInfo = new AutodeskAppInfo(AutoCADBuildDescript, AutoCADFullVersion, AutoCADBuildNumber, AutoCADVersion);
					var m_AuthTools = new AuthenticationTools("DefaultAuthAppId");
					_analyticsClient = new AppSessionAnalyticsClient(LabelGenieResx.ANALYTICS_URL, m_AppInfo, m_ProdInfo, m_AutoInfo, m_AuthTools);
				}

				return _analyticsClient;
			}
		}

		/// <summary>
		/// Starts an analytics session.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartAnalyticsSession() {
			AnalyticsClient?.StartSession();
		}

		/// <summary>
		/// Ends an analytics session.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EndAnalyticsSession() {
			AnalyticsClient?.EndSession();
		} 
		#endregion
	}
}
