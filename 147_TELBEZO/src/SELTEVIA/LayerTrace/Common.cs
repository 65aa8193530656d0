using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime.SystemObjects;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication;
using TELBEZO.SELTEVIA.AppLicensingUtils;
using TELBEZO.Products.Data;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.Analytics.Clients;

namespace TELBEZO.SELTEVIA.LayerTrace
{
	/// <summary>
	/// Stores common variables that exist throughout the lifetime of the application
	/// </summary>
	internal static class Common
	{
		/// <summary>
		/// This flag determines whether the main window (SyncrordLayerSelectionForm) is modeless. This can be
		/// set to True when it's appropriate to call ShowWindow instead of ShowWindowDialog
		/// </summary>
		internal static bool IsMainWindowModeless = false;

		/// <summary>
		/// Used to detemine the resource that must display in ExceptionForm when
		/// an exception occurs
		/// </summary>
		internal static string ApplicationNameSpace = "TELBEZO.SELTEVIA.LayerTrace";

		/// <summary>
		/// This is the Name of the Button enabled when this tool is opened from the ribbon
		/// </summary>
		internal static string RibbonButtonID = "Template Tracker";

		// Contains meta-info about this tool; has to do with distribution
		internal static Guid ToolId = new Guid("46FC8A15-F6ED-4068-838F-6DBCCAE63911");

		#region !! PROPERTIES !!
		#region !! Private Members !!
		// - - - - - - - - Product Data - - - - - - - -
		private static ProductDeploymentData	_productData = null;

		// - - - - - - - - Autocad Info - - - - - - - -
		private static string					_autoCADVersionNumber = null;
		private static string					_autoCADVersionBuild = null;
		private static string					_autoCADVersionMinor = null;
		private static string					_autoCADVersionMajor = null;
		private static string					_autoCADLanguage = null;

		// - - - - - - - - - Analytics Info - - - - - - - - -
		private static AppSessionAnalyticsClient _telbeZoAnalyticsManager = null;

		#endregion

		#region !! Public Accessors !!
		// - - - - - - - - Product Data - - - - - - - -
		internal static string ApplicationDescription
		{
			get { return ProductData.GetDescription(ToolId); }
		}
		internal static bool AmIFree
		{
			get { return ProductData.IsFree(ToolId); }
		}

