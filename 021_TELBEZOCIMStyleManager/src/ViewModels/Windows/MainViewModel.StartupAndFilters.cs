/*
 * Extends the main Style Manager view model with shared static state, a table copy that renames
 * columns to display headers, startup steps for analytics and licensing, and the search box and
 * category checkboxes. Changing the search text stores it and calls ShowSearchData, and UserFilter
 * is the predicate that this text drives. Each category checkbox writes its choice to
 * UserSettings.Default and then refreshes through FilterStyleCategoryData and TrashMethod. While
 * RedoUndoCount is nonzero, a checkbox first asks the user whether to discard pending edits.
 * InitializeAndAcquireLicense throws when no license is obtained, while InitializeAnalytics
 * swallows failures from the user lookup and from starting the session.
 */
#pragma warning disable CA2211, CS0618, CS8603, CS8600, CS8602, CS8618, CS8604, CS8625, IDE0017, IDE1006
extern alias aecPressure;

using Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Properties;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.ViewModels.Windows;
using TELBEZO.CIM.StyleManager.Views.UserControls;
using TELBEZO.CIM.StyleManager.Views.Windows;
using TELBEZO.Licensing.Client2;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Licensing;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Forms;
using System.Windows.Input;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows;

public partial class MainViewModel : CivilMainViewModelBase
{
    #region Public Properties

    /// <summary>
    /// These fields are static, so every MainViewModel instance shares one value, and each lives as
    /// long as the loaded type.
    /// </summary>
    public static string SortColumn = "";
    /// <summary>
    /// Starts with a space, so it can follow a column name directly to form a sort expression such
    /// as "Name asc".
    /// </summary>
    public static string Sort = " asc";
    /// <summary>
    /// The three category checkbox setters read this value: zero makes them apply a change at once,
    /// and any other value makes them ask before discarding edits.
    /// </summary>
    public static int RedoUndoCount = 0;
    public static int RedoUndosquence = 0;
    public static string CheckCategoryData = "";
    /// <summary>
    /// Read once from UserSettings.GetDefaultTemplatePath when the type is first initialised; a
    /// later assignment replaces it for all instances.
    /// </summary>
    public static string TemplatePath { get; set; } = UserSettings.GetDefaultTemplatePath();
    #endregion

    #region Methods

