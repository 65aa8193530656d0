/*
 * Handles startup and filtering for the main view model. It opens a modal comparison window,
 * starts an analytics session with optional signed-in user details, and requires a license before
 * work can go on. The search text sets a filter on the default collection view of the style list,
 * and the main window then rebinds its worksheet. Three check-box properties save their choice to
 * the user settings singleton and reload the style list, but first ask for confirmation when the
 * undo/redo counter is nonzero. A static constructor sets the shared sort, undo/redo and category
 * state.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Models;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Views.Windows;
using TELBEZO.Licensing.Client2;
using TELBEZO.Util.DebugTools;
using SpreadsheetGear;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows;

public partial class MainViewModel : CivilMainViewModelBase
{
	/// <summary>
	/// Shows the comparison dialog owned by this view model's window so it stays on top of it. Any
	/// exception goes to the add-in's exception handler along with the window handle instead of
	/// propagating. The parameter is ignored.
	/// </summary>
	private void OpenCompareWindow(object a = null)
	{
		try
		{
			CompareWindow window = new CompareWindow
			{
				Owner = Window
			};
			window.ShowDialog();
		}
		catch (Exception ex)
		{
			((TELBEZO.Wpf.Shared.AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10246), WindowHandle);
		}
	}

	/// <summary>
	/// Builds app, product and host-application descriptors, where app and product share the
	/// installed product version read from the add-in assembly directory, then starts an analytics
	/// session with them.
	/// </summary>
	private void StartAnalytics()
	{
		string installedTELBEZOProductVersion = ProductInformation.GetInstalledTELBEZOProductVersion(base.AddIn.Environment.AddInAssemblyDirectory);
		TELBEZO.Analytics.Shared.Models.TelbezoAppInfo app = new TELBEZO.Analytics.Shared.Models.TelbezoAppInfo(base.AddIn.Environment.ToolId, base.AddIn.Environment.ApplicationDisplayName, installedTELBEZOProductVersion);
		TELBEZO.Analytics.Shared.Models.TelbezoProductInfo product = new TELBEZO.Analytics.Shared.Models.TelbezoProductInfo(base.AddIn.Environment.ProductData.Id, base.AddIn.Environment.ProductData.Name, installedTELBEZOProductVersion);
		TELBEZO.Analytics.Shared.Models.AutodeskAppInfo autodeskApp = new TELBEZO.Analytics.Shared.Models.AutodeskAppInfo(base.AddIn.AutodeskEnvironment.VersionNumber, base.AddIn.AutodeskEnvironment.SubVersionNumber, base.AddIn.AutodeskEnvironment.VersionBuild, base.AddIn.AutodeskEnvironment.Language);
		TELBEZO.Analytics.Shared.Models.TelbezoUserInfo user;
		// If looking up the signed-in user throws, the session still starts, with a null user,
		// rather than being skipped.
		try
		{
			TELBEZO.Authentication.Shared.Models.User signedInUser = new TELBEZO.Authentication.AddIns.AddInAuthentication(AuthKeys.GetAuthKeys(), TELBEZO.Authentication.Shared.AuthenticationEnvironment.Server).GetSignedInUser();
			TELBEZO.Analytics.Shared.Models.TelbezoOrganizationInfo organization = new TELBEZO.Analytics.Shared.Models.TelbezoOrganizationInfo(signedInUser.OrganizationId, signedInUser.OrganizationName);
			user = new TELBEZO.Analytics.Shared.Models.TelbezoUserInfo(signedInUser.Id, signedInUser.Email, signedInUser.DisplayName, organization);
		}
		catch
		{
			user = null;
		}
		// Exceptions from starting the session are caught and dropped, so an analytics failure
		// does not reach the caller.
		try
		{
			StartAnalyticsSession(app, product, autodeskApp, user);
		}
		catch
		{
		}
	}

	/// <summary>
	/// Builds a licensing request from the host language, build and version, this assembly, the
	/// window handle, the add-in directory and tool id, plus three flags set to true. If no license
	/// is acquired it throws LicenseNotFoundException, which callers must expect to halt startup.
	/// </summary>
	private void InitializeLicense()
	{
		TELBEZO.Wpf.Shared.Licensing.InitializeLicensingRequest request = new TELBEZO.Wpf.Shared.Licensing.InitializeLicensingRequest(base.AddIn.AutodeskEnvironment.Language, base.AddIn.AutodeskEnvironment.VersionBuild, base.AddIn.AutodeskEnvironment.VersionNumber, Assembly.GetExecutingAssembly(), WindowHandle, base.AddIn.Environment.AddInAssemblyDirectory, base.AddIn.Environment.ToolId, true, true, true);
		if (!InitializeLicensing(request).LicenseAcquired)
		{
			throw new LicenseNotFoundException();
		}
	}

	private void ExecuteStyleManager(object a)
	{
		StyleManager.ExecuteStyleManager(a);
	}
	
	/// <summary>
	/// Assigning a different value filters again at once, while assigning the same text does
	/// nothing. No property change notification is raised here.
	/// </summary>
	public string TxtSearchStyles
	{
		get
		{
			return _txtSearchStyles;
		}
		set
		{
			if (_txtSearchStyles != value)
			{
				_txtSearchStyles = value;
				FilterStyles();
			}
		}
	}
	
	/// <summary>
	/// Assigns the filter delegate to the default view and then calls Refresh, which tests each
	/// item against the current search text. The main window's worksheet is rebound afterwards so
	/// it follows the filtered view.
	/// </summary>
	private void FilterStyles()
	{
		CollectionViewSource.GetDefaultView(StyleCollection).Filter =  StyleFilter;
		CollectionViewSource.GetDefaultView(StyleCollection).Refresh();
		MainWindow.GetInstance().BindSpreadsheetGearworksheet();
	}
	
	/// <summary>
	/// A null or empty search matches every item. Otherwise an item matches on a case-insensitive
	/// substring of Name or StyleName, so "road" matches "Main Road". Items are cast to StyleInfo,
	/// so the view is expected to hold only that type.
	/// </summary>
	private bool StyleFilter(object a)
	{
		if (string.IsNullOrEmpty(_txtSearchStyles))
		{
			return true;
		}
		return (a as TELBEZO.CIM.StyleManager.Models.StyleInfo).Name.IndexOf(_txtSearchStyles, StringComparison.OrdinalIgnoreCase) >= 0 || (a as TELBEZO.CIM.StyleManager.Models.StyleInfo).StyleName.IndexOf(_txtSearchStyles, StringComparison.OrdinalIgnoreCase) >= 0;
	}
	
	public ObservableCollection<StyleCategoryType> StyleCategoryTypes
	{
		get
		{
			return _categoryTree;
		}
		set
		{
			_categoryTree = value;
			RaisePropertyChanged(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9156));
		}
	}
	
	/// <summary>
	/// Unlike StyleCategoryTypes, this setter raises no change notification.
	/// </summary>
	public ObservableCollection<StyleInfo> StyleCollection
	{
		get
		{
			return _styleCollection;
		}
		set
		{
			_styleCollection = value;
		}
	}

	/// <summary>
	/// While RedoUndoCount is zero, the new value is saved to user settings, the style list is
	/// reloaded and the view refreshed. Otherwise a yes/no question box is shown, and the value is
	/// applied the same way only on Yes. On No, the field and the setting keep their old values.
	/// </summary>
	public bool StyleObjectChecked
	{
		get
		{
			 return _styleObjectChecked;
		}
		set
		{
			if (RedoUndoCount == 0)
			{
				TELBEZO.CIM.StyleManager.Settings.UserSettings.GetInstance().ShowObject = value;
				_styleObjectChecked = value;
				ReloadStyleCollection();
				RefreshStyleView();
				return;
			}
			string caption = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4686);
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			if (System.Windows.Forms.MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4764), caption, buttons, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				TELBEZO.CIM.StyleManager.Settings.UserSettings.GetInstance().ShowObject = value;
				_styleObjectChecked = value;
				ReloadStyleCollection();
				RefreshStyleView();
			}
		}
	}

	/// <summary>
	/// Only stores the value and saves it to the settings. Unlike the other check boxes, it does
	/// not reload the list or ask for confirmation.
	/// </summary>
	public bool IncludeHeadersChecked
	{
		get
		{
			return _includeHeadersChecked;
		}
		set
		{
			_includeHeadersChecked = value;
			TELBEZO.CIM.StyleManager.Settings.UserSettings.GetInstance().ShowIncludeHeader = value;
		}
	}
	
	/// <summary>
	/// Follows the same confirm-then-apply flow as StyleObjectChecked, but saves to ShowLabel.
	/// </summary>
	public bool StyleLabelChecked
	{
		get
		{
			return _styleLabelChecked;
		}
		set
		{
			if (RedoUndoCount == 0)
			{
				TELBEZO.CIM.StyleManager.Settings.UserSettings.GetInstance().ShowLabel = value;
				_styleLabelChecked = value;
				ReloadStyleCollection();
				RefreshStyleView();
				return;
			}
			string caption = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4686);
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			if (System.Windows.Forms.MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4764), caption, buttons, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				TELBEZO.CIM.StyleManager.Settings.UserSettings.GetInstance().ShowLabel = value;
				_styleLabelChecked = value;
				ReloadStyleCollection();
				RefreshStyleView();
			}
		}
	}
	
	/// <summary>
	/// Follows the same confirm-then-apply flow as StyleObjectChecked, but saves to ShowTable.
	/// </summary>
	public bool StyleTableChecked
	{
		get
		{
			return _styleTableChecked;
		}
		set
		{
			if (RedoUndoCount == 0)
			{
				TELBEZO.CIM.StyleManager.Settings.UserSettings.GetInstance().ShowTable = value;
				_styleTableChecked = value;
				ReloadStyleCollection();
				RefreshStyleView();
				return;
			}
			string caption = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4686);
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			if (System.Windows.Forms.MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4764), caption, buttons, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				TELBEZO.CIM.StyleManager.Settings.UserSettings.GetInstance().ShowTable = value;
				_styleTableChecked = value;
				ReloadStyleCollection();
				RefreshStyleView();
			}
		}
	}
	
	/// <summary>
	/// Runs once before the type is first used. It gives the shared static sort and undo/redo state
	/// their starting values and caches the settings file path.
	/// </summary>
	static MainViewModel()
	{
		SortColumn = "";
		Sort = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4912);
		RedoUndoCount = 0;
		RedoUndosquence = 0;
		CheckCategoryData = "";
		_settingsFilePath = UserSettings.GetSettingsFilePath();
	}

	/// <summary>
	/// The event arguments are ignored, and Help is always called with null.
	/// </summary>
	private void HelpCommandExecuted(object a, ExecutedRoutedEventArgs e)
	{
		Help(null);
	}
}
