using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.Products.Enumerations;
using TELBEZO.Products.Shared;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Licensing.Client
{
	/// <summary>
	/// Joins the nine LicenseManager pieces, which come from different versions: each piece names
	/// the same state and the same steps in its own way. Here every such name is mapped onto the
	/// one field or method that holds it (the fields of LicenseManager.cs, the methods of the other
	/// pieces); only the few states no piece declares get a field of their own.
	/// </summary>
	public partial class LicenseManager
	{
		private bool m_bLicenseBorrowed;
		private bool m_bLicenseKeysWiped;
		private bool m_bRlmEnvironmentSet;
		private LicenseManagerParams m_licenseManagerParams;

		/// <summary>The native licence library binds its entry points by process bitness once.</summary>
		static LicenseManager()
		{
			RLMWrapper.Initialize(Path.GetDirectoryName(typeof(LicenseManager).Assembly.Location));
		}

		#region State under the names the pieces use

		// The licence type in force.
		internal LicenseType IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK { get { return m_licensingType; } set { m_licensingType = value; } }
		internal LicenseType CURRENT_LIC_TYPE { get { return m_licensingType; } set { m_licensingType = value; } }
		internal LicenseType m_ActiveLicenseType { get { return m_licensingType; } set { m_licensingType = value; } }
		public LicenseType CurrentLicenseType => m_licensingType;
		public LicenseType LicenseType => m_licensingType;

		// The licence type the settings asked for when the licence was determined.
		internal LicenseType JODJJOCOLKOBEIPAFNIDDBPFELPONIGDIFGJ { get { return m_licenseType; } set { m_licenseType = value; } }

		internal LicensingSettings FLAFCODLGIBPHIAOEKJAJHGOBLADAOCCCEIM => m_objLicensingSettings;
		internal LicensingSettings m_LicensingSettings => m_objLicensingSettings;
		internal LicensingSettings CURRENT_SETTINGS => m_objLicensingSettings;
		internal LicensingSettings Settings => m_objLicensingSettings;

		internal ProductInfo BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA => m_productInfo;
		internal ProductInfo m_ProductInfo => m_productInfo;
		internal ProductInfo CURRENT_PRODUCT => m_productInfo;
		internal ProductInfo ProductInformation => m_productInfo;

		internal bool JIEHIODEBEBHKFHKDCJMKMMLOCOJOMMJFKHK { get { return m_silentMode; } set { m_silentMode = value; } }
		internal IWin32Window OMCFIHLBLAAJHIHNHIJJBONJGNBACGJIGNEJ => m_ownerForm;
		internal EnvironmentInfo JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD => m_environmentInfo;
		internal string EFHHNMNACGDFENHJCIHLDJHKDMIKKPIOPMNK => m_strApplicationName;
		internal bool KLKIOFINIBJMHDNBBCIMEAHKLEOHHCEEDBJK => m_bLicenseCheckEnabled;

		// The cloud shared licence result and manager.
		internal CloudSharedLicenseResult CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF { get { return m_objCloudSharedLicenseResult; } set { m_objCloudSharedLicenseResult = value; } }
		internal CloudSharedLicenseResult m_CachedCloudLicense => m_objCloudSharedLicenseResult;
		internal CloudSharedLicenseResult OtherMachineActiveCachedLicenseData => m_objCloudSharedLicenseResult;
		internal CloudSharedLicensingManager PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP => m_CloudSharedLicensingManager;
		internal CloudSharedLicensingManager m_CloudSharedLicenseManager { get { return m_CloudSharedLicensingManager; } set { m_CloudSharedLicensingManager = value; } }

		// The network floating (RLM) licence: library handle, checked-out licence, borrow.
		internal IntPtr RLMINSTANCE { get { return m_hLibHandle; } set { m_hLibHandle = value; } }
		internal IntPtr MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ { get { return m_hLibHandle; } set { m_hLibHandle = value; } }
		internal IntPtr LKDCEEJOFAGNBLOKNNLLPJOKHAHKCGLNJBJJ => m_hLibHandle;
		internal IntPtr CHECKEDOUT_LICENSE { get { return m_iProcAddress; } set { m_iProcAddress = value; } }
		internal IntPtr GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD { get { return m_iProcAddress; } set { m_iProcAddress = value; } }
		internal bool CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE { get { return m_bLicenseBorrowed; } set { m_bLicenseBorrowed = value; } }
		internal bool CURRENT_LIC_IS_BORROWED { get { return m_bLicenseBorrowed; } set { m_bLicenseBorrowed = value; } }
		public bool IsBorrowed => m_bLicenseBorrowed;
		internal bool IsNetworkFloatingLicenseLocked => m_bLicenseBorrowed;
		internal bool IsNetworkFloatingLicense => m_licensingType == LicenseType.NetworkFloating;
		internal bool _UsingFloatingLicenseSeat => IsNetworkFloatingLicense && m_iProcAddress != IntPtr.Zero && !m_bLicenseBorrowed;
		internal bool DPIIFGLDCFEOBCLCHCDKBMNIMIFOEAALLNEL { get { return m_bLicenseKeysWiped; } set { m_bLicenseKeysWiped = value; } }
		internal bool RLM_ENVIRONMENT_VAR_IS_SET { get { return m_bRlmEnvironmentSet; } set { m_bRlmEnvironmentSet = value; } }
		/// <summary>The licence library setting naming the licence servers of the settings.</summary>
		internal string _RLMSERVERPATH => "RLM_LICENSE=" + m_objLicensingSettings.LicenseServerPaths;

		// Heartbeats.
		internal System.Timers.Timer MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG { get { return NetworkFloatingHeartbeat_Timer; } set { NetworkFloatingHeartbeat_Timer = value; } }
		internal DateTime? CJNNENLNICJOJCDLJCLPDLPGLKKFDHMENOLM { get { return m_dtFloatingLicenseClaimedTime; } set { m_dtFloatingLicenseClaimedTime = value; } }
		internal int GMAHLHGJFEPLHLFHPPNPPBLALMCOOJKNLNBP => m_intNetworkFloatingHeartbeat_TimerInterval_MS;
		/// <summary>Seconds without a successful heartbeat after which the licence counts as lost.</summary>
		internal int LLBHLCKKPMPFNEGFGJLOAHMEPNBAGOOONKBN => m_intLicenseOK_CycleCount;
		internal bool BBLEPHOBICIMAEKEDFNGBIPEDMIMAAGFEFKH => m_bHeartbeat_Timer_Hosts_Licensing_Enabled;
		internal bool IsHeartbeatActive => HeartbeatsAreRunning;
		internal frmEventingThreadHandler AGOKANBGFBABAMENHGOLAEHNAHFAJCOAEKNO { get { return m_frmWorkerThread; } set { m_frmWorkerThread = value; } }
		internal bool IsLicenseLost => IsNetworkFloatingLicense && m_iProcAddress == IntPtr.Zero;

		// Licence change dialog state.
		internal LicenseType SwitchToLicenseType { get; set; }
		internal bool IsLicenseFileMonitoringEnabled { get; set; } = true;
		internal bool IsImposeLicenseSwitch => SwitchToLicenseType != LicenseType.Unknown;
		internal ProtectedResource ProtectedResource => new ProtectedResource(this);
		internal LicensingCallback LicensingCallback => new LicensingCallback(m_productInfo);

		// Details shown in the exception dialogs.
		internal string ProductName => m_productInfo.GetProductName();
		internal string ProductVersion => m_productInfo.GetDisplayAppVersion();
		internal Guid ProductId => m_productInfo.GetProductId();
		internal int LicenseId => m_productInfo.GetLicensingId();
		internal string CustomerId => Environment.UserDomainName;
		internal string LicensedCompanyName => Environment.UserDomainName;
		internal string UserName => Environment.UserName;
		internal string ComputerOSInfo => new SystemInformation().GetOs();
		internal string EquipmentSerialNumber => new SystemInformation().GetMac();
		internal string ConfigSID => Environment.MachineName;
		internal string ExceptionDisplayMessage => m_strApplicationName;
		internal string ProtectedResourceProductName => m_productInfo.GetProductName();
		internal string ProtectedResourceVersion => m_productInfo.GetDisplayAppVersion();
		internal string ProtectedResourceLicenseFileName => m_objLicensingSettings == null ? string.Empty : m_objLicensingSettings.LicenseServerPaths;
		internal string ProtectedResourceAssemblyName => m_AssemblyPugin == null ? string.Empty : m_AssemblyPugin.GetName().Name;
		internal string ProtectedResourceAssemblyFullName => m_AssemblyPugin == null ? string.Empty : m_AssemblyPugin.FullName;
		internal string ProtectedResourceRuntimeModuleName => m_AssemblyPugin == null ? string.Empty : m_AssemblyPugin.ManifestModule.Name;
		internal bool _IsEnterpriseClient => !m_productInfo.GetUserIsAllowedToBorrowALicense();

		#endregion

		#region Steps under the names the pieces use

		private void licenseManagerParams_set(LicenseManagerParams e)
		{
			ReadSettingsFromFile(e);
			m_licenseManagerParams = e;
		}

		private LicenseType GetLicense_FromReg() => DetermineLicenseType();

		/// <summary>A licence carried by the machine itself: valid only while its node-locked licence checks out.</summary>
		private LicenseType GetLicense_FromWibu()
		{
			if (!m_productInfo.IsNodeLockedLicenseValid())
				throw new LicenseNotFoundException(string.Format("No node-locked license of {0} was found on this machine.", m_productInfo.GetProductName()));
			return LicenseType.NodeLocked;
		}

		private void Release_LicenseServer() => StopAllLicensingHeartbeats();

		private void HeartbeatTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) => HeartbeatService_Elapsed(sender, e);

		private void SetLicensePolicy(string licenseSource) => SetModeToNetworkFloating(licenseSource);

		private void CheckServerPaths(string paths) => SetModeToNetworkFloating(paths);

		private bool NOKDLKOCPMJPGGGABEBNDDILPIAOEAJLKMHC(ref string message, bool retrying) => VerifyNetworkFloatingLicense(ref message, retrying);

		private bool TryAcquireNetworkFloatingLicense(ref string message, bool retrying) => VerifyNetworkFloatingLicense(ref message, retrying);

		internal bool IsNetworkFloatingLicenseValid
		{
			get
			{
				string message = string.Empty;
				return VerifyNetworkFloatingLicense(ref message, false);
			}
		}

		private void ShowNetworkFloatingReconnectDialog(ref string message, ref bool reconnected) => PromptRetryNetworkFloatingLicense(ref message, ref reconnected);

		private void ShowCloudSharedReconnectDialog(ref string message, ref bool reconnected) => PromptRetryCloudLicense(ref message, ref reconnected);

		private void ECACLFMGANEODKHFGIPBJBBLKBJHKEFNDEEE(ProductInfo product, bool isBorrowed, int borrowedDays, bool checkinIfBorrowFails, string licensePath, ref bool isLicensed, ref string message)
			=> CheckoutLicense(product, isBorrowed, borrowedDays, checkinIfBorrowFails, licensePath, ref isLicensed, ref message);

		private void CheckLicenseAndProductSecurityStatus(ProductInfo product, bool isBorrowed, int borrowedDays, bool checkinIfBorrowFails, string licensePath, ref bool isLicensed, ref string message)
			=> CheckoutLicense(product, isBorrowed, borrowedDays, checkinIfBorrowFails, licensePath, ref isLicensed, ref message);

		private void SetNetworkFloatingLicensingResponseFromServer(ProductInfo product, bool isBorrowed, int borrowedDays, bool checkinIfBorrowFails, string licensePath, ref bool isLicensed, ref string message)
			=> CheckoutLicense(product, isBorrowed, borrowedDays, checkinIfBorrowFails, licensePath, ref isLicensed, ref message);

		internal void RetrieveNetworkFloatingLicenses(ProductInfo product, bool isBorrowed, int borrowedDays, bool checkinIfBorrowFails, string licensePath, ref bool isLicensed, ref string message)
			=> CheckoutLicense(product, isBorrowed, borrowedDays, checkinIfBorrowFails, licensePath, ref isLicensed, ref message);

		private void CheckinAllProductLicenses() => CheckInNetworkFloatingLicense();

		private void ReturnLicense() => CheckInNetworkFloatingLicense();

		/// <summary>Checks any floating licence in and closes the licence library session.</summary>
		private void ClosePossibleRLMInstances()
		{
			CheckInNetworkFloatingLicense();
			if (m_hLibHandle != IntPtr.Zero)
			{
				RLMWrapper.TerminateLicensing(m_hLibHandle);
				m_hLibHandle = IntPtr.Zero;
			}
		}

		private void DisconnectNetworkFloatingLicensingServer() => ClosePossibleRLMInstances();

		private void StopHeartbeats() => StopNetworkFloatingLicensingHeartbeats();

		private void MBOLLMHKDBACGGMIBMKMLPKCEEEPHNBEBKFI(object sender, LicenseLostEventArgs e) => LicenseLost_OnHeartbeatReportsLicenseLost(sender, e);

		private void OOBHNFPLNPFFJIFIIAIJFNFKHMCENANFGBFP(object sender, LicenseLostEventArgs e) => HeartbeatReportsLicenseLost?.Invoke(sender, e);

		private DateTime GetBorrowedLicenseExpireDateTime() => GetLicenseExpiresDateTime();

		private string GetLicenseStatus(bool includeBorrowedStatus) => InternalGetLicenseStatusText(includeBorrowedStatus);

		internal string ReadLicenseFile(bool includeBorrowedStatus) => InternalGetLicenseStatusText(includeBorrowedStatus);

		private void LoadLicenseValues() => m_licensingType = DetermineLicenseType();

		internal LicenseType GetActiveLicenseType() => SettingsCheckedOut();

		internal LicenseType SwitchLicenseType(LicenseType licenseType, string paths) => CheckForChanges(licenseType, paths);

		private int GetFloatingLicenseSeatNumber() => RLMWrapper.IntQuery15(m_iProcAddress);

		/// <summary>The most days a licence of this product may be borrowed, as the licensing service sets it.</summary>
		internal int GetMaxBorrowDays() => m_CloudSharedLicensingManager.GetCurrentMaxBorrowDays(m_productInfo.ProductDeploymentData, m_environmentInfo);

		internal void BorrowLicense(int days, bool showBorrowLicenseDialog, IWin32Window owner) => InternalAddLicenseUsingContextCheck(days, showBorrowLicenseDialog, owner);

		internal void LockNetworkFloatingLicense(int days, bool showBorrowLicenseDialog, IWin32Window owner) => InternalAddLicenseUsingContextCheck(days, showBorrowLicenseDialog, owner);

		internal void LockCloudSharedLicense(int days, bool showBorrowLicenseDialog, IWin32Window owner) => InternalAddLicenseUsingContextCheck(days, showBorrowLicenseDialog, owner);

		/// <summary>Returns the borrowed floating licence (a negative day count gives the borrow back).</summary>
		internal bool UnlockNetworkFloatingLicense(bool showExceptions)
		{
			bool returned = false;
			string message = string.Empty;
			CheckoutLicense(m_productInfo, true, -1, false, null, ref returned, ref message);
			if (!returned && showExceptions)
				MessageBox.Show(message, "License Not Returned", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			m_bLicenseBorrowed = m_bLicenseBorrowed && !returned;
			return returned;
		}

		/// <summary>Returns the borrowed cloud shared licence of the product.</summary>
		internal bool UnlockCloudSharedLicense(bool showExceptions)
		{
			try
			{
				m_CloudSharedLicensingManager.ReleaseBorrowedLicense(m_productInfo.ProductDeploymentData, m_environmentInfo);
				return true;
			}
			catch (Exception ex)
			{
				if (!showExceptions)
					throw;
				ShowExceptions.Show(this, ex, m_ownerForm);
				return false;
			}
		}

		#endregion
	}

	/// <summary>
	/// Asks the licence library whether a licence of the product can be checked out from the given
	/// licence path (a folder of licence files or a server list; empty means the library's own
	/// setting). The licence is given back at once.
	/// </summary>
	internal static class LicenseFileCheck
	{
		internal static string NodeLockedFolder(ProductInfo product) => Path.Combine(product.ApplicationInstallationFolder, "NodeLocked");

		internal static string TrialFolder(ProductInfo product) => Path.Combine(product.ApplicationInstallationFolder, "Trial");

		internal static bool CanCheckOut(ProductInfo product, string licensePath)
		{
			string folder = Path.GetDirectoryName(typeof(LicenseFileCheck).Assembly.Location);
			RLMWrapper.Initialize(folder);
			IntPtr handle = RLMWrapper.RLM_Init(licensePath ?? string.Empty, folder, Common.GetCurrentTELBEZORevision());
			try
			{
				if (RLMWrapper.RLM_GetValue(handle) != 0)
					return false;
				IntPtr license = RLMWrapper.RLM_CheckoutLicense(handle, product.GetProductName().ToLowerInvariant(), product.GetProductVersion(), 1);
				bool available = RLMWrapper.RLM_GetCheckedOutLicenseCount(license) == 0;
				RLMWrapper.RlmCheckin(license);
				return available;
			}
			finally
			{
				RLMWrapper.TerminateLicensing(handle);
			}
		}
	}
}