    /// <summary>
    /// Returns a new table with one column for each source column, in the same order, and one row
    /// for each source row, and only reads the source. Known internal column names get display
    /// headers, so code that reads the result must use the new names, for example "Date Modified"
    /// instead of "DateModified".
    /// </summary>
    public static DataTable CopyDatatable(DataTable DT)
    {
        // Columns added by name alone are string-typed, so every value in the copy is held as text
        // whatever its type in the source.
        var dt = new DataTable();
        for (int i = 0; i < DT.Columns.Count; i++)
        {
            if (DT.Columns[i].ColumnName == "CategoryName")
            {
                dt.Columns.Add("CategoryName");
            }
            else if (DT.Columns[i].ColumnName == "StyleName")
            {
                // The StyleName and Type headers are swapped: a source StyleName column appears as
                // "Type", and a source Type column appears as "StyleName".
                dt.Columns.Add("Type");
            }
            else if (DT.Columns[i].ColumnName == "DateModified")
            {
                dt.Columns.Add("Date Modified");
            }
            else if (DT.Columns[i].ColumnName == "Name")
            {
                dt.Columns.Add("Name");
            }

            else if (DT.Columns[i].ColumnName == "Description")
            {
                dt.Columns.Add("Description");
            }
            else if (DT.Columns[i].ColumnName == "CreatedBy")
            {
                dt.Columns.Add("Created By");
            }
            else if (DT.Columns[i].ColumnName == "TextStyle")
            {
                dt.Columns.Add("Text Style");
            }
            else if (DT.Columns[i].ColumnName == "LabelVisibility")
            {
                dt.Columns.Add("Label Visibility");
            }
            else if (DT.Columns[i].ColumnName == "Layer")
            {
                dt.Columns.Add("Layer");

            }
            else if (DT.Columns[i].ColumnName == "OrientationReference")
            {
                dt.Columns.Add("Orientation Reference");
            }
            else if (DT.Columns[i].ColumnName == "ForcedInsertion")
            {
                dt.Columns.Add("Forced Insertion");
            }
            else if (DT.Columns[i].ColumnName == "ForceInsideCurve")
            {
                dt.Columns.Add("Force Inside Curve");
            }
            else if (DT.Columns[i].ColumnName == "PlanReadable")
            {
                dt.Columns.Add("Plan Readable");
            }
            else if (DT.Columns[i].ColumnName == "ReadabilityBias")
            {
                dt.Columns.Add("Readability Bias");
            }
            else if (DT.Columns[i].ColumnName == "FlipAnchorswithText")
            {
                dt.Columns.Add("Flip Anchors with Text");
            }
            else if (DT.Columns[i].ColumnName == "WrapText")
            {
                dt.Columns.Add("Wrap Text");
            }
            else if (DT.Columns[i].ColumnName == "Maintainvieworientation")
            {
                dt.Columns.Add("Maintain view orientation");
            }
            else if (DT.Columns[i].ColumnName == "Repeattitleinsplittables")
            {
                dt.Columns.Add("Repeat title in split tables");
            }
            else if (DT.Columns[i].ColumnName == "Repeatcolumnheadersinsplittables")
            {
                dt.Columns.Add("Repeat column headers in split tables");
            }
            else if (DT.Columns[i].ColumnName == "Transposetable")
            {
                dt.Columns.Add("Transpose table");
            }
            else if (DT.Columns[i].ColumnName == "Textheighttitle")
            {
                dt.Columns.Add("Text Height : Title");
            }
            else if (DT.Columns[i].ColumnName == "Techheightheader")
            {
                dt.Columns.Add("Text Height : Header");
            }
            else if (DT.Columns[i].ColumnName == "Textheightdata")
            {
                dt.Columns.Add("Text Height : Data");
            }
            else if (DT.Columns[i].ColumnName == "Textstyletitle")
            {
                dt.Columns.Add("Text Style : Title");
            }
            else if (DT.Columns[i].ColumnName == "Textstyleheader")
            {
                dt.Columns.Add("Text Style : Header");
            }
            else if (DT.Columns[i].ColumnName == "Textstyledata")
            {
                dt.Columns.Add("Text Style : Data");
            }
            else if (DT.Columns[i].ColumnName == "Sortdata")
            {
                dt.Columns.Add("Sort Data");
            }
            else if (DT.Columns[i].ColumnName == "Sortcolumn")
            {
                dt.Columns.Add("Sort Column");
            }
            else if (DT.Columns[i].ColumnName == "Sortorder")
            {
                dt.Columns.Add("Sort Order");
            }
            else if (DT.Columns[i].ColumnName == "Type")
            {
                dt.Columns.Add("StyleName");
            }
            else if (DT.Columns[i].ColumnName == "Id")
            {
                dt.Columns.Add("Id");
            }
            else if (DT.Columns[i].ColumnName == "EditName")
            {
                dt.Columns.Add("EditName");
            }
            else if (DT.Columns[i].ColumnName == "TypeDataId")
            {
                dt.Columns.Add("TypeDataId");
            }
            else if (DT.Columns[i].ColumnName == "HandleId")
            {
                dt.Columns.Add("HandleId");
            }
            else if (DT.Columns[i].ColumnName == "HighlightId")
            {
                dt.Columns.Add("HighlightId");
            }
            else if (DT.Columns[i].ColumnName == "CategoryPath")
            {
                dt.Columns.Add("CategoryPath");
            }
            else if (DT.Columns[i].ColumnName == "IndexNo")
            {
                dt.Columns.Add("IndexNo");
            }
            else if (DT.Columns[i].ColumnName == "CategoryFilter")
            {
                dt.Columns.Add("CategoryFilter");
            }

            else
            {
                // Any name not listed is kept as it is. A source that holds both a listed name and
                // its header, such as "DateModified" and "Date Modified", makes Add throw
                // DuplicateNameException.
                dt.Columns.Add(DT.Columns[i].ColumnName);
            }
        }
        // Cells are matched by position: column j of the copy got its header from column j of the
        // source, so index j lines up in both tables.
        for (int i = 0; i < DT.Rows.Count; i++)
        {
            DataRow r = dt.NewRow();
            for (int j = 0; j < DT.Columns.Count; j++)
            {
                // The positional copy fills every cell first. The named branches below then
                // overwrite it, and for most names they read the same cell again, so the Id and
                // CategoryPath branches are where a value is reshaped.
                r[j] = DT.Rows[i][j];
                if (DT.Columns[j].ColumnName == "CategoryName")
                {
                    r[j] = DT.Rows[i]["CategoryName"];
                }
                else if (DT.Columns[j].ColumnName == "StyleName")
                {
                    r[j] = DT.Rows[i]["CategoryPath"];
                }
                else if (DT.Columns[j].ColumnName == "DateModified")
                {
                    r[j] = DT.Rows[i]["DateModified"];
                }
                else if (DT.Columns[j].ColumnName == "Name")
                {
                    r[j] = DT.Rows[i]["Name"];
                }
                else if (DT.Columns[j].ColumnName == "Description")
                {
                    r[j] = DT.Rows[i]["Description"];
                }
                else if (DT.Columns[j].ColumnName == "CreatedBy")
                {
                    r[j] = DT.Rows[i]["CreatedBy"];
                }
                else if (DT.Columns[j].ColumnName == "TextStyle")
                {
                    r[j] = DT.Rows[i]["TextStyle"];
                }
                else if (DT.Columns[j].ColumnName == "LabelVisibility")
                {
                    r[j] = DT.Rows[i]["LabelVisibility"];
                }
                else if (DT.Columns[j].ColumnName == "Layer")
                {
                    r[j] = DT.Rows[i]["Layer"];

                }
                else if (DT.Columns[j].ColumnName == "OrientationReference")
                {
                    r[j] = DT.Rows[i]["OrientationReference"];
                }
                else if (DT.Columns[j].ColumnName == "ForcedInsertion")
                {
                    r[j] = DT.Rows[i]["ForcedInsertion"];
                }
                else if (DT.Columns[j].ColumnName == "ForceInsideCurve")
                {
                    r[j] = DT.Rows[i]["ForceInsideCurve"];
                }
                else if (DT.Columns[j].ColumnName == "PlanReadable")
                {
                    r[j] = DT.Rows[i]["PlanReadable"];
                }
                else if (DT.Columns[j].ColumnName == "ReadabilityBias")
                {
                    r[j] = DT.Rows[i]["ReadabilityBias"];
                }
                else if (DT.Columns[j].ColumnName == "FlipAnchorswithText")
                {
                    r[j] = DT.Rows[i]["FlipAnchorswithText"];
                }
                else if (DT.Columns[j].ColumnName == "WrapText")
                {
                    r[j] = DT.Rows[i]["WrapText"];
                }
                else if (DT.Columns[j].ColumnName == "Maintainvieworientation")
                {
                    r[j] = DT.Rows[i]["Maintainvieworientation"];
                }
                else if (DT.Columns[j].ColumnName == "Repeattitleinsplittables")
                {
                    r[j] = DT.Rows[i]["Repeattitleinsplittables"];
                }
                else if (DT.Columns[j].ColumnName == "Repeatcolumnheadersinsplittables")
                {
                    r[j] = DT.Rows[i]["Repeatcolumnheadersinsplittables"];
                }
                else if (DT.Columns[j].ColumnName == "Transposetable")
                {
                    r[j] = DT.Rows[i]["Transposetable"];
                }
                else if (DT.Columns[j].ColumnName == "Textheighttitle")
                {
                    r[j] = DT.Rows[i]["Textheighttitle"];
                }
                else if (DT.Columns[j].ColumnName == "Techheightheader")
                {
                    r[j] = DT.Rows[i]["Techheightheader"];
                }
                else if (DT.Columns[j].ColumnName == "Textheightdata")
                {
                    r[j] = DT.Rows[i]["Textheightdata"];
                }
                else if (DT.Columns[j].ColumnName == "Textstyletitle")
                {
                    r[j] = DT.Rows[i]["Textstyletitle"];
                }
                else if (DT.Columns[j].ColumnName == "Textstyleheader")
                {
                    r[j] = DT.Rows[i]["Textstyleheader"];
                }
                else if (DT.Columns[j].ColumnName == "Textstyledata")
                {
                    r[j] = DT.Rows[i]["Textstyledata"];
                }
                else if (DT.Columns[j].ColumnName == "Sortdata")
                {
                    r[j] = DT.Rows[i]["Sortdata"];
                }
                else if (DT.Columns[j].ColumnName == "Sortcolumn")
                {
                    r[j] = DT.Rows[i]["Sortcolumn"];
                }
                else if (DT.Columns[j].ColumnName == "Sortorder")
                {
                    r[j] = DT.Rows[i]["Sortorder"];
                }
                else if (DT.Columns[j].ColumnName == "Type")
                {
                    r[j] = DT.Rows[i]["Type"];
                }
                else if (DT.Columns[j].ColumnName == "Id")
                {
                    // DataRow gives DBNull rather than null for an empty cell, and DBNull prints
                    // as an empty string. So Id 42 becomes "Id:42", and an empty Id becomes "Id:".
                    r[j] = "Id:" + DT.Rows[i]["Id"]?.ToString();
                }
                else if (DT.Columns[j].ColumnName == "EditName")
                {
                    r[j] = DT.Rows[i]["EditName"];
                }
                else if (DT.Columns[j].ColumnName == "TypeDataId")
                {
                    r[j] = DT.Rows[i]["TypeDataId"];
                }
                else if (DT.Columns[j].ColumnName == "HandleId")
                {
                    r[j] = DT.Rows[i]["HandleId"];
                }
                else if (DT.Columns[j].ColumnName == "HighlightId")
                {
                    r[j] = DT.Rows[i]["HighlightId"];
                }
                else if (DT.Columns[j].ColumnName == "CategoryPath")
                {
                    // Adds a trailing slash, so "Labels/Alignment" becomes "Labels/Alignment/" and
                    // an empty cell becomes "/".
                    r[j] = DT.Rows[i]["CategoryPath"]?.ToString() + "/";
                }
                else if (DT.Columns[j].ColumnName == "IndexNo")
                {
                    r[j] = DT.Rows[i]["IndexNo"];
                }
                else if (DT.Columns[j].ColumnName == "CategoryFilter")
                {
                    r[j] = DT.Rows[i]["CategoryFilter"];
                }
            }
            dt.Rows.Add(r);
        }
        return dt;
    }
    /// <summary>
    /// Routed command handler that ignores both its sender and its event arguments and calls Help
    /// with a null parameter.
    /// </summary>
    private void bf(object x, ExecutedRoutedEventArgs y)
    {
        Help(null);
    }

