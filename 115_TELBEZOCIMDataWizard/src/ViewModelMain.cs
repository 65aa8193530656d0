/*
 * Drives a multi-step Civil 3D data wizard. It gathers source, layer-filter and output choices
 * into one DataWizardSettings object, and hands refresh, hover, filtering and table creation to
 * static DataWizard methods and commands. Almost every bindable property reads from or writes to
 * Settings or Settings.SourceSettings, so replacing Settings raises a change notification for
 * every property at once. _RefreshLists drops the cached point group and site lists and sets a
 * pending-refresh flag; the next hover or filter check then re-reads the source data before it
 * does its own work. Pixel widths for the two data grids live in fields, and "Nested" widths are
 * derived from them by subtracting fixed offsets. _InitializeSession acquires a license before it
 * starts analytics, and a missing license throws before analytics runs.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.C3D.Shared.ComboBoxPickers;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.DataWizard.Properties;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Licensing;
using Microsoft.Win32;
using SpreadsheetGear;
using SpreadsheetGear.Advanced.Cells;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using ACDB = Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.DataWizard
{
	/// <summary>
	/// Most members pass straight through to Settings, so Settings must be assigned before the view
	/// binds; getters such as DataColumns, SortByColumns and CanCreateTables dereference it without
	/// a null check.
	/// </summary>
	internal class ViewModelMain : CivilMainViewModelBase
	{
		#region Properties picked up by the GUI
		/// <summary>
		/// Backing field for Settings; DisplayedColumnNames and CustomDescriptions read it directly
		/// instead of going through the property.
		/// </summary>
		private DataWizardSettings _settings;
		/// <summary>
		/// The setter calls _LoadColumns on the new object, so the value must not be null. It then
		/// raises a notification with a null name, which refreshes every binding, because almost
		/// every property reads from Settings.
		/// </summary>
		internal DataWizardSettings Settings
		{ get => _settings;
			set { _settings = value;
				_settings._LoadColumns();
				RaisePropertyChanged(null);
			}
		}
		/// <summary>
		/// Built on each read by copying Settings.DataColumns into a new collection. Adding or
		/// removing items in the returned collection therefore leaves the settings' own list
		/// unchanged.
		/// </summary>
		internal ObservableCollection<DataColumn> DataColumns => new ObservableCollection<DataColumn>(Settings.DataColumns);

		private List<DatabaseInfo> _xrefs;
		/// <summary>
		/// XrefNames is rebuilt from this list, so the setter notifies XrefNames instead of Xrefs
		/// itself.
		/// </summary>
		internal List<DatabaseInfo> Xrefs
		{
			get => _xrefs;
			set
			{
				_xrefs = value;
				RaisePropertyChanged(nameof(XrefNames));
			}
		}

		private readonly ObservableCollection<string> _layouts = new ObservableCollection<string>();
		/// <summary>
		/// The setter refills the one existing collection instead of replacing it, so controls
		/// bound to Layouts keep the same instance and only see item changes.
		/// </summary>
		public ObservableCollection<string> Layouts
		{
			get => _layouts;
			set
			{
				_layouts.Clear();
				foreach (string v in value)
				{
					_layouts.Add(v);
				}
				// Keeps the selection valid. When the stored layout name is blank or missing from
				// the new list, the first layout is chosen. First throws on an empty list, so a
				// value with no entries is only safe when the current selection is still
				// contained, which cannot happen for an empty list.
				if (string.IsNullOrEmpty(SelectedLayout) || !_layouts.Contains(SelectedLayout))
				{
					SelectedLayout = _layouts.First();
				}
			}
		}

		/// <summary>
		/// Lazily filled dropdown caches; null means "not loaded yet". One DataWizard call fills
		/// all three together, so reading any one of them loads the other two as well.
		/// </summary>
		private List<string> _pointGroups;
		private List<string> _tableStyles;
		private List<string> _sites;
		#endregion

		public LicensedAddInRelayCommand RefreshSourceDataCommand { get; set; }
		public LicensedAddInRelayCommand CreateTablesCommand { get; set; }
		public LicensedAddInRelayCommand LaunchHelpCommand { get; set; }

		/// <summary>
		/// Pending-refresh flag. _RefreshLists sets it and RefreshSourceData clears it. While it is
		/// true, the hover handlers and _CheckFilters run a full source refresh before anything
		/// else.
		/// </summary>
		private bool _mustBeShown = false;
		/// <summary>
		/// Backing field for Step; the wizard's button text, Back visibility and CanProceed all
		/// derive from it.
		/// </summary>
		private int _step;

		#region Column widths
		/// <summary>
		/// Backing fields for the object-data grid column widths, one per column. Each is exposed
		/// through a ColumnWidth_ObjData_* property that also drives a derived nested width.
		/// </summary>
		public DataGridLength _widthObjData_Object;
		private DataGridLength _widthObjData_Graphic;
		private DataGridLength _widthObjData_LayerName;
		private DataGridLength _widthObjData_LayerDescription;
		private DataGridLength _widthObjData_RawDescription;
		private DataGridLength _widthObjData_FullDescription;
		private DataGridLength _widthObjData_StyleName;
		private DataGridLength _widthObjData_StyleDescription;
		private DataGridLength _widthObjData_Area;
		private DataGridLength _widthObjData_LinetypeName;
		private DataGridLength _widthObjData_2DLength;
		private DataGridLength _widthObjData_3DLength;
		private DataGridLength _widthObjData_HatchPatternName;
		private DataGridLength _widthObjData_Material;
		private DataGridLength _widthObjData_Volume;
		private DataGridLength _widthObjData_Northing;
		private DataGridLength _widthObjData_Easting;
		private DataGridLength _widthObjData_Elevation;
		private DataGridLength _widthObjData_Perimeter;
		private DataGridLength _widthObjData_ParcelNumber;
		private DataGridLength _widthObjData_SiteName;
		private DataGridLength _widthObjData_RotationAngle;
		public DataGridLength _widthObjData_ObjectName;
		private DataGridLength _widthObjData_Count;
		private DataGridLength _widthObjData_CustomDescription;
		/// <summary>
		/// Backing fields for the sort/export grid column widths, which mirror the object-data set
		/// above.
		/// </summary>
		public DataGridLength _widthSortExport_Object;
		private DataGridLength _widthSortExport_Graphic;
		private DataGridLength _widthSortExport_LayerName;
		private DataGridLength _widthSortExport_LayerDescription;
		private DataGridLength _widthSortExport_RawDescription;
		private DataGridLength _widthSortExport_FullDescription;
		private DataGridLength _widthSortExport_StyleName;
		private DataGridLength _widthSortExport_StyleDescription;
		private DataGridLength _widthSortExport_Area;
		private DataGridLength _widthSortExport_LinetypeName;
		private DataGridLength _widthSortExport_2DLength;
		private DataGridLength _widthSortExport_3DLength;
		private DataGridLength _widthSortExport_HatchPatternName;
		private DataGridLength _widthSortExport_Material;
		private DataGridLength _widthSortExport_Volume;
		private DataGridLength _widthSortExport_Northing;
		private DataGridLength _widthSortExport_Easting;
		private DataGridLength _widthSortExport_Elevation;
		private DataGridLength _widthSortExport_Perimeter;
		private DataGridLength _widthSortExport_ParcelNumber;
		private DataGridLength _widthSortExport_SiteName;
		private DataGridLength _widthSortExport_RotationAngle;
		public DataGridLength _widthSortExport_ObjectName;
		private DataGridLength _widthSortExport_Count;
		private DataGridLength _widthSortExport_CustomDescription;
		#endregion

		#region Licensing and analytics
		/// <summary>
		/// Order matters: _InitializeLicensing throws LicenseNotFoundException when no license is
		/// acquired, so the analytics session only starts for a licensed session.
		/// </summary>
		internal void _InitializeSession()
		{
			_InitializeLicensing();
			_StartAnalytics();
		}

		/// <summary>
		/// Builds the app, product and Autodesk descriptors from the add-in environment, all tagged
		/// with the installed product version. It then attempts the signed-in user lookup and the
		/// session start. Any exception from the user lookup leaves userInfo null, so the session
		/// starts anonymously. Any exception from StartAnalyticsSession is swallowed, so analytics
		/// can never stop the wizard from opening.
		/// </summary>
		private void _StartAnalytics()
		{
			string version = ProductInformation.GetInstalledTELBEZOProductVersion(AddIn.Environment.AddInAssemblyDirectory);
			TelbezoAppInfo appInfo = new TelbezoAppInfo(AddIn.Environment.ToolId, AddIn.Environment.ApplicationDisplayName, version);
			TelbezoProductInfo productInfo = new TelbezoProductInfo(AddIn.Environment.ProductData.Id, AddIn.Environment.ProductData.Name, version);
			AutodeskAppInfo autodeskInfo = new AutodeskAppInfo(AddIn.AutodeskEnvironment.VersionNumber, AddIn.AutodeskEnvironment.SubVersionNumber, AddIn.AutodeskEnvironment.VersionBuild, AddIn.AutodeskEnvironment.Language);
			TelbezoUserInfo userInfo;
			try
			{
				// GetSignedInUser can fail, for example when nobody is signed in; the catch below
				// turns that into a null user instead of an error.
				User user = new AddInAuthentication(Common.GetAuthenticationAppId(), AuthenticationEnvironment.Production).GetSignedInUser();
				TelbezoOrganizationInfo organizationInfo = new TelbezoOrganizationInfo(user.OrganizationId, user.OrganizationName);
				userInfo = new TelbezoUserInfo(user.Id, user.Email, user.DisplayName, organizationInfo);
			}
			catch
			{
				userInfo = null;
			}
			try
			{
				StartAnalyticsSession(appInfo, productInfo, autodeskInfo, userInfo);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sends the AutoCAD language, build, version, this assembly, the window handle and the
		/// add-in directory to the licensing client. The three trailing flags are passed as they
		/// stand. A result without LicenseAcquired is turned into an exception that the caller does
		/// not catch.
		/// </summary>
		private void _InitializeLicensing()
		{
			InitializeLicensingRequest request = new InitializeLicensingRequest(AddIn.AutodeskEnvironment.Language, AddIn.AutodeskEnvironment.VersionBuild, AddIn.AutodeskEnvironment.VersionNumber, Assembly.GetExecutingAssembly(), WindowHandle, AddIn.Environment.AddInAssemblyDirectory, AddIn.Environment.ToolId, true, true, true);
			if (!InitializeLicensing(request).LicenseAcquired)
			{
				throw new LicenseNotFoundException();
			}
		}
		#endregion

		#region Property Change Handlers
		/// <summary>
		/// Subscribed to every checkbox item that XrefNames creates. It keeps
		/// SourceSettings.IncludedXRefNames in step with the checkboxes. The Contains guards stop a
		/// name from being added twice or removed when absent. For example, checking "Survey" twice
		/// leaves a single "Survey" entry, and unchecking an item that was never listed changes
		/// nothing.
		/// </summary>
		private void _handler(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsChecked")
			{
				// The cast assumes the sender is a CheckedListItem<string>, which holds for the
				// items XrefNames attaches this handler to.
				CheckedListItem<string> s = (CheckedListItem<string>)sender;
				if (s.IsChecked && !Settings.SourceSettings.IncludedXRefNames.Contains(s.Item))
				{
					Settings.SourceSettings.IncludedXRefNames.Add(s.Item);
				}
				else if (!s.IsChecked && Settings.SourceSettings.IncludedXRefNames.Contains(s.Item))
				{
					Settings.SourceSettings.IncludedXRefNames.Remove(s.Item);
				}
			}
		}

		/// <summary>
		/// The command parameter is ignored. DataWizard refreshes the gathered data into Settings
		/// first and Settings reloads afterwards, so the reload sees fresh data. Clearing
		/// _mustBeShown means later hovers do not refresh again. The null-name notification then
		/// redraws every bound value.
		/// </summary>
		private void RefreshSourceData(object param)
		{
			ProgressEventArgs progress = new ProgressEventArgs(true, false);
			DataWizard.RefreshSourceData(Settings, progress);
			Settings._Reload();
			_mustBeShown = false;
			RaisePropertyChanged(null);
		}

		/// <summary>
		/// The parameter must be a boxed Point3d, otherwise the cast throws. A pending refresh runs
		/// first, so the hover works on current data.
		/// </summary>
		private void _OnHoverHandler(object param)
		{
			if (_mustBeShown)
			{
				RefreshSourceData(null);
			}
			DataWizard._OnHover(Settings, (Point3d)param);
			RaisePropertyChanged(null);
		}

		/// <summary>
		/// Mirrors the hover handler, but the parameter must be a boxed ObjectId. After a pending
		/// refresh, Settings is reloaded once more before the hover-off is applied.
		/// </summary>
		private void _OnHoverOffHandler(object param)
		{
			if (_mustBeShown)
			{
				RefreshSourceData(null);
				Settings._Reload();
			}
			DataWizard._OnHoverOff(Settings, (ACDB.ObjectId)param);
			RaisePropertyChanged(null);
		}

		/// <summary>
		/// Only the point group and site caches are cleared, and their next read reloads all three
		/// lists, table styles included. Setting _mustBeShown defers the heavier source refresh
		/// until the next hover or filter check instead of running it here.
		/// </summary>
		internal void _RefreshLists()
		{
			_pointGroups = null;
			_sites = null;
			_mustBeShown = true;
		}

		/// <summary>
		/// Re-applies the layer and type filters to the already gathered data; the true argument is
		/// passed unchanged to DataWizard.
		/// </summary>
		internal void _FilteringChanged() => DataWizard._FilteringChanged(Settings, true);

		public void NotifyPropertyChanged(string propertyName = null) => RaisePropertyChanged(propertyName);
		#endregion

		#region Button Actions

		#region Choose Title Block
		/// <summary>
		/// On confirmation, the chosen XML file replaces Settings through the property setter, so
		/// columns are reloaded and every binding refreshes. Single relies on the picker being
		/// opened with multi-select off. The method returns only the file name for display, or an
		/// empty string when the dialog is cancelled.
		/// </summary>
		internal string _ChooseTitleBlock()
		{
			if (ControlsHelpers._PickXMLFileName(Strings.Spreadsheet_Dialog_TitleBlockFilter, false, out string[] result))
			{
				Settings = DataWizardSettings._LoadFromFile(result.Single());
				return Path.GetFileName(result.Single());
			}

			return string.Empty;
		}
		#endregion
		#region Choose XML File For Export
		/// <summary>
		/// Uses the same XML filter as the title block picker. A blank initial name falls back to
		/// the resource default name. The chosen path is stored on Settings directly, so no change
		/// notification is raised for it.
		/// </summary>
		internal string _ChooseXMLFileExport(string initial)
		{
			SaveFileDialog dlg = new SaveFileDialog()
			{
				Filter = Strings.Spreadsheet_Dialog_TitleBlockFilter
				,
				FileName = string.IsNullOrWhiteSpace(initial) ? Strings.Spreadsheet_Dialog_XMLFieldDefaultText : initial
			};

			bool? result = dlg.ShowDialog();

			if (result == true)
			{
				Settings.XMLExportFilePath = dlg.FileName;
				return Path.GetFileName(dlg.FileName);
			}

			return string.Empty;
		}
		#endregion
		#region Choose Spreadsheet Folder
		/// <summary>
		/// The path is assigned through SpreadsheetFilePath rather than Settings, so the displayed
		/// path and CanProceed refresh right away.
		/// </summary>
		internal string _ChooseSpreadsheetFilePath()
		{
			SaveFileDialog dlg = new SaveFileDialog()
			{
				Filter = Strings.Spreadsheet_Dialog_SpreadsheetFilter
				,
				FileName = Strings.Spreadsheet_Dialog_SpreadsheetFieldDefaultText
			};

			bool? result = dlg.ShowDialog();

			if (result == true)
			{
				SpreadsheetFilePath = dlg.FileName;
				return Path.GetFileName(dlg.FileName);
			}

			return string.Empty;
		}
		#endregion

		/// <summary>
		/// Runs the final step in a fixed order: validate the settings, confirm any spreadsheet
		/// overwrite, optionally refresh the source, pick the table corner, then run
		/// CreateTablesCommand. It returns false when validation fails, an overwrite is declined or
		/// the pick is cancelled, and true otherwise. Because the checks come first, a declined
		/// prompt leaves the drawing and data untouched.
		/// </summary>
		internal bool _CreateTable(IAutoCADAddinWindow window, bool refreshSource)
		{
			if(!DataWizard._SettingsAreValid(Settings))
			{
				MessageBox.Show(Strings.ErrorCheck_MissingDataOfSomeSort, Commands.AddIn.Environment.ApplicationDisplayName, MessageBoxButton.OK, MessageBoxImage.Information);
				return false;
			}
			// Asks only when a spreadsheet export is requested and the target file already exists.
			// Answering No aborts before any refresh or table work.
			if (ExportSpreadsheet && File.Exists(SpreadsheetFilePath))
			{
				if (MessageBox.Show(Strings.Log_CheckReplaceSpreadsheet, Strings.Button_CaptionSpreadsheetFile, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
				{
					return false;
				}
			}

			// When requested, the refresh runs before the point pick, so the created tables use
			// the latest drawing data.
			if (refreshSource)
				RefreshSourceDataCommand.Execute(null);

			// Origin is the default. When only a spreadsheet is exported no point is picked, and
			// the command still receives Origin.
			Point3d insertionPoint = Point3d.Origin;
			bool canceled = false;
			if(ExportTable)
				ControlsHelpers._PickWithSubModal(window, () => 
				{
					// Any status other than OK, such as the user pressing Escape, counts as a
					// cancel, so no tables are created and the method returns false.
					Autodesk.AutoCAD.EditorInput.PromptPointResult ppr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.GetPoint("\nPoint for upper left table corner");
					if (ppr.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
					{
						insertionPoint = ppr.Value;
					}
					else
					{
						canceled = true;
					}
				});

			if(canceled == false)
				CreateTablesCommand.Execute(insertionPoint);

			return !canceled;
		}

		/// <summary>
		/// The sender is not used. A refresh is needed when one is pending, or when any checked
		/// object type filter has not been populated yet. In that case it returns straight after,
		/// because the refresh itself already raises a full notification.
		/// </summary>
		internal void _CheckFilters(object sender)
		{
			if (_mustBeShown || Settings.ObjectTypeFilters.Any(filter => filter.IsChecked == true && !filter.IsPopulated))
			{
				RefreshSourceDataCommand.Execute(null);
				return;
			}
			RaisePropertyChanged(null);
		}

		#endregion

		#region GUI calculated / display properties
		/// <summary>
		/// Lazily loaded. The first read, or the first read after _RefreshLists, fills all three
		/// dropdown caches in one DataWizard call.
		/// </summary>
		public List<string> PointGroups
		{
			get
			{
				if (_pointGroups == null)
				{
					DataWizard._GetAvailableStylesForPointsDropDowns(Settings, out _tableStyles, out _sites, out _pointGroups);
				}
				return _pointGroups;
			}
		}
		public List<string> Sites
		{
			get
			{
				if (_sites == null)
				{
					DataWizard._GetAvailableStylesForPointsDropDowns(Settings, out _tableStyles, out _sites, out _pointGroups);
				}
				return _sites;
			}
		}
		/// <summary>
		/// This getter has a side effect. When the current TableStyle is not in the loaded list and
		/// the list has entries, the first style is assigned through the property, which notifies
		/// TableStyle and CanProceed. For example, with styles ["Standard", "Legend"] and a stored
		/// "Old", the stored style becomes "Standard". An empty list leaves the stored style as it
		/// is.
		/// </summary>
		public List<string> TableStyles
		{
			get
			{
				if (_tableStyles == null)
				{
					DataWizard._GetAvailableStylesForPointsDropDowns(Settings, out _tableStyles, out _sites, out _pointGroups);
				}
				if (!_tableStyles.Contains(TableStyle) && _tableStyles.Count > 0)
				{
					TableStyle = _tableStyles.First();
				}
				return _tableStyles;
			}
		}

		/// <summary>
		/// A column name that Settings does not know returns null and collapses the column, as a
		/// column that is not displayed does.
		/// </summary>
		private Visibility _GetColumnVisibility(string columnName)
		{
			return (Settings._GetDataColumn(columnName)?.IsDisplayed ?? false) ? Visibility.Visible : Visibility.Collapsed;
		}

		/// <summary>
		/// Derives a child grid width from its parent. A width whose DisplayValue is NaN is passed
		/// through unchanged. Otherwise the result is a new pixel width, DisplayValue minus the
		/// reduction. For example, 150 with a reduction of 30 gives 120, and with the default
		/// reduction of 0 the measured width is copied as pixels.
		/// </summary>
		private static DataGridLength _NestedWidth(DataGridLength width, double reduction = 0d)
		{
			return double.IsNaN(width.DisplayValue) ? width : new DataGridLength(width.DisplayValue - reduction);
		}

		/// <summary>
		/// Steps before 3 always allow moving on. From step 3 onward, the output choices must pass
		/// CanCreateTables.
		/// </summary>
		public bool CanProceed => Step < 3 || CanCreateTables;

		/// <summary>
		/// Requires at least one export to be turned on. A spreadsheet export also needs a
		/// non-blank file path, and a table export needs a non-blank table style. For example,
		/// spreadsheet only with path "out.xlsx" gives true, table only with a blank style gives
		/// false, and both exports off gives false.
		/// </summary>
		public bool CanCreateTables
		{
			get
			{
				if (Settings.ExportSpreadsheet || Settings.ExportTable)
				{
					if (!Settings.ExportSpreadsheet || !string.IsNullOrWhiteSpace(Settings.SpreadsheetFilePath))
					{
						return !Settings.ExportTable || !string.IsNullOrWhiteSpace(Settings.TableStyle);
					}
				}
				return false;
			}
		}

		/// <summary>
		/// The setter raises notifications for everything derived from the step, so the buttons
		/// update in the same change as the step.
		/// </summary>
		public int Step
		{
			get => _step;
			set
			{
				_step = value;
				RaisePropertyChanged(nameof(Step));
				RaisePropertyChanged(nameof(CanProceed));
				RaisePropertyChanged(nameof(ProceedName));
				RaisePropertyChanged(nameof(GoBackVisibility));
			}
		}

		/// <summary>
		/// From step 3 onward the proceed button shows the last-step caption; before that it shows
		/// the next-step caption.
		/// </summary>
		public string ProceedName => Step >= 3 ? Strings.Button_ProceedLastStep : Strings.Button_ProceedNextStep;

		/// <summary>
		/// Hidden rather than collapsed at step 0 and below, so the button keeps its layout space.
		/// </summary>
		public Visibility GoBackVisibility => Step <= 0 ? Visibility.Hidden : Visibility.Visible;

		/// <summary>
		/// A new list on each read, with the "no column" resource entry inserted at index 0 ahead
		/// of the displayed columns in their sorted order.
		/// </summary>
		public ObservableCollection<string> SortByColumns
		{
			get
			{
				ObservableCollection<string> columns = new ObservableCollection<string>(Settings.SortedDisplayedColumns);
				columns.Insert(0, Strings.Sort_NoColumn);
				return columns;
			}
		}

		internal List<string> DisplayedColumnNames => _settings._GetDisplayedColumnNames();
		#endregion

		#region Source settings
		public bool SortObjectGroups
		{
			get => Settings.SortObjectGroups;
			set => Settings.SortObjectGroups = value;
		}

		public string ViewportName
		{
			get => Settings.SourceSettings.ViewportName;
			set
			{
				Settings.SourceSettings.ViewportName = value;
				RaisePropertyChanged(nameof(ViewportName));
			}
		}

		/// <summary>
		/// Builds new checkbox items on each read. Each item starts checked when its xref name is
		/// in IncludedXRefNames and gets _handler attached, so toggling it edits that list. Xrefs
		/// must be set before the first read, because the loop enumerates it.
		/// </summary>
		public ObservableCollection<CheckedListItem<string>> XrefNames
		{
			get
			{
				ObservableCollection<CheckedListItem<string>> names = new ObservableCollection<CheckedListItem<string>>();
				foreach (DatabaseInfo xref in Xrefs)
				{
					CheckedListItem<string> item = new CheckedListItem<string>(xref.Name, false)
					{
						IsChecked = Settings.SourceSettings.IncludedXRefNames.Contains(xref.Name)
					};
					item.PropertyChanged += _handler;
					names.Add(item);
				}
				return names;
			}
		}

		public string SelectedLayout
		{
			get => Settings.SourceSettings.LayoutName;
			set
			{
				Settings.SourceSettings.LayoutName = value;
				RaisePropertyChanged(nameof(SelectedLayout));
			}
		}

		public bool IncludeCurrentDrawingDirectly
		{
			get => Settings.SourceSettings.IncludeCurrentDrawingDirectlyHostedObjects;
			set => Settings.SourceSettings.IncludeCurrentDrawingDirectlyHostedObjects = value;
		}

		public bool IncludeExternalReferences
		{
			get => Settings.SourceSettings.IncludeXRefs;
			set => Settings.SourceSettings.IncludeXRefs = value;
		}

		/// <summary>
		/// LimitToLayout and IncludeOtherDrawings present the single SearchMethod value as two
		/// mutually exclusive checkboxes. Setting one to true switches the mode and notifies the
		/// other so it unticks. Setting either to false resets the mode to Normal, whatever the
		/// current mode is. For example, from IncludeOtherDrawings, ticking LimitToLayout makes
		/// IncludeOtherDrawings read false.
		/// </summary>
		public bool LimitToLayout
		{
			get => Settings.SourceSettings.SearchMethod == SearchMethod.LimitToLayout;
			set
			{
				if (value)
				{
					Settings.SourceSettings.SearchMethod = SearchMethod.LimitToLayout;
					RaisePropertyChanged(nameof(IncludeOtherDrawings));
				}
				else
				{
					Settings.SourceSettings.SearchMethod = SearchMethod.Normal;
				}
			}
		}

		public bool IncludePartiallyVisible
		{
			get => Settings.SourceSettings.LayoutPartiallyVisibleObjects;
			set => Settings.SourceSettings.LayoutPartiallyVisibleObjects = value;
		}

		/// <summary>
		/// Counterpart of LimitToLayout. Ticking it switches SearchMethod to IncludeOtherDrawings
		/// and notifies LimitToLayout so that box clears.
		/// </summary>
		public bool IncludeOtherDrawings
		{
			get => Settings.SourceSettings.SearchMethod == SearchMethod.IncludeOtherDrawings;
			set
			{
				if (value)
				{
					Settings.SourceSettings.SearchMethod = SearchMethod.IncludeOtherDrawings;
					RaisePropertyChanged(nameof(LimitToLayout));
				}
				else
				{
					Settings.SourceSettings.SearchMethod = SearchMethod.Normal;
				}
			}
		}

		public ObservableCollection<string> AdditionalDrawings
		{
			get => Settings.SourceSettings.IncludedOtherDrawings;
			set => Settings.SourceSettings.IncludedOtherDrawings = value;
		}

		public ObservableCollection<ObjectTypeFilter> ObjectTypeFilters => Settings.ObjectTypeFilters;

		/// <summary>
		/// The four layer exclusions share one pattern: store the flag, re-apply filtering through
		/// DataWizard, then notify. The data is therefore already refiltered when the checkbox
		/// binding refreshes.
		/// </summary>
		public bool ExcludeLockedLayers
		{
			get => Settings.ExcludeLockedLayers;
			set
			{
				Settings.ExcludeLockedLayers = value;
				_FilteringChanged();
				RaisePropertyChanged(nameof(ExcludeLockedLayers));
			}
		}

		public bool ExcludeNoPlotLayers
		{
			get => Settings.ExcludeNoPlotLayers;
			set
			{
				Settings.ExcludeNoPlotLayers = value;
				_FilteringChanged();
				RaisePropertyChanged(nameof(ExcludeNoPlotLayers));
			}
		}

		public bool ExcludeOffLayers
		{
			get => Settings.ExcludeOffLayers;
			set
			{
				Settings.ExcludeOffLayers = value;
				_FilteringChanged();
				RaisePropertyChanged(nameof(ExcludeOffLayers));
			}
		}

		public bool ExcludeFrozenLayers
		{
			get => Settings.ExcludeFrozenLayers;
			set
			{
				Settings.ExcludeFrozenLayers = value;
				_FilteringChanged();
				RaisePropertyChanged(nameof(ExcludeFrozenLayers));
			}
		}
		#endregion

		#region Column visibility
		/// <summary>
		/// Each column's visibility follows the IsDisplayed flag of the data column whose name
		/// matches the localized header string. These values change only when a full notification
		/// is raised, for example after a refresh or a Settings swap.
		/// </summary>
		public Visibility ColumnVisibility_Graphic => _GetColumnVisibility(Strings.Column_Graphic);
		public Visibility ColumnVisibility_LayerName => _GetColumnVisibility(Strings.Column_LayerName);
		public Visibility ColumnVisibility_LayerDescription => _GetColumnVisibility(Strings.Column_LayerDescription);
		public Visibility ColumnVisibility_RawDescription => _GetColumnVisibility(Strings.Column_RawDescription);
		public Visibility ColumnVisibility_FullDescription => _GetColumnVisibility(Strings.Column_FullDescription);
		public Visibility ColumnVisibility_StyleName => _GetColumnVisibility(Strings.Column_StyleName);
		public Visibility ColumnVisibility_StyleDescription => _GetColumnVisibility(Strings.Column_StyleDescription);
		public Visibility ColumnVisibility_Area => _GetColumnVisibility(Strings.Column_Area);
		public Visibility ColumnVisibility_LinetypeName => _GetColumnVisibility(Strings.Column_LinetypeName);
		public Visibility ColumnVisibility_2DLength => _GetColumnVisibility(Strings.Column_2DLength);
		public Visibility ColumnVisibility_3DLength => _GetColumnVisibility(Strings.Column_3DLength);
		public Visibility ColumnVisibility_HatchPatternName => _GetColumnVisibility(Strings.Column_HatchPatternName);
		public Visibility ColumnVisibility_Material => _GetColumnVisibility(Strings.Column_Material);
		public Visibility ColumnVisibility_Volume => _GetColumnVisibility(Strings.Column_Volume);
		public Visibility ColumnVisibility_Northing => _GetColumnVisibility(Strings.Column_Northing);
		public Visibility ColumnVisibility_Easting => _GetColumnVisibility(Strings.Column_Easting);
		public Visibility ColumnVisibility_Elevation => _GetColumnVisibility(Strings.Column_Elevation);
		public Visibility ColumnVisibility_Perimeter => _GetColumnVisibility(Strings.Column_Perimeter);
		public Visibility ColumnVisibility_ParcelNumber => _GetColumnVisibility(Strings.Column_ParcelNumber);
		public Visibility ColumnVisibility_SiteName => _GetColumnVisibility(Strings.Column_SiteName);
		public Visibility ColumnVisibility_RotationAngle => _GetColumnVisibility(Strings.Column_RotationAngle);
		public Visibility ColumnVisibility_ObjectName => _GetColumnVisibility(Strings.Column_ObjectName);
		public Visibility ColumnVisibility_Count => _GetColumnVisibility(Strings.Column_Count);
		public Visibility ColumnVisibility_AdditionalData => _GetColumnVisibility(Strings.Column_AdditionalData);
		public Visibility ColumnVisibility_CustomDescription => _GetColumnVisibility(Strings.Column_CustomDescription);

		/// <summary>
		/// Collects the custom description of every object info group under every filter, then
		/// removes duplicates and sorts them with the default string ordering. It reads the field
		/// directly, so it assumes Settings has been set.
		/// </summary>
		public IEnumerable<string> CustomDescriptions => _settings.ObjectTypeFilters
			.SelectMany(filter => filter.ObjectInfoGroups)
			.Select(oig => oig.AdditionalData.CustomDescription)
			.Distinct()
			.OrderBy(s => s);
		#endregion

		#region Column headers
		/// <summary>
		/// Headers come from the same resource strings that _GetColumnVisibility uses to look up
		/// columns, so a header and its visibility stay matched by name.
		/// </summary>
		public string ColumnHeader_Object => Strings.Column_Object;
		public string ColumnHeader_Graphic => Strings.Column_Graphic;
		public string ColumnHeader_LayerName => Strings.Column_LayerName;
		public string ColumnHeader_LayerDescription => Strings.Column_LayerDescription;
		public string ColumnHeader_RawDescription => Strings.Column_RawDescription;
		public string ColumnHeader_FullDescription => Strings.Column_FullDescription;
		public string ColumnHeader_StyleName => Strings.Column_StyleName;
		public string ColumnHeader_StyleDescription => Strings.Column_StyleDescription;
		public string ColumnHeader_Area => Strings.Column_Area;
		public string ColumnHeader_LinetypeName => Strings.Column_LinetypeName;
		public string ColumnHeader_2DLength => Strings.Column_2DLength;
		public string ColumnHeader_3DLength => Strings.Column_3DLength;
		public string ColumnHeader_HatchPatternName => Strings.Column_HatchPatternName;
		public string ColumnHeader_Material => Strings.Column_Material;
		public string ColumnHeader_Volume => Strings.Column_Volume;
		public string ColumnHeader_Northing => Strings.Column_Northing;
		public string ColumnHeader_Easting => Strings.Column_Easting;
		public string ColumnHeader_Elevation => Strings.Column_Elevation;
		public string ColumnHeader_Count => Strings.Column_Count;
		public string ColumnHeader_AdditionalData => Strings.Column_AdditionalData;
		public string ColumnHeader_CustomDescription => Strings.Column_CustomDescription;
		public string ColumnHeader_Perimeter => Strings.Column_Perimeter;
		public string ColumnHeader_ParcelNumber => Strings.Column_ParcelNumber;
		public string ColumnHeader_SiteName => Strings.Column_SiteName;
		public string ColumnHeader_RotationAngle => Strings.Column_RotationAngle;
		public string ColumnHeader_ObjectName => Strings.Column_ObjectName;
		#endregion

		#region Object data column widths
		/// <summary>
		/// The object column feeds two derived widths, so its setter notifies both. For example, a
		/// 200-pixel width gives a nested width of 170 (minus 30) and a summary-and-objects nested
		/// width of 137 (a further minus 33).
		/// </summary>
		public DataGridLength ColumnWidth_ObjData_Object
		{
			get => _widthObjData_Object;
			set
			{
				_widthObjData_Object = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Object));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Object_Nested));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_SummaryAndObjects_Object_Nested));
			}
		}
		/// <summary>
		/// Nested object column width, 30 pixels narrower than the parent column.
		/// </summary>
		public DataGridLength ColumnWidth_ObjData_Object_Nested => _NestedWidth(ColumnWidth_ObjData_Object, 30d);
		/// <summary>
		/// Chained from the nested width above rather than from the base width, so the two
		/// reductions add up to 63 pixels in total.
		/// </summary>
		public DataGridLength ColumnWidth_ObjData_SummaryAndObjects_Object_Nested => _NestedWidth(ColumnWidth_ObjData_Object_Nested, 33d);

		/// <summary>
		/// The remaining object-data columns follow one pattern: the setter stores the width and
		/// notifies both the width and its nested copy, which uses no reduction.
		/// </summary>
		public DataGridLength ColumnWidth_ObjData_Graphic
		{
			get => _widthObjData_Graphic;
			set
			{
				_widthObjData_Graphic = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Graphic));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Graphic_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_Graphic_Nested => _NestedWidth(ColumnWidth_ObjData_Graphic);

		public DataGridLength ColumnWidth_ObjData_LayerName
		{
			get => _widthObjData_LayerName;
			set
			{
				_widthObjData_LayerName = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_LayerName));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_LayerName_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_LayerName_Nested => _NestedWidth(ColumnWidth_ObjData_LayerName);

		public DataGridLength ColumnWidth_ObjData_LayerDescription
		{
			get => _widthObjData_LayerDescription;
			set
			{
				_widthObjData_LayerDescription = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_LayerDescription));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_LayerDescription_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_LayerDescription_Nested => _NestedWidth(ColumnWidth_ObjData_LayerDescription);

		public DataGridLength ColumnWidth_ObjData_RawDescription
		{
			get => _widthObjData_RawDescription;
			set
			{
				_widthObjData_RawDescription = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_RawDescription));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_RawDescription_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_RawDescription_Nested => _NestedWidth(ColumnWidth_ObjData_RawDescription);

		public DataGridLength ColumnWidth_ObjData_FullDescription
		{
			get => _widthObjData_FullDescription;
			set
			{
				_widthObjData_FullDescription = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_FullDescription));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_FullDescription_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_FullDescription_Nested => _NestedWidth(ColumnWidth_ObjData_FullDescription);

		public DataGridLength ColumnWidth_ObjData_StyleName
		{
			get => _widthObjData_StyleName;
			set
			{
				_widthObjData_StyleName = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_StyleName));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_StyleName_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_StyleName_Nested => _NestedWidth(ColumnWidth_ObjData_StyleName);

		public DataGridLength ColumnWidth_ObjData_StyleDescription
		{
			get => _widthObjData_StyleDescription;
			set
			{
				_widthObjData_StyleDescription = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_StyleDescription));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_StyleDescription_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_StyleDescription_Nested => _NestedWidth(ColumnWidth_ObjData_StyleDescription);

		public DataGridLength ColumnWidth_ObjData_Area
		{
			get => _widthObjData_Area;
			set
			{
				_widthObjData_Area = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Area));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Area_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_Area_Nested => _NestedWidth(ColumnWidth_ObjData_Area);

		public DataGridLength ColumnWidth_ObjData_LinetypeName
		{
			get => _widthObjData_LinetypeName;
			set
			{
				_widthObjData_LinetypeName = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_LinetypeName));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_LinetypeName_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_LinetypeName_Nested => _NestedWidth(ColumnWidth_ObjData_LinetypeName);

		public DataGridLength ColumnWidth_ObjData_2DLength
		{
			get => _widthObjData_2DLength;
			set
			{
				_widthObjData_2DLength = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_2DLength));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_2DLength_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_2DLength_Nested => _NestedWidth(ColumnWidth_ObjData_2DLength);

		public DataGridLength ColumnWidth_ObjData_3DLength
		{
			get => _widthObjData_3DLength;
			set
			{
				_widthObjData_3DLength = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_3DLength));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_3DLength_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_3DLength_Nested => _NestedWidth(ColumnWidth_ObjData_3DLength);

		public DataGridLength ColumnWidth_ObjData_HatchPatternName
		{
			get => _widthObjData_HatchPatternName;
			set
			{
				_widthObjData_HatchPatternName = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_HatchPatternName));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_HatchPatternName_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_HatchPatternName_Nested => _NestedWidth(ColumnWidth_ObjData_HatchPatternName);

		public DataGridLength ColumnWidth_ObjData_Material
		{
			get => _widthObjData_Material;
			set
			{
				_widthObjData_Material = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Material));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Material_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_Material_Nested => _NestedWidth(ColumnWidth_ObjData_Material);

		public DataGridLength ColumnWidth_ObjData_Volume
		{
			get => _widthObjData_Volume;
			set
			{
				_widthObjData_Volume = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Volume));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Volume_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_Volume_Nested => _NestedWidth(ColumnWidth_ObjData_Volume);

		public DataGridLength ColumnWidth_ObjData_Northing
		{
			get => _widthObjData_Northing;
			set
			{
				_widthObjData_Northing = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Northing));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Northing_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_Northing_Nested => _NestedWidth(ColumnWidth_ObjData_Northing);

		public DataGridLength ColumnWidth_ObjData_Easting
		{
			get => _widthObjData_Easting;
			set
			{
				_widthObjData_Easting = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Easting));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Easting_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_Easting_Nested => _NestedWidth(ColumnWidth_ObjData_Easting);

		public DataGridLength ColumnWidth_ObjData_Elevation
		{
			get => _widthObjData_Elevation;
			set
			{
				_widthObjData_Elevation = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Elevation));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Elevation_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_Elevation_Nested => _NestedWidth(ColumnWidth_ObjData_Elevation);

		public DataGridLength ColumnWidth_ObjData_Perimeter
		{
			get => _widthObjData_Perimeter;
			set
			{
				_widthObjData_Perimeter = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Perimeter));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Perimeter_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_Perimeter_Nested => _NestedWidth(ColumnWidth_ObjData_Perimeter);

		public DataGridLength ColumnWidth_ObjData_ParcelNumber
		{
			get => _widthObjData_ParcelNumber;
			set
			{
				_widthObjData_ParcelNumber = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_ParcelNumber));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_ParcelNumber_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_ParcelNumber_Nested => _NestedWidth(ColumnWidth_ObjData_ParcelNumber);

		public DataGridLength ColumnWidth_ObjData_SiteName
		{
			get => _widthObjData_SiteName;
			set
			{
				_widthObjData_SiteName = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_SiteName));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_SiteName_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_SiteName_Nested => _NestedWidth(ColumnWidth_ObjData_SiteName);

		public DataGridLength ColumnWidth_ObjData_RotationAngle
		{
			get => _widthObjData_RotationAngle;
			set
			{
				_widthObjData_RotationAngle = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_RotationAngle));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_RotationAngle_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_RotationAngle_Nested => _NestedWidth(ColumnWidth_ObjData_RotationAngle);

		public DataGridLength ColumnWidth_ObjData_ObjectName
		{
			get => _widthObjData_ObjectName;
			set
			{
				_widthObjData_ObjectName = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_ObjectName));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_ObjectName_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_ObjectName_Nested => _NestedWidth(ColumnWidth_ObjData_ObjectName);

		public DataGridLength ColumnWidth_ObjData_Count
		{
			get => _widthObjData_Count;
			set
			{
				_widthObjData_Count = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Count));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_Count_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_Count_Nested => _NestedWidth(ColumnWidth_ObjData_Count);

		public DataGridLength ColumnWidth_ObjData_CustomDescription
		{
			get => _widthObjData_CustomDescription;
			set
			{
				_widthObjData_CustomDescription = value;
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_CustomDescription));
				RaisePropertyChanged(nameof(ColumnWidth_ObjData_CustomDescription_Nested));
			}
		}
		public DataGridLength ColumnWidth_ObjData_CustomDescription_Nested => _NestedWidth(ColumnWidth_ObjData_CustomDescription);
		#endregion

		#region Sort / export column widths
		/// <summary>
		/// The sort/export object column drives a chain of three derived widths, each computed from
		/// the previous one. For example, a 200-pixel width gives 195 (minus 5), then 162 (minus
		/// 33), then 157 (minus 5), and the setter notifies all of them.
		/// </summary>
		public DataGridLength ColumnWidth_SortExport_Object
		{
			get => _widthSortExport_Object;
			set
			{
				_widthSortExport_Object = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Object));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Object_Nested));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_SummaryAndObjects_Object_Nested));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Object_Double_Nested));
			}
		}
		/// <summary>
		/// First link of the chain, 5 pixels narrower than the sort/export object column.
		/// </summary>
		public DataGridLength ColumnWidth_SortExport_Object_Nested => _NestedWidth(ColumnWidth_SortExport_Object, 5d);
		/// <summary>
		/// Second link, 33 pixels narrower than the nested width.
		/// </summary>
		public DataGridLength ColumnWidth_SortExport_SummaryAndObjects_Object_Nested => _NestedWidth(ColumnWidth_SortExport_Object_Nested, 33d);
		/// <summary>
		/// Third link, a further 5 pixels narrower, for the doubly nested grid.
		/// </summary>
		public DataGridLength ColumnWidth_SortExport_Object_Double_Nested => _NestedWidth(ColumnWidth_SortExport_SummaryAndObjects_Object_Nested, 5d);

		/// <summary>
		/// The remaining sort/export columns use the same store-and-notify pattern as the
		/// object-data set, with the nested copy taking no reduction.
		/// </summary>
		public DataGridLength ColumnWidth_SortExport_Graphic
		{
			get => _widthSortExport_Graphic;
			set
			{
				_widthSortExport_Graphic = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Graphic));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Graphic_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_Graphic_Nested => _NestedWidth(ColumnWidth_SortExport_Graphic);

		public DataGridLength ColumnWidth_SortExport_LayerName
		{
			get => _widthSortExport_LayerName;
			set
			{
				_widthSortExport_LayerName = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_LayerName));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_LayerName_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_LayerName_Nested => _NestedWidth(ColumnWidth_SortExport_LayerName);

		public DataGridLength ColumnWidth_SortExport_LayerDescription
		{
			get => _widthSortExport_LayerDescription;
			set
			{
				_widthSortExport_LayerDescription = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_LayerDescription));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_LayerDescription_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_LayerDescription_Nested => _NestedWidth(ColumnWidth_SortExport_LayerDescription);

		public DataGridLength ColumnWidth_SortExport_RawDescription
		{
			get => _widthSortExport_RawDescription;
			set
			{
				_widthSortExport_RawDescription = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_RawDescription));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_RawDescription_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_RawDescription_Nested => _NestedWidth(ColumnWidth_SortExport_RawDescription);

		public DataGridLength ColumnWidth_SortExport_FullDescription
		{
			get => _widthSortExport_FullDescription;
			set
			{
				_widthSortExport_FullDescription = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_FullDescription));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_FullDescription_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_FullDescription_Nested => _NestedWidth(ColumnWidth_SortExport_FullDescription);

		public DataGridLength ColumnWidth_SortExport_StyleName
		{
			get => _widthSortExport_StyleName;
			set
			{
				_widthSortExport_StyleName = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_StyleName));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_StyleName_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_StyleName_Nested => _NestedWidth(ColumnWidth_SortExport_StyleName);

		public DataGridLength ColumnWidth_SortExport_StyleDescription
		{
			get => _widthSortExport_StyleDescription;
			set
			{
				_widthSortExport_StyleDescription = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_StyleDescription));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_StyleDescription_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_StyleDescription_Nested => _NestedWidth(ColumnWidth_SortExport_StyleDescription);

		public DataGridLength ColumnWidth_SortExport_Area
		{
			get => _widthSortExport_Area;
			set
			{
				_widthSortExport_Area = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Area));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Area_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_Area_Nested => _NestedWidth(ColumnWidth_SortExport_Area);

		public DataGridLength ColumnWidth_SortExport_LinetypeName
		{
			get => _widthSortExport_LinetypeName;
			set
			{
				_widthSortExport_LinetypeName = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_LinetypeName));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_LinetypeName_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_LinetypeName_Nested => _NestedWidth(ColumnWidth_SortExport_LinetypeName);

		public DataGridLength ColumnWidth_SortExport_2DLength
		{
			get => _widthSortExport_2DLength;
			set
			{
				_widthSortExport_2DLength = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_2DLength));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_2DLength_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_2DLength_Nested => _NestedWidth(ColumnWidth_SortExport_2DLength);

		public DataGridLength ColumnWidth_SortExport_3DLength
		{
			get => _widthSortExport_3DLength;
			set
			{
				_widthSortExport_3DLength = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_3DLength));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_3DLength_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_3DLength_Nested => _NestedWidth(ColumnWidth_SortExport_3DLength);

		public DataGridLength ColumnWidth_SortExport_HatchPatternName
		{
			get => _widthSortExport_HatchPatternName;
			set
			{
				_widthSortExport_HatchPatternName = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_HatchPatternName));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_HatchPatternName_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_HatchPatternName_Nested => _NestedWidth(ColumnWidth_SortExport_HatchPatternName);

		public DataGridLength ColumnWidth_SortExport_Material
		{
			get => _widthSortExport_Material;
			set
			{
				_widthSortExport_Material = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Material));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Material_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_Material_Nested => _NestedWidth(ColumnWidth_SortExport_Material);

		public DataGridLength ColumnWidth_SortExport_Volume
		{
			get => _widthSortExport_Volume;
			set
			{
				_widthSortExport_Volume = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Volume));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Volume_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_Volume_Nested => _NestedWidth(ColumnWidth_SortExport_Volume);

		public DataGridLength ColumnWidth_SortExport_Northing
		{
			get => _widthSortExport_Northing;
			set
			{
				_widthSortExport_Northing = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Northing));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Northing_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_Northing_Nested => _NestedWidth(ColumnWidth_SortExport_Northing);

		public DataGridLength ColumnWidth_SortExport_Easting
		{
			get => _widthSortExport_Easting;
			set
			{
				_widthSortExport_Easting = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Easting));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Easting_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_Easting_Nested => _NestedWidth(ColumnWidth_SortExport_Easting);

		public DataGridLength ColumnWidth_SortExport_Elevation
		{
			get => _widthSortExport_Elevation;
			set
			{
				_widthSortExport_Elevation = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Elevation));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Elevation_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_Elevation_Nested => _NestedWidth(ColumnWidth_SortExport_Elevation);

		public DataGridLength ColumnWidth_SortExport_Perimeter
		{
			get => _widthSortExport_Perimeter;
			set
			{
				_widthSortExport_Perimeter = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Perimeter));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Perimeter_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_Perimeter_Nested => _NestedWidth(ColumnWidth_SortExport_Perimeter);

		public DataGridLength ColumnWidth_SortExport_ParcelNumber
		{
			get => _widthSortExport_ParcelNumber;
			set
			{
				_widthSortExport_ParcelNumber = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_ParcelNumber));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_ParcelNumber_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_ParcelNumber_Nested => _NestedWidth(ColumnWidth_SortExport_ParcelNumber);

		public DataGridLength ColumnWidth_SortExport_SiteName
		{
			get => _widthSortExport_SiteName;
			set
			{
				_widthSortExport_SiteName = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_SiteName));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_SiteName_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_SiteName_Nested => _NestedWidth(ColumnWidth_SortExport_SiteName);

		public DataGridLength ColumnWidth_SortExport_RotationAngle
		{
			get => _widthSortExport_RotationAngle;
			set
			{
				_widthSortExport_RotationAngle = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_RotationAngle));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_RotationAngle_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_RotationAngle_Nested => _NestedWidth(ColumnWidth_SortExport_RotationAngle);

		public DataGridLength ColumnWidth_SortExport_ObjectName
		{
			get => _widthSortExport_ObjectName;
			set
			{
				_widthSortExport_ObjectName = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_ObjectName));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_ObjectName_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_ObjectName_Nested => _NestedWidth(ColumnWidth_SortExport_ObjectName);

		public DataGridLength ColumnWidth_SortExport_Count
		{
			get => _widthSortExport_Count;
			set
			{
				_widthSortExport_Count = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Count));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_Count_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_Count_Nested => _NestedWidth(ColumnWidth_SortExport_Count);

		public DataGridLength ColumnWidth_SortExport_CustomDescription
		{
			get => _widthSortExport_CustomDescription;
			set
			{
				_widthSortExport_CustomDescription = value;
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_CustomDescription));
				RaisePropertyChanged(nameof(ColumnWidth_SortExport_CustomDescription_Nested));
			}
		}
		public DataGridLength ColumnWidth_SortExport_CustomDescription_Nested => _NestedWidth(ColumnWidth_SortExport_CustomDescription);
		#endregion

		#region Output settings
		/// <summary>
		/// PreserveColumns and MinimizeColumns are inverse views of the one MinimizeColumns flag.
		/// Each setter notifies the other property so the paired radio button updates.
		/// </summary>
		public bool PreserveColumns
		{
			get => !Settings.MinimizeColumns;
			set
			{
				Settings.MinimizeColumns = !value;
				RaisePropertyChanged(nameof(MinimizeColumns));
			}
		}

		public bool MinimizeColumns
		{
			get => Settings.MinimizeColumns;
			set
			{
				Settings.MinimizeColumns = value;
				RaisePropertyChanged(nameof(PreserveColumns));
			}
		}

		/// <summary>
		/// The capitalization radio buttons act only on true. A value of false, sent when another
		/// button in the group is chosen, is ignored, so the newly chosen mode is never
		/// overwritten. No sibling notifications are raised.
		/// </summary>
		public bool CapitalizationNone
		{
			get => Settings.Capitalization == Capitalization.None;
			set { if (value) Settings.Capitalization = Capitalization.None; }
		}

		public bool CapitalizationUpper
		{
			get => Settings.Capitalization == Capitalization.UpperCase;
			set { if (value) Settings.Capitalization = Capitalization.UpperCase; }
		}

		public bool CapitalizationLower
		{
			get => Settings.Capitalization == Capitalization.LowerCase;
			set { if (value) Settings.Capitalization = Capitalization.LowerCase; }
		}

		public bool CapitalizationSentence
		{
			get => Settings.Capitalization == Capitalization.Sentence;
			set { if (value) Settings.Capitalization = Capitalization.Sentence; }
		}

		public bool CapitalizationTitle
		{
			get => Settings.Capitalization == Capitalization.Title;
			set { if (value) Settings.Capitalization = Capitalization.Title; }
		}

		/// <summary>
		/// Toggling either export can change CanCreateTables, so the setter notifies CanProceed.
		/// </summary>
		public bool ExportSpreadsheet
		{
			get => Settings.ExportSpreadsheet;
			set
			{
				Settings.ExportSpreadsheet = value;
				RaisePropertyChanged(nameof(CanProceed));
			}
		}

		public bool ExportTable
		{
			get => Settings.ExportTable;
			set
			{
				Settings.ExportTable = value;
				RaisePropertyChanged(nameof(CanProceed));
			}
		}

		/// <summary>
		/// Setting the path can complete the spreadsheet requirement in CanCreateTables, so
		/// CanProceed is re-evaluated.
		/// </summary>
		public string SpreadsheetFilePath
		{
			get => Settings.SpreadsheetFilePath;
			set
			{
				Settings.SpreadsheetFilePath = value;
				RaisePropertyChanged(nameof(SpreadsheetFilePath));
				RaisePropertyChanged(nameof(CanProceed));
			}
		}

		/// <summary>
		/// The style also feeds CanCreateTables. The TableStyles getter can write this property
		/// when the stored style is not in the list.
		/// </summary>
		public string TableStyle
		{
			get => Settings.TableStyle;
			set
			{
				Settings.TableStyle = value;
				RaisePropertyChanged(nameof(TableStyle));
				RaisePropertyChanged(nameof(CanProceed));
			}
		}

		/// <summary>
		/// A blank input counts as a default match, and so does any input that appears, ignoring
		/// case, somewhere inside the localized default word. A partial word typed by the user is
		/// therefore accepted as meaning default.
		/// </summary>
		private static bool _MatchesDefaultValue(string value)
		{
			return string.IsNullOrWhiteSpace(value) || Strings.Value_Default.ToLower().Contains(value.ToLower());
		}

		/// <summary>
		/// Accepts a positive number, stores its normalized ToString form and returns without a
		/// notification. Text matching the default stores the default word. Any other text leaves
		/// the stored value unchanged, and the notification sends the box back to the stored value.
		/// For example, "12.50" is stored as "12.5", but the box keeps showing "12.50" because no
		/// notification follows.
		/// </summary>
		public string ColumnWidth
		{
			get => Settings.ColumnWidth;
			set
			{
				if (double.TryParse(value, out double width) && width > 0d)
				{
					Settings.ColumnWidth = width.ToString();
					return;
				}
				if (_MatchesDefaultValue(value))
				{
					Settings.ColumnWidth = Strings.Value_Default;
				}
				RaisePropertyChanged(nameof(ColumnWidth));
			}
		}

		/// <summary>
		/// Same parse, store and early-return rule as ColumnWidth, applied to the symbol height
		/// setting.
		/// </summary>
		public string SymbolHeight
		{
			get => Settings.SymbolObjectHeight;
			set
			{
				if (double.TryParse(value, out double height) && height > 0d)
				{
					Settings.SymbolObjectHeight = height.ToString();
					return;
				}
				if (_MatchesDefaultValue(value))
				{
					Settings.SymbolObjectHeight = Strings.Value_Default;
				}
				RaisePropertyChanged(nameof(SymbolHeight));
			}
		}

		/// <summary>
		/// Like ColumnWidth, but the notification is raised on every path, so a valid entry is also
		/// redisplayed in its normalized form. For example, typing "2.0" is stored as "2" and the
		/// box shows "2".
		/// </summary>
		public string SymbolScale
		{
			get => Settings.SymbolScale;
			set
			{
				if (double.TryParse(value, out double scale) && scale > 0d)
				{
					Settings.SymbolScale = scale.ToString();
				}
				else if (_MatchesDefaultValue(value))
				{
					Settings.SymbolScale = Strings.Value_Default;
				}
				RaisePropertyChanged(nameof(SymbolScale));
			}
		}

		/// <summary>
		/// Same rule as SymbolScale, applied to the linetype scale.
		/// </summary>
		public string LinetypeScale
		{
			get => Settings.LinetypeScale;
			set
			{
				if (double.TryParse(value, out double scale) && scale > 0d)
				{
					Settings.LinetypeScale = scale.ToString();
				}
				else if (_MatchesDefaultValue(value))
				{
					Settings.LinetypeScale = Strings.Value_Default;
				}
				RaisePropertyChanged(nameof(LinetypeScale));
			}
		}

		/// <summary>
		/// Same rule as SymbolScale, applied to the hatch scale.
		/// </summary>
		public string HatchScale
		{
			get => Settings.HatchScale;
			set
			{
				if (double.TryParse(value, out double scale) && scale > 0d)
				{
					Settings.HatchScale = scale.ToString();
				}
				else if (_MatchesDefaultValue(value))
				{
					Settings.HatchScale = Strings.Value_Default;
				}
				RaisePropertyChanged(nameof(HatchScale));
			}
		}

		/// <summary>
		/// These output options only write through to Settings and raise no notification, because
		/// no other property here derives from them.
		/// </summary>
		public bool IncludeTitleRow
		{
			get => Settings.IncludeTitleRow;
			set => Settings.IncludeTitleRow = value;
		}

		public bool IncludeHeaderRow
		{
			get => Settings.IncludeHeaderRow;
			set => Settings.IncludeHeaderRow = value;
		}

		public bool IncludeObjectsColumn
		{
			get => Settings.IncludeObjectsColumn;
			set => Settings.IncludeObjectsColumn = value;
		}

		public bool IncludeLegendTitle
		{
			get => Settings.IncludeLegendTitle;
			set => Settings.IncludeLegendTitle = value;
		}

		/// <summary>
		/// Stored as typed, with no validation, even when IncludeLegendTitle is off.
		/// </summary>
		public string LegendTitle
		{
			get => Settings.LegendTitle;
			set => Settings.LegendTitle = value;
		}
		#endregion
	}
}
