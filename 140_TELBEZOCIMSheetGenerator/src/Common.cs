/*
 * Static helpers that the add-in's commands share for setup, dialogs, folders, licensing and usage
 * tracking. InitialCheck fills the version and language fields, and VersionInfo, ShowException,
 * CheckProductLicense and the analytics client all read them, so those calls should come after
 * InitialCheck or ShowDialogOrModelessDialog has run, or they see nulls. Deployment data and the
 * analytics client are built on first read and cached in static fields. Only one dialog is held at
 * a time, and showing a new one disposes the old one.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LM = TELBEZO.Licensing.Client.LicenseManager;

namespace TELBEZO.CIM.SheetGenerator
{
	internal static class Common
	{
		internal static bool IsDebug = true;

		internal static string ProductFullName = "Sheet Generator";

		internal static string ProductName = "SheetGenerator";

		internal static Guid ProductId = new Guid("00000000-0000-0000-0000-000000000000");

		private static ProductDeploymentData _productDeploymentData;

		/// <summary>
		/// The one dialog this class currently holds; ShowDialogOrModelessDialog disposes it when a
		/// newer dialog replaces it.
		/// </summary>
		private static System.Windows.Forms.Form _currentForm;

		/// <summary>
		/// Created on the first show and then reused as the owner window for modeless dialogs.
		/// </summary>
		private static ACADWindowHandle _autoCadWindowHandle;

		private static string _addInVersion;

		private static string _applicationBuild;

		private static string _applicationMajorVersion;

		private static string _applicationMinorVersion;

		private static string _applicationLanguage;

		private static IAppAnalyticsClient _appAnalyticsClient;

		internal static string ProductDescription => ProductDeploymentData.GetDescription(ProductId);

		internal static bool IsFreeProduct => ProductDeploymentData.IsFree(ProductId);

		internal static ProductDeploymentData ProductDeploymentData
		{
			get
			{
				// Loaded on first read from a path relative to the folder of the executing
				// assembly. If loading throws, the field stays null and the next read tries again.
				if (_productDeploymentData == null)
				{
					_productDeploymentData = ProductDeploymentData.LoadFromProductFolder("Resources/ProductConfiguration.json", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
				}
				return _productDeploymentData;
			}
		}

		internal static string GetProductHelpUrl()
		{
			// Any failure, including a failure to load the deployment data, gives an empty string,
			// so callers must handle "".
			try
			{
				return ProductDeploymentData.GetUserGuideLocation();
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Uses an absolute tolerance: 1.000000005 and 1.0 differ by 5e-9 and count as equal, while
		/// 1.00000002 and 1.0 do not.
		/// </summary>
		internal static bool AreEqual(double a, double b)
		{
			return Math.Abs(a - b) < 1E-08;
		}

		internal static string GetProductName()
		{
			return "SheetGenerator";
		}

		internal static void ShowDialogOrModelessDialog(System.Windows.Forms.Form dialog, bool showModeless)
		{
			// If InitialCheck throws on a version mismatch, the earlier form stays open and the
			// new dialog is never shown.
			InitialCheck();
			if (_currentForm != null && !_currentForm.IsDisposed)
			{
				_currentForm.Hide();
				_currentForm.Dispose();
			}
			_currentForm = dialog;
			if (_autoCadWindowHandle == null)
			{
				_autoCadWindowHandle = new ACADWindowHandle();
			}
			// A modeless form takes the AutoCAD window as its owner, so it stays above that
			// window. ShowDialog blocks until the form closes.
			if (showModeless)
			{
				_currentForm.Show(_autoCadWindowHandle);
			}
			else
			{
				_currentForm.ShowDialog();
			}
		}

		internal static string AddInVersion
		{
			get
			{
				return _addInVersion;
			}
			set
			{
				_addInVersion = value;
			}
		}

		internal static string ApplicationBuild
		{
			get
			{
				return _applicationBuild;
			}
			set
			{
				_applicationBuild = value;
			}
		}

		internal static string ApplicationMajorVersion
		{
			get
			{
				return _applicationMajorVersion;
			}
			set
			{
				_applicationMajorVersion = value;
			}
		}

		internal static string ApplicationMinorVersion
		{
			get
			{
				return _applicationMinorVersion;
			}
			set
			{
				_applicationMinorVersion = value;
			}
		}

		internal static string ApplicationLanguage
		{
			get
			{
				return _applicationLanguage;
			}
			set
			{
				_applicationLanguage = value;
			}
		}

		/// <summary>
		/// Gives text such as "2022.10.0.3 (24.1)", with empty parts if InitialCheck has not run
		/// yet.
		/// </summary>
		internal static string VersionInfo => AddInVersion + " (" + ApplicationMajorVersion + "." + ApplicationMinorVersion + ")";

		internal static string GetCommonDataFolderPath()
		{
			// Resolves to the product folder under the machine-wide ProgramData folder. Errors
			// during creation are swallowed, so the returned path may not exist.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO\\" + GetProductName());
			if (!Directory.Exists(path))
			{
				try
				{
					Directory.CreateDirectory(path);
				}
				catch
				{
				}
			}
			return path;
		}

		internal static string GetUserDataFolderPath()
		{
			// Same as the common folder, but under the per-user roaming AppData folder.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO\\" + GetProductName());
			if (!Directory.Exists(path))
			{
				try
				{
					Directory.CreateDirectory(path);
				}
				catch
				{
				}
			}
			return path;
		}

		internal static void InitialCheck()
		{
			// Runs on every dialog show and overwrites all the version fields each time.
			AddInVersion = "2022.10.0.3";
			// The AutoCAD release this 2022 add-in version is built for (2022, internal version 24.1).
			string requiredVersion = "24.1";
			ApplicationMajorVersion = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major.ToString();
			ApplicationMinorVersion = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor.ToString();
			ApplicationBuild = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build.ToString();
			// The LCID becomes the culture's English name, for example 1033 gives "English (United
			// States)".
			ApplicationLanguage = new CultureInfo(SystemObjects.DynamicLinker.ProductLcid).EnglishName;
			string currentVersion = string.Format("{0}.{1}", ApplicationMajorVersion, ApplicationMinorVersion);
			// Compares exact strings, so a later AutoCAD reporting "24.2" or "25.0" is rejected
			// the same way as an older one.
			if (requiredVersion != currentVersion)
			{
				throw new Exception(string.Format("{0} requires a different AutoCAD version.\r\n\r\nYou are currently running {1}.", AddInVersion, currentVersion));
			}
			// Switches the drawing to model space before any dialog is shown.
			if (LayoutManager.Current.CurrentLayout != "Model")
			{
				LayoutManager.Current.CurrentLayout = "Model";
			}
		}

		/// <summary>
		/// Passing false suppresses the box. When it is shown, it uses the Hand icon, whereas a
		/// call with only a message binds to the one-argument overload and gets Exclamation.
		/// </summary>
		internal static void ShowMessage(string message, bool messageOn = true)
		{
			if (messageOn)
			{
				ShowMessage(message, "Warning", MessageBoxIcon.Hand);
			}
		}

		internal static void ShowMessage(string message, string title, MessageBoxIcon messageBoxIcon)
		{
			MessageBox.Show(message, title, MessageBoxButtons.OK, messageBoxIcon);
		}

		internal static void ShowMessage(string message)
		{
			ShowMessage(message, "Warning", MessageBoxIcon.Exclamation);
		}

		internal static void ShowException(Exception exc, string message, System.Windows.Forms.IWin32Window owner)
		{
			Exception excForDisplay;
			// A message that is null or only whitespace means the original exception is shown
			// unchanged.
			if (string.IsNullOrEmpty(message) || string.IsNullOrEmpty(message.Trim()))
			{
				excForDisplay = exc;
			}
			else
			{
				// For example, "Could not check license" with the inner message "Timeout" displays
				// "Could not check license.\r\n\r\nDetails: Timeout", and the original exception
				// is kept as the inner exception.
				excForDisplay = new Exception(string.Format("{0}.\r\n\r\nDetails: {1}", message, exc.Message), exc);
			}
			ExceptionDialog.ShowDialog(excForDisplay, GetProductName(), Assembly.GetExecutingAssembly(), AddInVersion, ApplicationBuild, ApplicationLanguage, owner);
		}

		internal static void ShowTELBEZOSupport(TELBEZOSupportType type, System.Windows.Forms.IWin32Window owner)
		{
			try
			{
				// The body joins the deployment name and the product name. A failure to load
				// deployment data is also caught below and reported.
				string body = ProductDeploymentData.Name + " " + GetProductName();
				TELBEZOSupport.ContactSupport(type, VersionInfo, body, Assembly.GetExecutingAssembly());
			}
			catch (Exception e)
			{
				ShowException(e, "Unable to show support dialog.", owner);
			}
		}

		internal static string GetRestrictedResourcesFolderPath()
		{
			return "Product should not be using this legacy method.";
		}

		internal static string GetRestrictedResourcesFileName()
		{
			return "Product should not be using this legacy method.";
		}

		internal static bool CheckLegacyLicense(LM lm)
		{
			// A null manager counts as valid, so callers without a legacy manager pass.
			if (lm != null)
			{
				return lm.IsLicenseStillValid(true).IsStillValid;
			}
			return true;
		}

		internal static void CheckProductLicense(ref LM lm, ref bool allowUse, System.Windows.Forms.IWin32Window owner = null)
		{
			try
			{
				// Cleared first, so any exception below leaves use denied.
				allowUse = false;
				string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				LicenseManagerParams licenseManagerParams = new LicenseManagerParams(ProductId, directoryName, AuthenticationEnvironment.Production, TelbezoEnvironment.TelbezoAccounts, AddInVersion, ApplicationBuild, ApplicationLanguage, Assembly.GetExecutingAssembly(), owner, useTrial: true, useEnterprise: true, useAdmin: true);
				lm = new LicenseManager(GetRestrictedResourcesFileName(), licenseManagerParams, false);
				LicenseType productLicense = lm.GetProductLicense();
				switch (productLicense)
				{
				// A failed license disposes the manager and returns null through the ref
				// parameter.
				case LicenseType.Failed:
					lm.Dispose();
					lm = null;
					break;
				case LicenseType.Licensed:
				case LicenseType.LimitedUse:
				// Every other result, including license types not listed here, allows use.
				default:
					allowUse = true;
					break;
				}
			}
			catch (Exception ex)
			{
				// If GetProductLicense throws, lm still holds the manager created above.
				ShowException(ex, "Could not check license.", null);
			}
		}

		internal static IAppAnalyticsClient AppAnalyticsClient
		{
			get
			{
				// Built once per session of the add-in. The steps below read the version fields,
				// which InitialCheck fills.
				if (_appAnalyticsClient == null)
				{
					string installedTELBEZOProductVersion = ProductInformation.GetInstalledTELBEZOProductVersion(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
					TelbezoAppInfo telbezoAppInfo = new TelbezoAppInfo(ProductId, GetProductName(), installedTELBEZOProductVersion);
					TelbezoProductInfo telbezoProductInfo = new TelbezoProductInfo(ProductDeploymentData.Id, ProductDeploymentData.Name, installedTELBEZOProductVersion);
					AutodeskAppInfo autodeskAppInfo = new AutodeskAppInfo(AddInVersion, VersionInfo, ApplicationBuild, ApplicationLanguage);
					TelbezoUserInfo userInfo;
					try
					{
						// If no user can be resolved or the cast fails, userInfo falls back to
						// null and analytics still runs without user details.
						TelbezoUser signedInUser = (TelbezoUser)new AddInAuthentication("https://accounts.vendor.example/login", AuthenticationEnvironment.Production).GetSignedInUser();
						TelbezoOrganizationInfo organizationInfo = new TelbezoOrganizationInfo(signedInUser.OrganizationId, signedInUser.OrganizationName);
						userInfo = new TelbezoUserInfo(signedInUser.Id, signedInUser.Email, signedInUser.DisplayName, organizationInfo);
					}
					catch
					{
						userInfo = null;
					}
					_appAnalyticsClient = new AppAnalyticsClient("https://analytics.vendor.example", telbezoAppInfo, telbezoProductInfo, autodeskAppInfo, userInfo);
					// A session starts as soon as the client is created.
					_appAnalyticsClient.StartSession();
				}
				return _appAnalyticsClient;
			}
		}

		internal static void TrackAppSessionStart()
		{
			// Goes through the lazy getter, so the first call also builds the client, and the
			// getter starts a session there before this call.
			AppAnalyticsClient?.StartSession();
		}

		internal static void TrackAppSessionEnd()
		{
			// If no client exists yet, the getter builds one and starts a session before this call
			// ends it.
			AppAnalyticsClient?.EndSession();
		}
	}
}