    /// <summary>
    /// Opens the compare window modally with the main window as its owner; ShowDialog blocks until
    /// the window closes. Any exception from creating or showing it goes to the add-in exception
    /// handler with the window handle and does not reach the caller.
    /// </summary>
    private void ShowCompareWindow(object parameter = null)
    {
        try
        {
            CompareWindow compareWindow1 = new()
            {
                Owner = Window,
            };
            compareWindow1.ShowDialog();
        }
        catch (Exception e) { Commands.CivilAddIn.ExceptionHandler.Show(e, "showing the compare window", WindowHandle); };
    }

    #endregion
    #region <!-- Analytics -->
    /// <summary>
    /// Gathers the installed product version and the host application details, looks up the
    /// signed-in user, and starts an analytics session. The version lookup and the info objects are
    /// built outside any try block, so a failure there reaches the caller.
    /// </summary>
    private void InitializeAnalytics()
    {
        // One version string, read from the add-in's assembly directory, is given to both the app
        // record and the product record.
        string version = ProductInformation.GetInstalledTELBEZOProductVersion(AddIn.Environment.AddInAssemblyDirectory);
        var telbezoApp = new TelbezoAppInfo(AddIn.Environment.ToolId, AddIn.Environment.ApplicationDisplayName, version);
        var telbezoProduct = new TelbezoProductInfo(AddIn.Environment.ProductData.Id, AddIn.Environment.ProductData.Name, version);
        var autoDeskApp = new AutodeskAppInfo(AddIn.AutodeskEnvironment.VersionNumber, AddIn.AutodeskEnvironment.SubVersionNumber, AddIn.AutodeskEnvironment.VersionBuild, AddIn.AutodeskEnvironment.Language);
        TelbezoUserInfo telbezoUser;
        try
        {
            // Uses the production authentication environment with the add-in key. Any exception
            // from here to the user record, including a null user at the next use, is caught
            // below.
            AddInAuthentication authenticator = new AddInAuthentication(AuthKeys.GetAddInAuthenticationKey(), AuthenticationEnvironment.Production);
            User user = authenticator.GetSignedInUser();

            var telbezoOrg = new TelbezoOrganizationInfo(user.OrganizationId, user.OrganizationName);
            telbezoUser = new TelbezoUserInfo(user.Id, user.Email, user.DisplayName, telbezoOrg);
        }
        catch
        {
            // With no user the session is still started, with a null user record.
            telbezoUser = null;
        }
        // Exceptions from starting the session are discarded, so an analytics failure never
        // propagates from this call.
        try
        {
            StartAnalyticsSession(telbezoApp, telbezoProduct, autoDeskApp, telbezoUser);
        }
        catch
        {
        }
    }
    #endregion
    #region InitializeAndAcquireLicense
    private void InitializeAndAcquireLicense()
    {
        // Describes the host to the licensing client: the host's language, build and version, this
        // assembly, the window handle, the add-in directory and the tool id. The flags ask the
        // user's permission before continuing and at every reminder, and set trialOnly.
        var initializeLicensingRequest = new InitializeLicensingRequest(
            AddIn.AutodeskEnvironment.Language,
            AddIn.AutodeskEnvironment.VersionBuild,
            AddIn.AutodeskEnvironment.VersionNumber,
            System.Reflection.Assembly.GetExecutingAssembly(),
            WindowHandle,
            AddIn.Environment.AddInAssemblyDirectory,
            AddIn.Environment.ToolId,
            askUserPermissionBeforeContinue: true,
            alwaysAskUserPermissionOnReminder: true,
            trialOnly: true);

        var initializeLicenceResult = InitializeLicensing(initializeLicensingRequest);
        // A result without an acquired license ends the method with LicenseNotFoundException, so
        // code after a call to this method runs only when a license was obtained.
        if (!initializeLicenceResult.LicenseAcquired) throw new LicenseNotFoundException();
    }
    /// <summary>
    /// Passes the command parameter unchanged to StyleManager.MainMethod.
    /// </summary>
    private void MainMethod(object parameter)
    {
        StyleManager.MainMethod(parameter);
    }
    #endregion


