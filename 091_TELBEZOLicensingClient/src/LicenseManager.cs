using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Timers;
using EncryptionTools = TELBEZO.Util.EncryptionTools;
using TELBEZO.Util.LoggingTools;
using System.Collections.Generic;
using TELBEZO.Products.Shared;
using TELBEZO.Products.Data;
using TELBEZO.Util.EncryptionTools;
using TELBEZO.CloudSharedLicensing.Client;
using TELBEZO.CloudSharedLicensing.Shared;

namespace TELBEZO.Licensing.Client
{
	/// <summary>
	/// The main TELBEZO licensing management class.
	/// 
	/// Use this either to subscribe to the HeartbeatReportsLicenseLost event, which will get called if a period heartbeat reports the license as lost,
	/// or to query the license type with GetProductLicense.
	/// 
	/// </summary>
	public partial class LicenseManager : IDisposable
	{
		#region member variables

		internal String m_strApplicationFolder = string.Empty;
		internal String m_strApplicationName = string.Empty;
		internal String m_strHostApplicationName = string.Empty;
		private IntPtr m_hLibHandle = IntPtr.Zero;
		private IntPtr m_iProcAddress = IntPtr.Zero;
		private bool m_bLoaded = false;
		private frmEventingThreadHandler m_frmWorkerThread;
		internal LicenseType m_licensingType = LicenseType.Unknown;
		public event LicenseLostEventHandler HeartbeatReportsLicenseLost;

		/// <summary>
		/// PLM-450
		/// </summary>
		internal LicenseType m_licenseType = LicenseType.Unknown;
		internal bool m_LicenseOK = false;
		
		private System.Timers.Timer NetworkFloatingHeartbeat_Timer;
		/// <summary>
		/// Interval value for the heartbeat timer. The constructor sets it again to the same value.
		/// </summary>
		private int m_intNetworkFloatingHeartbeat_TimerInterval_MS = 30;
		internal bool m_bHeartbeat_Timer_Hosts_Licensing_Enabled = true;
		private DateTime? m_dtFloatingLicenseClaimedTime;
		/// <summary>
		/// Number of VerifyOK checks between requeries. The constructor sets it again to the same
		/// value.
		/// </summary>
		int m_intLicenseOK_CycleCount = 300;//requery every 300 times we check VerifyOK

		/// <summary>
		/// From LicensingSettings object.
		/// </summary>
		internal LicensingSettings m_objLicensingSettings;

		/// <summary>
		/// Regristry value that stores the Autodesk Version Number - used for mapping how we license an Autodesk product
		/// </summary>
		internal String m_strAutodeskVersionNumber = string.Empty;

		/// <summary>
		/// Registry value that stores the Autodesk Version Build - used for mapping how we license an Autodesk product
		/// </summary>
		internal String m_strAutodeskVersionBuild = string.Empty;

		/// <summary>
		/// Regristry value that stores the Autodesk Language - used for mapping how we license an Autodesk product
		/// </summary>
		internal String m_strAutodeskLanguage = string.Empty;

		/// <summary>
		/// Local reference to the calling assembly - the plugin
		/// </summary>
		internal Assembly m_AssemblyPugin;

		/// <summary>
		/// The external form that will own any error dialogs
		/// </summary>
		internal IWin32Window m_ownerForm = null;

		/// <summary>
		/// ProductInfo object.  Initialized in constructor.
		/// </summary>
		internal Products.Shared.ProductInfo m_productInfo;

		/// <summary>
		/// EnvironmentInfo object.  Initialized in constructor.
		/// </summary>
		internal EnvironmentInfo m_environmentInfo;

		/// <summary>
		/// Whether or not error dialogs and warning messages are suppressed.
		/// </summary>
		internal bool m_silentMode = false;

		/// <summary>
		/// The singleton CloudShared Licensing Manager.  Used by all CloudShared clients - LicenseManager, WebClients, and Services
		/// </summary>
		internal static CloudSharedLicensingManager m_CloudSharedLicensingManager = CloudSharedLicensingManager.GetManager();

		/// <summary>
		/// The CloudShared licensing result of a Cloud Shared license request - be it to check it out, check it in, or sync it.
		/// </summary>
		internal CloudSharedLicenseResult m_objCloudSharedLicenseResult = null;

		internal bool m_bLicenseCheckEnabled = true;

		#endregion