		internal static ProductDeploymentData ProductData
		{
			get
			{
				// This is loaded lazily from the folder holding this assembly and cached for the
				// process lifetime. ApplicationDescription and AmIFree depend on it.
				if (_productData == null)
				{
					_productData = ProductDeploymentData.LoadFromProductFolder(
						"Template Tracker",
						Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
				}
				return _productData;
			}
		}

		/// <summary>
		/// Fail-safe method to return a string relating to the location of the user's help manual when they click the help button; will return a blank if the user's manual location is not set
		/// </summary>
		/// <returns></returns>
		internal static string GetUserGuideLocation()
		{
			try
			{
				return ProductData.GetUserGuideLocation();
			}
			catch
			{
				// This suppression is okay for now because this return statement takes-in a loadProduct.xml created in SelteviaProductFactory, which is tested and trustworthy.
				return string.Empty;
			}
		}

		internal static string GetApplicationDisplayName()
		{
			return "Template Tracker";
		}

		// - - - - - - - - Autocad Info - - - - - - - -
		internal static string AutoCADVersionNumber
		{
			get { return _autoCADVersionNumber; }
			set { _autoCADVersionNumber = value; }
		}

		internal static string AutoCADVersionBuild
		{
			get { return _autoCADVersionBuild; }
			set { _autoCADVersionBuild = value; }
		}

		internal static string AutoCADVersionMinor
		{
			get { return _autoCADVersionMinor; }
			set { _autoCADVersionMinor = value; }
		}

		internal static string AutoCADVersionMajor
		{
			get { return _autoCADVersionMajor; }
			set { _autoCADVersionMajor = value; }
		}

		internal static string AutoCADLanguage
		{
			get { return _autoCADLanguage; }
			set { _autoCADLanguage = value; }
		}

		internal static string Version
		{
			get { return AutoCADVersionNumber + "." + AutoCADVersionMajor + "." + AutoCADVersionMinor + ".0"; }
		}

		#endregion
		#endregion

		#region !! METHODS !!
		#region !! Private Methods (In Alphabetical Order) !!

		// - - - - - - - - - Licensing Info - - - - - - - - -
		/// <summary>
		/// Returns the authorization key to use when calling application licensing services
		/// </summary>
		internal static string GetLicensingAuthorizationKey()
		{
			return "<LICENSING_AUTHORIZATION_KEY>";
		}

		// Returns the authorization key that we'll pass into the ProductInfoFactory
		internal static string GetApplicensingUtilsAuthorizationKey()
		{
			return "<APPLICENSING_UTILS_AUTHORIZATION_KEY>";
		}

		// - - - - - - - - - Common Info - - - - - - - - -

		internal static void ValidateEnvironment()
		{
			// Figure out our AutoCAD version number
			AutoCADVersionNumber = "21"; //AutoCAD 2017 (will match the document instance major version)

			// Appending ".0" turns "21" into "21.0", so it compares against the "Major.Minor"
			// string built from the running application.
			string appVersionMajorMinor = AutoCADVersionNumber + ".0";
			AutoCADVersionMajor = Application.Version.Major.ToString();
			AutoCADVersionMinor = Application.Version.Minor.ToString();
			AutoCADVersionBuild = Application.Version.Build.ToString();
			// The language is the English culture name for the product's LCID, which is passed on
			// to licensing, the exception dialog and analytics.
			AutoCADLanguage = new CultureInfo(DynamicLinker.ProductLcid)?.EnglishName;

			String appLaunchVersionMajorMinor = string.Format("{0}.{1}", AutoCADVersionMajor, AutoCADVersionMinor);

			// Only major and minor are compared, so any build or service-pack update of the same
			// release passes. Application.Version 21.0 against "21" + ".0" succeeds, while 22.0
			// throws.
			if (appVersionMajorMinor != appLaunchVersionMajorMinor)
			{
				throw new Exception(string.Format("Please start your AutoCAD version {0} to use this product.  You tried to start the product with a different AutoCAD version (version {1}).", AutoCADVersionNumber, appLaunchVersionMajorMinor));
			}
		}

		internal static void ShowException(Exception ex, String actionBeingTaken, IWin32Window parentWindow)
		{
			Exception ex1 = null;
			// A null, empty or whitespace-only action shows the original exception unchanged.
			// Otherwise it is wrapped, and the original is kept as the inner exception.
			if (String.IsNullOrEmpty(actionBeingTaken) || String.IsNullOrEmpty(actionBeingTaken.Trim()))
			{
				ex1 = ex;
			}
			else
			{
				ex1 = new Exception(String.Format("Error while {0}:\n\n{1}", actionBeingTaken, ex.Message), ex);
			}
			ExceptionDialog.ShowDialog(ex1, GetApplicationDisplayName(), Assembly.GetExecutingAssembly(), AutoCADVersionNumber, AutoCADVersionBuild, AutoCADLanguage, parentWindow);
		}

		internal static void ContactSupport(TELBEZOSupportType supportType, IWin32Window parentForm = null)
		{
			try
			{
				TELBEZOSupport.ContactSupport(supportType, Version, GetApplicationDisplayName(), Assembly.GetExecutingAssembly());
			}
			catch (Exception ex)
			{
				// This reuses ShowException, so support failures appear in the same dialog and are
				// not rethrown.
				ShowException(ex, "performing a utility function", parentForm);
			}
		}

		// - - - - - - - - - Licensing Info - - - - - - - - -
		/// <summary>
		/// This method is used to quickly dispose of the license manager.  It may return false, but even in that instance,
		/// we wouldn't want to do anything besides close the window anyway.
		/// </summary>
		internal static bool LicenseIsStillValid(LicenseManager licenseManager)
		{
			// A null manager is treated as valid, so callers can pass one that was disposed on
			// Exit or never created.
			if (licenseManager != null)
			{
				string message = string.Empty;
				if (licenseManager.IsLicenseStillValid(out message, true) == false)
				{
					return false;
				}
			}
			return true;
		}

		internal static void InitializeLicensing(ref LicenseManager licenseManager, ref bool licenseAcquired)
		{
			try
			{
				// This is reset first so that an exception thrown anywhere below leaves the caller
				// with licenseAcquired false.
				licenseAcquired = false;
				ProductInfo productInfo = new ProductInfoFactory(GetApplicensingUtilsAuthorizationKey()).CreateAndFillProductInfo(
					Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ToolId);

				licenseManager = new LicenseManager(GetLicensingAuthorizationKey(), productInfo);

				ApplicationType applicationType = ApplicationType.Licensed; // default to licensed mode
				if (AmIFree) applicationType = ApplicationType.Free; // but switch to free mode if needed

				// The version, build and language passed here are only set by ValidateEnvironment,
				// so that method must run before this one.
				var licenseStatus = licenseManager.GetProductLicense(
					applicationType,
					AutoCADVersionNumber,
					AutoCADVersionBuild,
					AutoCADLanguage,
					Assembly.GetExecutingAssembly(),
					null);

				switch (licenseStatus)
				{
					// On Exit the manager is disposed and the caller's reference is nulled, so
					// later LicenseIsStillValid calls return true without querying it.
					case LicenseType.Exit:
						licenseManager.Dispose();
						licenseManager = null;
						break;

					case LicenseType.Demo:
					case LicenseType.Free:
					case LicenseType.Permanent:
					case LicenseType.Trial:
					// Any status other than Exit, including values not listed, counts as acquired.
					default:
						licenseAcquired = true;
						break;
				}
			}
			catch (Exception ex)
			{
				// The error is shown with no parent window. If it comes after licenseManager is
				// created, the caller still holds that manager even though licenseAcquired is
				// false.
				ShowException(ex, "initializing licensing", null);
			}
		}

		// - - - - - - - - - Analytics Info - - - - - - - - -

		internal static AppSessionAnalyticsClient AnalyticsClient
		{
			get
			{
				// The client is built once and cached. Values captured here, such as the version,
				// build and language, are fixed at first access, so ValidateEnvironment should run
				// before it.
				if (_telbeZoAnalyticsManager == null)
				{
					var telbezoAppInfo = new TelbezoAppInfo(ToolId, GetApplicationDisplayName(),
						(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)?.FileVersion ??
						Assembly.GetExecutingAssembly().GetName().Version.ToString()));
					var telbezoProductInfo = new TelbezoProductInfo(ProductData.Id, ProductData.Name, ProductData.VersionName);
					var acadAppInfo = new AutodeskAppInfo(AutoCADVersionNumber, Version, AutoCADVersionBuild, AutoCADLanguage);
					AuthenticationTools authenticationTools = new AuthenticationTools(ProductType.AUTOCAD);

					_telbeZoAnalyticsManager = new AppSessionAnalyticsClient(
						LicenseManager.AnalyticsAppKey,
						telbezoAppInfo,
						telbezoProductInfo,
						acadAppInfo,
						authenticationTools
					);
				}

				return _telbeZoAnalyticsManager;
			}
		}

		internal static void StartSession()
		{
			// The getter always returns an instance or throws, so the null check never skips the
			// call. Construction errors are not caught here.
			AnalyticsClient?.StartSession();
		}

		internal static void EndSession()
		{
			AnalyticsClient?.EndSession();
		}

		#endregion
		#endregion
	}
}
