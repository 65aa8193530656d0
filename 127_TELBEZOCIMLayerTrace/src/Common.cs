/*
 * Holds process-wide add-in state: registry root, host version parts, language, a cached
 * deployment description and a cached analytics client, plus licensing, support and error-dialog
 * helpers built on them. InitializeEnvironment fills the host fields, and GetHostVersionString,
 * ShowException, AcquireLicense, ContactSupport and the analytics client read them, so they see
 * null parts if it has not run. Deployment data and the analytics client are created on first
 * request and kept in static fields with no locking.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.Analytics.Clients;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.Products.Data;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.CIM.LayerTrace
{
	internal static partial class Common
	{
		internal static bool IsInitialized = false;

		internal static string AppName = "LayerTrace";

		internal static string AppId = "TELBEZO.LAYERTRACE";

		/// <summary>
		/// Product identity shared by the deployment lookup, licensing and analytics.
		/// </summary>
		internal static Guid ProductGuid = new Guid("{334EFDAA-F004-45A5-BE7B-22F3B3E86A35}");

		/// <summary>
		/// Filled by GetDeploymentData on first use; null until then.
		/// </summary>
		private static ProductDeploymentData deploymentData = null;

		private static string registryRoot = null;

		private static string hostBuild = null;

		private static string hostMinor = null;

		private static string hostMajor = null;

		private static string language = null;

		/// <summary>
		/// Built once by GetAnalyticsClient; host fields changed later do not reach an existing
		/// client.
		/// </summary>
		private static AppSessionAnalyticsClient analyticsClient = null;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetProductDescription()
		{
			return (GetDeploymentData()).GetDescription(ProductGuid);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsFreeProduct()
		{
			return (GetDeploymentData()).IsFree(ProductGuid);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static ProductDeploymentData GetDeploymentData()
		{
			if (null == deploymentData)
			{
				// Reads product data from the folder holding this assembly, so deployment files
				// must sit beside the DLL. If loading throws, the field stays null and the next
				// call tries again.
				deploymentData = ProductDeploymentData.LoadFromProductFolder("TELBEZO.CIM.LayerTrace2017", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
			}

			return deploymentData;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetUserGuideLocation()
		{
			try
			{
				// Any failure, including deployment data failing to load, returns an empty string
				// instead of throwing, so callers must handle "".
				return (GetDeploymentData()).GetUserGuideLocation();
			}
			catch
			{
				return String.Empty;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetAppId()
		{
			return "TELBEZO.LAYERTRACE";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetRegistryRoot()
		{
			return registryRoot;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRegistryRoot(string o)
		{
			registryRoot = o;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetHostBuild()
		{
			return hostBuild;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHostBuild(string o)
		{
			hostBuild = o;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetHostMinor()
		{
			return hostMinor;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHostMinor(string o)
		{
			hostMinor = o;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetHostMajor()
		{
			return hostMajor;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetHostMajor(string o)
		{
			hostMajor = o;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetLanguage()
		{
			return language;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetLanguage(string o)
		{
			language = o;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetHostVersionString()
		{
			// Example: root "R", major 24, minor 1 gives "R-24.1.0"; an unset part appears as
			// empty text, since string concatenation treats null as "".
			return GetRegistryRoot() + "-" + GetHostMajor() + "." + GetHostMinor() + ".0";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetLicenseCategory()
		{
			return "CIM";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetLicenseFileName()
		{
			return "TELBEZO.CIM.LayerTrace2017.xml";
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InitializeEnvironment()
		{
			SetRegistryRoot("Software\\TELBEZO\\App-LayerTrace");
			string t = "telbezo-layertrace-acad";
			SetHostMajor((Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major).ToString());
			SetHostMinor((Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Minor).ToString());
			SetHostBuild((Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Build).ToString());
			// Turns the host's LCID into a culture and keeps its English name, such as "English
			// (United States)" for 1033.
			SetLanguage(new System.Globalization.CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid)?.EnglishName);
			// Built from the major and minor parts just stored; the comparison with t is an exact,
			// case-sensitive match.
			string o = String.Format("telbezo.cim.layertrace{0}.{1}.0", GetHostMajor(), GetHostMinor());
			if (t != o)
			{
				// The host fields set above keep their values even when this throws.
				throw new Exception(String.Format("This application does not support the environment it has been called from.\nDeployment Product Name Expected={0}\nDeployment Product Name Actual={1}", GetRegistryRoot(), o));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ShowException(Exception o, string s, System.Windows.Forms.IWin32Window t)
		{
			Exception e = null;
			// A null, empty or whitespace title shows the exception unchanged; otherwise it is
			// wrapped with the title as its first line and the original kept as InnerException.
			if (String.IsNullOrEmpty(s) || String.IsNullOrEmpty(s.Trim()))
			{
				e = o;
			}
			else
			{
				e = new Exception(String.Format("{0}\n{1}", s, o.Message), o);
			}
			// The dialog gets the app id, assembly, registry root, build and language, so these
			// should be set before an error is shown.
			ExceptionDialog.ShowDialog(e, GetAppId(), Assembly.GetExecutingAssembly(), GetRegistryRoot(), GetHostBuild(), GetLanguage(), t);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ContactSupport(TELBEZOSupportType o, System.Windows.Forms.IWin32Window s)
		{
			try
			{
				// The request carries the host version string and app id; any failure goes to the
				// error dialog owned by s.
				TELBEZOSupport.ContactSupport(o, GetHostVersionString(), GetAppId(), Assembly.GetExecutingAssembly());
			}
			catch (System.Exception ex)
			{
				ShowException(ex, "Unable to Contact Support.", s);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsLicenseValid(LicenseManager o)
		{
			// A null manager counts as valid, so false comes only from an existing manager
			// reporting the license no longer valid; the message returned through s is discarded.
			if (null != o)
			{
				String s = String.Empty;
				if (!o.IsLicenseStillValid(ref s, true))
				{
					return false;
				}
			}
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AcquireLicense(ref LicenseManager o, ref bool s)
		{
			try
			{
				// Cleared first so any exception below leaves the flag false, though o may already
				// hold a new manager by then.
				s = false;
				ProductInfo q = new ProductInfoFactory(GetLicenseFileName()).CreateAndFillProductInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ProductGuid);
				o = new LicenseManager(GetLicenseCategory(), q);
				ApplicationType a = ApplicationType.ARXEntity;
				// Free products ask for the Free application type instead of ARXEntity.
				if (IsFreeProduct())
				{
					a = ApplicationType.Free;
				}
				LicenseType l = o.GetProductLicense(a, GetRegistryRoot(), GetHostBuild(), GetLanguage(), Assembly.GetExecutingAssembly(), null);
				switch (l)
				{
					// Only a cancelled request disposes the manager and returns null with the flag
					// false.
					case LicenseType.Cancelled:
						o.Dispose();
						o = null;
						return;
					// Every other license result counts as success and sets the flag true.
					default:
						break;
				}
				s = true;
			}
			catch (System.Exception ex)
			{
				// Shown with no owner window; the exception does not reach the caller.
				ShowException(ex, "Unable to license", null);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static AppSessionAnalyticsClient GetAnalyticsClient()
		{
			if (null == analyticsClient)
			{
				// Uses the file version when FileVersionInfo and FileVersion are non-null,
				// otherwise the assembly version.
				TelbezoAppInfo q = new TelbezoAppInfo(ProductGuid, GetAppId(), FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)?.FileVersion ?? Assembly.GetExecutingAssembly().GetName().Version.ToString());
				// Reads deployment data, so a load failure there stops the client from being built
				// and throws to the caller.
				TelbezoProductInfo a = new TelbezoProductInfo(GetDeploymentData().Id, GetDeploymentData().Name, GetDeploymentData().VersionName);
				AutodeskAppInfo r = new AutodeskAppInfo(GetRegistryRoot(), GetHostVersionString(), GetHostBuild(), GetLanguage());
				AuthenticationTools s = new AuthenticationTools("LTA.Shared");
				analyticsClient = new AppSessionAnalyticsClient("http://203.0.113.10:18080/telbezo-analytics-app-service", q, a, r, s);
			}
			return analyticsClient;
		}

		/// <summary>
		/// Both session calls go through GetAnalyticsClient, so starting a session creates the
		/// client on first use and any construction error reaches the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void StartAnalyticsSession()
		{
			(GetAnalyticsClient())?.StartSession();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void EndAnalyticsSession()
		{
			(GetAnalyticsClient())?.EndSession();
		}
	}
}