    #region Boiler-plate code

    /// <summary>
    /// The setter raises no PropertyChanged; its only effect is to store the text and run
    /// ShowSearchData.
    /// </summary>
    public string TxtSearchStyles
    {
        get => _txtSearchStyles;
        set
        {
            // The comparison is ordinal, so a change of case alone, such as "Road" to "road",
            // still counts as a change and starts a new search; setting the same text does
            // nothing.
            if (_txtSearchStyles != value)
            {
                _txtSearchStyles = value;
                ShowSearchData();
            }
        }
    }

    /// <summary>
    /// Filtering predicate for StyleCollection.
    /// Returns true if style Name or StyleName contains the search text (case-insensitive).
    /// </summary>
    private bool UserFilter(object item)
    {
        // Null or empty search text lets every item pass, so clearing the search keeps the whole
        // collection.
        if (string.IsNullOrEmpty(_txtSearchStyles))
            return true;
        // For example, the search "grid" matches an item whose Name is "Major Grid", and also any
        // item whose StyleName contains "GRID" in any case.
        return (item as StyleManager.Models.StyleInfo).Name.IndexOf(_txtSearchStyles, StringComparison.OrdinalIgnoreCase) >= 0
            || (item as StyleManager.Models.StyleInfo).StyleName.IndexOf(_txtSearchStyles, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>
    /// Replacing the collection raises PropertyChanged, so bindings move to the new instance.
    /// </summary>
    public ObservableCollection<StyleCategoryType> StyleCategoryTypes
    {
        get => _styleCategoryTypes;
        set
        {
            _styleCategoryTypes = value;
            RaisePropertyChanged(nameof(StyleCategoryTypes));
        }
    }
    /// <summary>
    /// Unlike StyleCategoryTypes, replacing this collection raises no PropertyChanged. Changes
    /// inside the collection are still reported by ObservableCollection itself.
    /// </summary>
    public ObservableCollection<StyleManager.Models.StyleInfo> StyleCollection
    {
        get => _styleCollection;
        set => _styleCollection = value;
    }
    /// <summary>
    /// Category checkbox whose value is stored in UserSettings.Default.ShowObject.
    /// </summary>
    public bool StyleObjectChecked
    {
        get => _styleObjectChecked;
        set
        {
            // With no pending edits, the setting and the field are updated before
            // FilterStyleCategoryData and TrashMethod run, so those calls see the new value.
            if (RedoUndoCount == 0)
            {
                UserSettings.Default.ShowObject = value;
                _styleObjectChecked = value;
                FilterStyleCategoryData();
                TrashMethod();
            }
            else
            {
                const string title = "Confirmation Window";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                // Pending edits exist, so the change takes effect only if the user agrees to
                // discard them.
                DialogResult result = MessageBox.Show("Table contains edits that have not been applied to the drawing. Discard?", title, buttons, MessageBoxIcon.Question);

                // Answering No leaves the setting and the field as they were and skips the
                // refresh.
                if (result == DialogResult.Yes)
                {
                    UserSettings.Default.ShowObject = value;
                    _styleObjectChecked = value;
                    FilterStyleCategoryData();
                    TrashMethod();
                }
            }
        }
    }


    /// <summary>
    /// Written straight to UserSettings.Default with no confirmation, refresh or change
    /// notification, so it ignores RedoUndoCount.
    /// </summary>
    public bool IncludeHeadersChecked
    {
        get => _includeHeadersChecked;
        set
        {
            _includeHeadersChecked = value;
            UserSettings.Default.ShowIncludeHeader = value;
        }
    }
    /// <summary>
    /// Follows the same pattern as StyleObjectChecked but stores its value in
    /// UserSettings.Default.ShowLabel. The change applies at once when RedoUndoCount is zero;
    /// otherwise it applies only after the user confirms discarding pending edits.
    /// </summary>
    public bool StyleLabelChecked
    {
        get => _styleLabelChecked;
        set
        {
            if (RedoUndoCount == 0)
            {
                UserSettings.Default.ShowLabel = value;
                _styleLabelChecked = value;
                FilterStyleCategoryData();
                TrashMethod();
            }
            else
            {
                const string title = "Confirmation Window";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result = MessageBox.Show("Table contains edits that have not been applied to the drawing. Discard?", title, buttons, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    UserSettings.Default.ShowLabel = value;
                    _styleLabelChecked = value;
                    FilterStyleCategoryData();
                    TrashMethod();
                }
            }

        }
    }
    /// <summary>
    /// Follows the same confirm-or-apply pattern, with the value stored in
    /// UserSettings.Default.ShowTable.
    /// </summary>
    public bool StyleTableChecked
    {
        get => _styleTableChecked;
        set
        {
            if (RedoUndoCount == 0)
            {
                UserSettings.Default.ShowTable = value;
                _styleTableChecked = value;
                FilterStyleCategoryData();
                TrashMethod();
            }
            else
            {
                const string title = "Confirmation Window";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result = MessageBox.Show("Table contains edits that have not been applied to the drawing. Discard?", title, buttons, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    UserSettings.Default.ShowTable = value;
                    _styleTableChecked = value;
                    FilterStyleCategoryData();
                    TrashMethod();
                }
            }

        }
    }

    #endregion
}