		/// <summary>
		/// The constructor validates all of the mandatory arguments, reads the licensing settings and then checks that the configured license is available.
		/// If the license is not available, a warning is logged and, unless in silent mode, shown.
		/// </summary>
		/// <param name="authorizationKey">The product-specific key, obtained from the production website or your account rep.  You probably already had to enter it.</param>
		/// <param name="licenseManagerParams"></param>
		public LicenseManager(String authorizationKey, LicenseManagerParams licenseManagerParams, Boolean silentMode = false)
		{
			//Initialize variables.
			m_strApplicationFolder = string.Empty;
			// These resets repeat the field initializers, so a change to a default has to be made
			// in both places.
			m_strApplicationName = string.Empty;
			m_strHostApplicationName = string.Empty;
			m_hLibHandle = IntPtr.Zero;
			m_iProcAddress = IntPtr.Zero;
			m_intNetworkFloatingHeartbeat_TimerInterval_MS = 30;
			m_bHeartbeat_Timer_Hosts_Licensing_Enabled = true;
			m_intLicenseOK_CycleCount = 300;//requery every 300 times we check VerifyOK
			m_strAutodeskVersionNumber = string.Empty;
			m_strAutodeskVersionBuild = string.Empty;
			m_strAutodeskLanguage = string.Empty;
			m_bLicenseCheckEnabled = true;

			//Name used for logging.
			string methodName = "LicenseManager";

			Common.WriteLog(methodName, "Beginning method.", SeverityLevel.Production);

			//Check mandatory parameters and throw if there is a problem.
			Common.ValidateAuthorizationKey(authorizationKey);

			// Check for null first, because every later step reads properties of
			// licenseManagerParams.
			if (licenseManagerParams == null)
				throw new ArgumentNullException("licenseManagerParams");

			//#3 Validating the License Information (password, name, tool, etc.).
			if (licenseManagerParams.ToolID == Guid.Empty)
				throw new Exception("Please specify the Tool Type ID field. Set this value to be the same as the ID field in the Tools table in your database.");

			if (string.IsNullOrWhiteSpace(licenseManagerParams.ProductDataFolder))
				throw new Exception("Please specify the Product Data Folder.");

			// The data folder must already exist. It is not created here, so a missing folder
			// stops construction before any settings are read.
			if (!Directory.Exists(licenseManagerParams.ProductDataFolder))
				throw new DirectoryNotFoundException(String.Format("The following Product Data Folder does not exist: {0}", licenseManagerParams.ProductDataFolder));
				
			//Expose the licenseManagerParams for any methods that do not have scope.
			licenseManagerParams_set(licenseManagerParams);

			Common.WriteLog(methodName, "silentMode=" + silentMode, SeverityLevel.Production);
			Common.WriteLog(methodName, "licenseManagerParams=" + licenseManagerParams, SeverityLevel.Production);

			//Initialize the product info object.
			ProductInfo productInfo = new Products.Shared.ProductInfo(licenseManagerParams);

			if (productInfo == null)
				throw new Exception("The productInfo could not be created, and thus the license could not be validated.");

			//Initialize the environment info object.
			m_environmentInfo = new EnvironmentInfo();
			// Both environments come from the parameters and are set before the licensing settings
			// are read.
			m_environmentInfo.SetAuthenticationEnvironment(licenseManagerParams.AuthenticationEnvironment);
			m_environmentInfo.SetTELBEZOEnvironment(licenseManagerParams.TELBEZOEnvironment);

			/// Track how the Autodesk field mappings in PPManager Applications Control Panel.				
			m_strAutodeskVersionNumber = licenseManagerParams.AutodeskVersionNumber;
			m_strAutodeskVersionBuild = licenseManagerParams.AutodeskVersionBuild;
			m_strAutodeskLanguage = licenseManagerParams.AutodeskLanguage;
			m_AssemblyPugin = licenseManagerParams.CallingAssembly;

			//Pass in the owner form.
			if (licenseManagerParams.OwnerForm == null)
				m_ownerForm = null;
			else
				m_ownerForm = licenseManagerParams.OwnerForm as IWin32Window;

			string strMessage = string.Empty;
			
			// Placeholder name for any dialog shown before the real application name is assigned
			// further down.
			m_strApplicationName = "Licensed Application";
			m_productInfo = productInfo;
			// Host name and silent mode are fixed here, before any warning below decides whether
			// to show a dialog.
			m_strHostApplicationName = productInfo.GetHostApplicationName();
			m_silentMode = silentMode;

			//Read in the LicensingSettings from passed-in licenseManagerParams.
			m_objLicensingSettings = new LicensingSettings(Common.GetApplicationAuthorizationKey(), productInfo.ApplicationInstallationFolder, productInfo.GetApplicationName(), productInfo.GetProductVersion());

			//Verify the floating license before we start the Timer and load the tool!
			if ((m_objLicensingSettings.LicenseType == LicenseType.NetworkFloating) && (productInfo.IsNetworkFloatingLicenseAvailable() == false))
			{
				strMessage = productInfo.GetProduct().Name + 
					" cannot be started because it is unable to communicate with the network floating license.  Please ensure that the license server is reachable, and check with your company's network administrator.";

				Common.WriteLog(methodName, strMessage, SeverityLevel.Error);

				// Silent mode suppresses only the dialog; the error is still logged above.
				if (m_silentMode == false)
					MessageBox.Show(strMessage, "License Not Available", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			//Verify the nodelocked license is valid
			if ((m_objLicensingSettings.LicenseType == LicenseType.NodeLocked) && (productInfo.IsNodeLockedLicenseValid() == false))
			{
				strMessage = productInfo.GetProduct().Name + 
					" cannot be started because a nodelocked license file containing a valid license could not be accessed.  Please ensure that the nodelocked license file is present in the nodelocked license folder, and check with your company's network administrator.";

				Common.WriteLog(methodName, strMessage, SeverityLevel.Error);

				if (m_silentMode == false)
					MessageBox.Show(strMessage, "License Not Available", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			//Verify the local trial license is valid
			if ((m_objLicensingSettings.LicenseType == LicenseType.Trial) && (productInfo.IsTrialLicenseValid() == false))
			{
				strMessage = productInfo.GetProduct().Name + 
					" cannot be started because a trial license file containing a valid license could not be accessed.  Please ensure that the trial license file is present in the trial license folder, and check with your company's network administrator.";

				Common.WriteLog(methodName, strMessage, SeverityLevel.Error);

				if (m_silentMode == false)
					MessageBox.Show(strMessage, "License Not Available", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			//Verify the cloud shared license is valid
			if ((m_objLicensingSettings.LicenseType == LicenseType.CloudShared) && (productInfo.IsCloudSharedLicenseValid() == false))
			{
				strMessage = productInfo.GetProduct().Name + 
					" cannot be started because a valid cloud license file could not be accessed.  Please ensure that the cloud license file is present in the cloud license folder, and check with your company's network administrator.";

				Common.WriteLog(methodName, strMessage, SeverityLevel.Error);

				if (m_silentMode == false)
					MessageBox.Show(strMessage, "License Not Available", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			
			//Set the IgnoreWhenReleasingBuildFiles list to a blank list.
			if (Common.IgnoreWhenReleasingBuildFiles == null)
				Common.IgnoreWhenReleasingBuildFiles = new List<string>();
									
			m_strApplicationFolder = productInfo.ApplicationInstallationFolder;
			// The placeholder name is replaced now that productInfo is known.
			m_strApplicationName = productInfo.GetApplicationName();
			m_hLibHandle = IntPtr.Zero;
			m_iProcAddress = IntPtr.Zero;
			// Both license-type fields start as Unknown. GetProductLicense assigns
			// m_licensingType, and m_licenseType stays Unknown here.
			m_licensingType = LicenseType.Unknown;
			m_licenseType = LicenseType.Unknown;
			m_bLoaded = false;
			
			//Subscribe to license lost notifications from Cloud Shared licensing.
			m_CloudSharedLicensingManager.AddLicenseLostHandler(new EventHandler<LicenseLostEventArgs>(LicenseLost_OnHeartbeatReportsLicenseLost));
			
			Common.WriteLog(methodName, "Ending method.", SeverityLevel.Production);
			
		}//LicenseManager constructor

		/// <summary>
		/// LicenseLost event handler for CloudShared licensing.
		/// </summary>
		private void LicenseLost_OnHeartbeatReportsLicenseLost(object sender, LicenseLostEventArgs e)
		{
			string methodName = "TELBEZO.Licensing.LicenseManager.LicenseLost_OnHeartbeatReportsLicenseLost";

			Common.WriteLog(methodName, "Beginning method.", SeverityLevel.Production);
			
			//Raise the Heartbeat Reports No License event on the external client.
			if (m_frmWorkerThread != null)
			{
				// Exceptions from the client's handler are logged and not thrown back into the
				// CloudShared notification source.
				try
				{
					Common.WriteLog(methodName, "Calling the HeartbeatReportsLicenseLost() event handler.", SeverityLevel.Production);
					m_frmWorkerThread.HeartbeatReportsNoLicense(ref e);
				}
				catch (Exception ex)
				{
					Common.WriteLog(methodName, ex.Message, SeverityLevel.Error);
				}
			}
			
			Common.WriteLog(methodName, "Ending method.", SeverityLevel.Production);
		}

		/// <summary>
		/// Dispose of the object and clean up any other local variables to help with garbage collection.
		/// </summary>
		~LicenseManager()
		{
			// A finalizer must not throw, so every failure is swallowed and only the end is
			// logged.
			try
			{
				Common.WriteLog("~LicenseManager", "Beginning method.", SeverityLevel.Production);
				Release_LicenseServer();

				StopNetworkFloatingLicensingHeartbeats();

				// Dispose runs Release_LicenseServer and StopNetworkFloatingLicensingHeartbeats
				// again, so both must tolerate a second call.
				Dispose();
			}
			catch
			{
			}
			finally
			{
				Common.WriteLog("~LicenseManager", "Ending method.", SeverityLevel.Production);
			}
		}//destructor

		/// <summary>
		/// Garbage collection
		/// </summary>
		public void Dispose()
		{
			try
			{
				// methodName is scoped to the try block, so the finally block logs with a literal
				// name instead.
				string methodName = MethodInfo.GetCurrentMethod().Name;
				
				Common.WriteLog(methodName, "Beginning method.", SeverityLevel.Production);

				Release_LicenseServer();

				//Stop the heartbeats.
				StopNetworkFloatingLicensingHeartbeats();

				//Dispose of the heartbeat worker thread.
				if (m_frmWorkerThread != null)
				{
					// The form is closed, disposed and set to null, so a later Dispose or
					// finalizer call skips this block.
					m_frmWorkerThread.Close();
					m_frmWorkerThread.Dispose();
					m_frmWorkerThread = null;
				}
			}
			catch
			{
			}
			finally
			{
				Common.WriteLog("Dispose", "Ending method.", SeverityLevel.Production);
			}
		}//Dispose

		/// <summary>
		/// Gets the type of license being used. 
		/// </summary>
		/// <returns></returns>
		public LicenseType GetProductLicense()
		{
			string methodName = MethodInfo.GetCurrentMethod().Name;
			
			string strMessage = null;

			try
			{
				Common.WriteLog(methodName, "Beginning method.", SeverityLevel.Production);

				// Products that use Wibu take the license from Wibu; all others read it from the
				// registry.
				if (m_productInfo.UsesWibuLicensing())
				{
					strMessage = string.Format("Verifying the Tool License with Wibu: {0}", m_productInfo.GetToolName());
					Common.WriteLog(methodName, strMessage, SeverityLevel.Production);

					m_licensingType = GetLicense_FromWibu();

				}
				else
				{
					strMessage = string.Format("Verifying the Tool License with Registry Key: {0}", m_productInfo.GetToolName());
					Common.WriteLog(methodName, strMessage, SeverityLevel.Production);

					m_licensingType = GetLicense_FromReg();
				}
			}
			catch(LicenseNotFoundException ex)
			{
				Common.WriteLog(methodName, "License entry not found from database.  Licesense not validated. " + ex.Message, SeverityLevel.Error);

				// In silent mode there is no way to ask the user, so the exception is rethrown and
				// the caller gets no LicenseType.
				if (m_silentMode == false)
				{
					MessageBox.Show(ex.Message, "No Compatible Licenses Found", MessageBoxButtons.OK, MessageBoxIcon.Error);

					// The type is reset only in the interactive branch; in silent mode the rethrow
					// leaves the field as it was.
					m_licensingType = LicenseType.Unknown;
					m_objCloudSharedLicenseResult = null;

					// If the user declines, the method returns Unknown.
					if (MessageBox.Show("Would you like to enter a licensing key?", "Enter Licensing Key", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						Common.WriteLog(methodName, "Offering to change licensing.", SeverityLevel.Production);

						//This call can result in rebooting if the PromulgateUserAssignment has User rather than Admin/AllUsers set for this product.
						ChangeLicensing();
					}
				}
				else
				{
					throw;//Cannot recover LicenseType so re-throw.
				}
			}
			catch(Exception ex)
			{
				Common.WriteLog(methodName, "Could not validate license for tool or issues in the client class. " + ex.Message, SeverityLevel.Error);
				m_licensingType = LicenseType.Unknown;
				m_objCloudSharedLicenseResult = null;

				// When not silent, the error is shown and Unknown is returned instead of thrown,
				// so callers must check for Unknown.
				if (m_silentMode == false)
				{
					// The dialog is given the plugin assembly, the Autodesk version details and
					// the owner form stored by the constructor.
					ExceptionDialog.Show(ex, m_strApplicationName, m_AssemblyPugin, m_strAutodeskVersionNumber, m_strAutodeskVersionBuild, m_strAutodeskLanguage, m_ownerForm);
				}
				else
				{
					throw;//Cannot recover LicenseType so re-throw.
				}
			}

			strMessage = string.Format("licensingType={0}", m_licensingType.ToString());
			Common.WriteLog(methodName, strMessage, SeverityLevel.Production);
			
			// The result is also kept in m_licensingType for other members of the class.
			return m_licensingType;

		}//GetProductLicense
	}//class
}//namespace
