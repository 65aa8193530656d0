/*
 * Holds process-wide static state for a Revit add-in and the helpers built on it. This state
 * includes lazily loaded deployment data and suite settings, the current external command data,
 * and strings that are stored through paired setters. Product name, description and free status
 * come from the deployment data, looked up by ProductGuid, and the product name is turned into the
 * folder name used for app data, error dialogs and support subjects. CheckLicense builds a license
 * manager from the shared strings and the suite permissions. ValidateDocumentContext and
 * GetActiveDocument walk the command data to reach the active document. Failures are routed to
 * ShowExceptionDialog, which also reads the shared strings, so the setters should run before
 * licensing or error reporting.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace TELBEZO.RET.RevisionManager
{
	/// <summary>
	/// Consolidated common class
	/// </summary>
	static partial class Common
	{
		internal static bool IsTrialMode = false;
		internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL? SettingsAccess;
		internal static string ProductTitle = ResourceStrings.StringTable.GetString(1612), ProductCode = ResourceStrings.StringTable.GetString(1662), ProductDescription = ResourceStrings.StringTable.GetString(1698);
		/// <summary>
		/// ValidateDocumentContext reads these two flags. With the defaults, family documents are
		/// rejected and project documents are accepted.
		/// </summary>
		internal static bool ForbidFamilyDocuments = true;
		internal static bool ForbidProjectDocuments = false;
		/// <summary>
		/// Parsed once when the type initializes. If the string-table value is not a valid GUID,
		/// the Guid constructor throws and the whole class fails to initialize.
		/// </summary>
		internal static System.Guid ProductGuid = new System.Guid(ResourceStrings.StringTable.GetString(2122));
		/// <summary>
		/// Stays null until the first GetDeploymentData call and is reused after that.
		/// </summary>
		private static TELBEZO.Products.Data.ProductDeploymentData? deploymentData;
		private static Autodesk.Revit.UI.ExternalCommandData? commandData;
		private static string? applicationName;
		private static string? supportEmail;
		private static string? licenseServerUrl;
		private static string? productIconPath;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TELBEZO.Products.Data.ProductDeploymentData GetDeploymentData()
		{
			// The data is loaded from the folder holding the executing assembly. If the load
			// yields null, the field stays null and the next call tries again.
			if (deploymentData == null)
				deploymentData = TELBEZO.Products.Data.ProductDeploymentData.LoadFromProductFolder(ResourceStrings.StringTable.GetString(148), System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
			return deploymentData!;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetProductDescription()
		{
			return GetDeploymentData().GetDescription(ProductGuid);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsProductFree()
		{
			return GetDeploymentData().IsFree(ProductGuid);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetProductFolderName()
		{
			// One string-table substring of the product name is replaced by another. The result
			// names the app-data folder and is also passed to the exception dialog and the support
			// subject.
			return GetDeploymentData().GetName(ProductGuid).Replace(ResourceStrings.StringTable.GetString(224), ResourceStrings.StringTable.GetString(230));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetAppDataFolder()
		{
			// The folder lives under the roaming application-data folder. Its name is a fixed
			// string-table prefix followed by GetProductFolderName().
			string folder = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), ResourceStrings.StringTable.GetString(236) + GetProductFolderName());
			if (!System.IO.Directory.Exists(folder))
			{
				// Creation errors are swallowed and the path is returned anyway, so callers cannot
				// assume the folder exists.
				try
				{
					System.IO.Directory.CreateDirectory(folder);
				}
				catch
				{
				}
			}
			return folder;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Autodesk.Revit.UI.ExternalCommandData? GetCommandData()
		{
			return commandData;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCommandData(Autodesk.Revit.UI.ExternalCommandData? value)
		{
			commandData = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string? GetApplicationName()
		{
			return applicationName;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetApplicationName(string? value)
		{
			applicationName = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string? GetSupportEmail()
		{
			return supportEmail;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetSupportEmail(string? value)
		{
			supportEmail = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string? GetLicenseServerUrl()
		{
			return licenseServerUrl;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetLicenseServerUrl(string? value)
		{
			licenseServerUrl = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string? GetProductIconPath()
		{
			return productIconPath;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetProductIconPath(string? value)
		{
			productIconPath = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetUserGuideLocation2()
		{
			try
			{
				// Any exception from loading or querying deployment data becomes an empty string,
				// so callers must handle an empty location.
				return GetDeploymentData().GetUserGuideLocation();
			}
			catch
			{
				return string.Empty;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetSuiteSettings()
		{
			// This is lazily created like deployment data, from the executing assembly's folder.
			// CheckLicense reads its permission flags on every call.
			if (SettingsAccess == null)
				SettingsAccess = new TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL(ResourceStrings.StringTable.GetString(248), System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
			return SettingsAccess;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetSettingsFileName()
		{
			return ResourceStrings.StringTable.GetString(324);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetLicenseProductId()
		{
			return ResourceStrings.StringTable.GetString(400);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CheckLicense(ref TELBEZO.Licensing.Client.LicenseManager? licManager, ref bool isLicensed, System.Windows.Forms.IWin32Window? owner = null)
		{
			try
			{
				// This is reset first, so any later exception leaves the caller with isLicensed
				// false.
				isLicensed = false;
				string licenseFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)!;
				// The three permission flags and the shared name, URL and icon strings are read at
				// call time, so values set after this call do not affect this manager.
				var managerParams = new TELBEZO.Licensing.Client.LicenseManagerParams(ProductGuid, licenseFolder, TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production, TELBEZO.Client.Shared.TelbezoEnvironment.Production, GetApplicationName(), GetLicenseServerUrl(), GetProductIconPath(), System.Reflection.Assembly.GetExecutingAssembly(), owner, GetSuiteSettings().CurrentUserIsAllowedToChangeLicenseSettings(), GetSuiteSettings().CurrentUserIsAllowedToBorrowAFloatingLicense(), GetSuiteSettings().CurrentUserIsAllowedToBuyNow()); licManager = new TELBEZO.Licensing.Client.LicenseManager(GetLicenseProductId(), managerParams, false);
				// With no license, the manager is disposed and the caller's reference is cleared,
				// so no manager is held. Otherwise the caller keeps the live manager through the
				// ref parameter.
				if (licManager.GetProductLicense() == TELBEZO.Licensing.Client.LicenseType.None)
				{
					licManager.Dispose();
					licManager = null;
				}
				else
				{
					isLicensed = true;
				}
			}
			catch (Exception ex)
			{
				// Errors are shown in a dialog rather than rethrown. If GetProductLicense throws,
				// licManager keeps the new manager while isLicensed stays false.
				TELBEZO.RET.RevisionManager.Common.ShowExceptionDialog(ex, ResourceStrings.StringTable.GetString(476), null);
			}
		}



		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsLicenseValid(TELBEZO.Licensing.Client.LicenseManager? licManager)
		{
			// A null manager counts as valid, so this only detects a manager whose license has
			// lapsed. Whether a license was obtained must be taken from CheckLicense's isLicensed.
			return (licManager == null || licManager.IsLicenseStillValid(true).IsStillValid);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ValidateDocumentContext()
		{
			// The checks run in this order because each later one dereferences what the earlier
			// ones proved non-null. Each failure throws a plain Exception with its own
			// string-table message.
			if (TELBEZO.RET.RevisionManager.Common.GetCommandData() == null)
				throw new Exception(ResourceStrings.StringTable.GetString(518));
			if (TELBEZO.RET.RevisionManager.Common.GetCommandData()!.Application == null)
				throw new Exception(ResourceStrings.StringTable.GetString(610));
			if (TELBEZO.RET.RevisionManager.Common.GetCommandData()!.Application.ActiveUIDocument == null)
				throw new Exception(ResourceStrings.StringTable.GetString(728));
			// For example, a family document with ForbidFamilyDocuments true throws here, while a
			// project document passes both this check and the next one under the default flags.
			if (GetCommandData()!.Application.ActiveUIDocument.Document.IsFamilyDocument && TELBEZO.RET.RevisionManager.Common.ForbidFamilyDocuments)
				throw new Exception(ResourceStrings.StringTable.GetString(900));
			if (!GetCommandData()!.Application.ActiveUIDocument.Document.IsFamilyDocument && TELBEZO.RET.RevisionManager.Common.ForbidProjectDocuments)
				throw new Exception(ResourceStrings.StringTable.GetString(1088));
			// The name stored by SetApplicationName must equal a fixed string-table value under
			// ordinal string equality. Otherwise validation fails even when a document is open.
			if (GetApplicationName() != ResourceStrings.StringTable.GetString(1276))
				throw new Exception(ResourceStrings.StringTable.GetString(1288));
		}



		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Autodesk.Revit.DB.Document? GetActiveDocument(bool isShowError)
		{
			// Unlike ValidateDocumentContext, this never throws. It returns null as soon as any
			// link in the chain is missing.
			Autodesk.Revit.DB.Document? doc = null;

			if (TELBEZO.RET.RevisionManager.Common.GetCommandData() != null && TELBEZO.RET.RevisionManager.Common.GetCommandData()!.Application != null && TELBEZO.RET.RevisionManager.Common.GetCommandData()!.Application.ActiveUIDocument != null && TELBEZO.RET.RevisionManager.Common.GetCommandData()!.Application.ActiveUIDocument.Document != null)
				doc = TELBEZO.RET.RevisionManager.Common.GetCommandData()!.Application.ActiveUIDocument.Document;

			// The dialog appears only when the caller asks for it, so silent callers must check
			// for null themselves.
			if (doc == null && isShowError)
				Autodesk.Revit.UI.TaskDialog.Show(ResourceStrings.StringTable.GetString(1372), ResourceStrings.StringTable.GetString(1412), Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);

			return doc;
		}



		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ShowExceptionDialog(Exception ex, string dueToWhile, System.Windows.Forms.IWin32Window? owner)
		{
			Exception? displayException = null;

			// A null, empty or whitespace-only context shows the exception unchanged. Otherwise a
			// new exception carries a formatted message built from the context and the original
			// message, and keeps the original as its inner exception.
			if (string.IsNullOrEmpty(dueToWhile) || string.IsNullOrEmpty(dueToWhile.Trim()))
				displayException = ex;
			else
				displayException = new Exception(string.Format(ResourceStrings.StringTable.GetString(1492), dueToWhile, ex.Message), ex);

			// The product folder name, the executing assembly and the shared name, URL and icon
			// strings are passed along. Any of these strings left unset by their setters is passed
			// as null.
			TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(displayException, GetProductFolderName(), System.Reflection.Assembly.GetExecutingAssembly() , GetApplicationName(), GetLicenseServerUrl(), GetProductIconPath(), owner);
		}



		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SendSupportRequest(TELBEZO.Util.CommonDialogs.TELBEZOSupportType supportType, System.Windows.Forms.IWin32Window? owner)
		{
			try
			{
				// The subject is the deployment data name, a string-table separator and
				// GetProductFolderName() joined together.
				string subject = GetDeploymentData().Name + ResourceStrings.StringTable.GetString(1562) + GetProductFolderName();
				TELBEZO.Util.CommonDialogs.TELBEZOSupport.ContactSupport(supportType, GetSupportEmail(), subject, System.Reflection.Assembly.GetExecutingAssembly());
			}
			catch (Exception tryException)
			{
				// Failures while loading deployment data or contacting support are reported
				// through the exception dialog with the caller's owner window.
				TELBEZO.RET.RevisionManager.Common.ShowExceptionDialog(tryException, ResourceStrings.StringTable.GetString(1572), owner);
			}
		}
	}
}
