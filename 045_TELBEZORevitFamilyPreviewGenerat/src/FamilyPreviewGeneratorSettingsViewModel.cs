/*
 * Backs the family preview generator settings window. It holds a loaded settings object and
 * mirrors its appearance settings as grouping entries in a collection view sorted by name. It also
 * moves categories between the available and assigned lists as the user assigns or removes them.
 * Assigning Settings rebuilds the categories from the settings data set, groups the assigned
 * categories under each appearance setting, and fills the scale list for the stored unit system.
 * The add, edit, delete and remove-category commands change the in-memory model and the grouping
 * entries together, then refresh the views. The data set is only rewritten from the model when
 * SaveChangesToDS runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Controls;

using TELBEZO.Util;
using TELBEZO.Wpf.Shared.Collections;
using TELBEZO.Revit.FamilyPreviewGeneratorData;
using TELBEZO.Revit.DashboardData;

using Forms = System.Windows.Forms;
using MdlAppearanceSettings = TELBEZO.Revit.FamilyPreviewGeneratorData.FamilyPreviewGeneratorAppearanceSettings;
using MdlCategory = TELBEZO.Revit.FamilyPreviewGeneratorData.FamilyPreviewGeneratorCategory;
using MdlFamilyPreviewGeneratorCategories = TELBEZO.Revit.FamilyPreviewGeneratorData.FamilyPreviewGeneratorCategories;
using MdlGeneralSettings = TELBEZO.Revit.FamilyPreviewGeneratorData.FamilyPreviewGeneratorGeneralSettings;
using MdlScale = TELBEZO.Revit.FamilyPreviewGeneratorData.FamilyPreviewGeneratorScale;
using MdlSettings = TELBEZO.Revit.FamilyPreviewGeneratorData.FamilyPreviewGeneratorSettings;
using MdlSettingsCategories = TELBEZO.Revit.FamilyPreviewGeneratorData.FamilyPreviewGeneratorSettingsCategories;
using MdlViewAngle = TELBEZO.Revit.FamilyPreviewGeneratorData.FamilyPreviewGeneratorViewAngle;

namespace TELBEZO.Revit.FamilyPreviewGeneratorUI
{
    /// <summary>
    /// Defines the data context for the <see cref="FamilyPreviewGeneratorSettingsWindow"/> element. This is a view model.
    /// </summary>
    public class FamilyPreviewGeneratorSettingsViewModel : ViewModelBase
    {

        #region Private Fields

        /// <summary>
        /// Starts hidden; ResetTooltip opens and closes it on every RefreshViews call.
        /// </summary>
        private readonly ToolTip refreshToolTip = new ToolTip() { Visibility = Visibility.Hidden };
        /// <summary>
        /// Used as the owner of the modal settings dialogs and passed to Common.ShowError so error
        /// messages are parented to this window.
        /// </summary>
        internal Window ownerWindow;

        /// <summary>
        /// Categories picked from the available list and waiting to be assigned;
        /// AssignSelectedCategories filters, assigns and then clears them, and every change
        /// recomputes IsAddEnabled.
        /// </summary>
        internal ObservableRangeCollection<MdlCategory> candidateCategories = new ObservableRangeCollection<MdlCategory>();
        /// <summary>
        /// Assigned categories picked for removal; RemoveCategories walks it and RemoveCategory
        /// takes each one out, so it shrinks as removal proceeds.
        /// </summary>
        internal ObservableRangeCollection<MdlCategory> selectedCategories = new ObservableRangeCollection<MdlCategory>();
        /// <summary>
        /// The settings rows currently picked; edit and assign need exactly one, while delete acts
        /// on all of them, and every change recomputes IsAddEnabled.
        /// </summary>
        internal ObservableRangeCollection<MdlSettingsCategories> settingsCategories = new ObservableRangeCollection<MdlSettingsCategories>();

        private string settingsFileName = string.Empty;

        private MdlSettings settings;
        private MdlFamilyPreviewGeneratorCategories categories;

        /// <summary>
        /// One entry per appearance setting with the categories assigned to it; it is the source of
        /// SettingsCategoriesView and is either rebuilt whole by PopulateSettingsCategories or
        /// edited entry by entry by the commands.
        /// </summary>
        private ObservableRangeCollection<MdlSettingsCategories> generalSettingsCategories = new ObservableRangeCollection<MdlSettingsCategories>();

        /// <summary>
        /// Readonly default view over generalSettingsCategories, so replacing that collection's
        /// contents keeps the same view and its name sort.
        /// </summary>
        private readonly ICollectionView settingsCategoriesView;

        /// <summary>
        /// Backs IsAddEnabled; UpdateCanAddSettings sets it true only when one settings row and at
        /// least one candidate category are picked.
        /// </summary>
        private bool canAddSetting;
        private bool saveFamilyAfterProcess = true;

        /// <summary>
        /// The scale object picked from FPMVScales; its numeric Scale is what gets stored in the
        /// default appearance settings.
        /// </summary>
        private MdlScale displayScale;

        /// <summary>
        /// True only while the Settings setter runs, so the unit setters do not reset the scale to
        /// 1 while PopulateViewScales restores the stored one.
        /// </summary>
        private bool isLoading;

        private bool isSetTransparentVisible = true;

        /// <summary>
        /// Holds either the imperial or the metric scale list and is refilled whenever the unit
        /// system changes, keeping the same collection object for bindings.
        /// </summary>
        private readonly ObservableRangeCollection<MdlScale> fpmViewScales = new ObservableRangeCollection<MdlScale>();

        #endregion Private Fields


        /// <summary>
        /// Gets tooltip that indicates that the refresh has occured.
        /// </summary>
        public ToolTip RefreshToolTip
        {
            get { return refreshToolTip; }
        }

        /// <summary>
        /// Gets or sets the settings file name.
        /// </summary>
        public string SettingsFileName
        {
            get { return settingsFileName; }
            set { settingsFileName = value; OnPropertyChanged(() => SettingsFileName); }
        }

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        public MdlSettings Settings
        {
            get { return settings; }
            set
            {
                // Raised first because PopulateViewScales writes IsImperialDisplayUnit and
                // IsMetricDisplayUnit, whose setters would otherwise call
                // RepopulateSettingCategory and force the scale back to 1.
                isLoading = true;
                settings = value;
                // Must come before PopulateSettingsCategories, which reads
                // Categories.AssignedCategories to fill each setting's group; a null value throws
                // here when DataSet is read.
                Categories = new MdlFamilyPreviewGeneratorCategories(settings.DataSet.Category);

                PopulateSettingsCategories();
                PopulateViewScales();
                OnPropertyChanged(() => Settings);
                isLoading = false;
            }
        }

        /// <summary>
        /// Gets or sets the categories for the dialog.
        /// </summary>
        public MdlFamilyPreviewGeneratorCategories Categories
        {
            get { return categories; }
            set { categories = value; OnPropertyChanged(() => Categories); }
        }

        /// <summary>
        /// Gets the settings categories view.
        /// </summary>
        public ICollectionView SettingsCategoriesView
        {
            get { return settingsCategoriesView; }
        }

        /// <summary>
        /// Gets a value indicating whether new settings can be added.
        /// </summary>
        public bool IsAddEnabled
        {
            get { return canAddSetting; }
            set { canAddSetting = value; OnPropertyChanged(() => IsAddEnabled); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to save the family file after process.
        /// </summary>
        public bool SaveFamilyAfterProcess
        {
            get { return saveFamilyAfterProcess; }
            set { saveFamilyAfterProcess = value; OnPropertyChanged(() => SaveFamilyAfterProcess); }
        }

        /// <summary>
        /// Gets or sets the display scales.
        /// </summary>
        public MdlScale DisplayScales
        {
            get { return displayScale; }
            set
            {
                // A null selection only clears displayScale and leaves the stored scale number
                // unchanged.
                if (value != null)
                {
                    // Requires Settings to be set, since the number is written straight into the
                    // default appearance settings.
                    this.Settings.TemplateSettings.DefaultAppearanceSettings.DisplayScales = value.Scale;
                }
                displayScale = value;
                OnPropertyChanged(() => DisplayScales);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether imperial units is preferred.
        /// </summary>
        public bool IsImperialDisplayUnit
        {
            // Reads and writes go straight to the default appearance settings, so Settings must be
            // assigned before the window binds to this property.
            get { return this.Settings.TemplateSettings.DefaultAppearanceSettings.IsImperialDisplayUnit; }
            set
            {
                this.Settings.TemplateSettings.DefaultAppearanceSettings.IsImperialDisplayUnit = value;
                // Swaps the scale list for the new unit and selects scale 1, unless the Settings
                // setter is still loading.
                RepopulateSettingCategory();
                OnPropertyChanged(() => IsImperialDisplayUnit);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether metric units is preferred.
        /// </summary>
        public bool IsMetricDisplayUnit
        {
            get { return this.Settings.TemplateSettings.DefaultAppearanceSettings.IsMetricDisplayUnit; }
            set
            {
                this.Settings.TemplateSettings.DefaultAppearanceSettings.IsMetricDisplayUnit = value;
                RepopulateSettingCategory();
                OnPropertyChanged(() => IsMetricDisplayUnit);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to set the transparency of the view's background.
        /// </summary>
        public bool SetBackgroundWhite
        {
            // Stored in the general settings, which RefreshGeneralSettingsDS later copies into the
            // data set.
            get { return this.Settings.TemplateSettings.GeneralSettings.SetBackgroundWhite; }
            set
            {
                this.Settings.TemplateSettings.GeneralSettings.SetBackgroundWhite = value;
                OnPropertyChanged(() => SetBackgroundWhite);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is set transparent is visible.
        /// </summary>
        public bool IsSetBackgroundWhiteVisible
        {
            get { return isSetTransparentVisible; }
            set { isSetTransparentVisible = value; }
        }

        /// <summary>
        /// Gets the families preview generator view scales.
        /// </summary>
        public ObservableRangeCollection<MdlScale> FPMVScales
        {
            get { return fpmViewScales; }
        }

        /// <summary>
        /// Gets the families preview generator display styles.
        /// </summary>
        public DashboardDS.DisplayStyleDataTable FPMDisplayStyles
        {
            get
            {
                // Copy gives a fresh table on each read, so removing rows here leaves the shared
                // dashboard table untouched; rows with IDs 0 and 9 are left out of the list
                // offered to the user.
                var dt = (DashboardDS.DisplayStyleDataTable)Common.GetDashboardData().DisplayStyle.Copy();
                dt.RemoveDisplayStyleRow(dt.FindByID(0));
                dt.RemoveDisplayStyleRow(dt.FindByID(9));

                return dt;
            }
        }

        /// <summary>
        /// Gets the families preview generator view detail levels.
        /// </summary>
        public DashboardDS.ViewDetailLevelDataTable FPMViewDetailLevels
        {
            get
            {
                // Same copy-then-trim pattern as FPMDisplayStyles, leaving out only the row with
                // ID 0.
                var dt = (DashboardDS.ViewDetailLevelDataTable)Common.GetDashboardData().ViewDetailLevel.Copy();
                dt.RemoveViewDetailLevelRow(dt.FindByID(0));

                return dt;
            }
        }

        /// <summary>
        /// Gets the families preview generator view angles.
        /// </summary>
        public List<MdlViewAngle> FPMViewAngles
        {
            // Fetched again on every read rather than cached.
            get { return Common.GetViewAngles(); }
        }

        #region ICommands

        /// <summary>
        /// The command to add to the <see cref="FamilyPreviewGeneratorSettingsWindow"/>.
        /// </summary>
        public ICommand AddSettingsCommand { get; set; }

        /// <summary>
        /// The command to edit the <see cref="FamilyPreviewGeneratorSettingsWindow"/>.
        /// </summary>
        public ICommand EditSettingsCommand { get; set; }

        /// <summary>
        /// The command to delete the settings in the <see cref="FamilyPreviewGeneratorSettingsWindow"/>.
        /// </summary>
        public ICommand DeleteSettingsCommand { get; set; }

        /// <summary>
        /// The command to remove categories in the <see cref="FamilyPreviewGeneratorSettingsWindow"/>.
        /// </summary>
        public ICommand RemoveCategoriesCommand { get; set; }

        #endregion ICommands

        /// <summary>
        /// Initializes a new instance of the <see cref="FamilyPreviewGeneratorSettingsViewModel" /> class.
        /// </summary>
        /// <param name="window">The window.</param>
        public FamilyPreviewGeneratorSettingsViewModel(Window window)
        {
            // Kept for use as the owner of the modal dialogs and error messages raised by the
            // commands.
            this.ownerWindow = window;

            // The view sorts generalSettingsCategories ascending by DisplayName, and the sort
            // description stays in force as entries are added or the contents are replaced.
            this.settingsCategoriesView = CollectionViewSource.GetDefaultView(this.generalSettingsCategories);
            string sortByCategoryName = "DisplayName";
            var sorter = new SortDescription(sortByCategoryName, ListSortDirection.Ascending);
            this.SettingsCategoriesView.SortDescriptions.Add(sorter);

            // Only these two collections drive IsAddEnabled; removal availability is instead
            // computed on demand by CanRemoveCategories.
            this.settingsCategories.CollectionChanged += SettingsModified;
            this.candidateCategories.CollectionChanged += CategoryModified;

            this.AddSettingsCommand = new RelayCommand(AddSettings);
            this.EditSettingsCommand = new RelayCommand(EditSettings);
            this.DeleteSettingsCommand = new RelayCommand(DeleteSettings);
            // Only the remove command has a can-execute check; add, edit and delete validate
            // inside their own methods and show messages instead.
            this.RemoveCategoriesCommand = new RelayCommand(RemoveCategories, CanRemoveCategories);
        }

        #region ICommands methods

        /// <summary>
        /// The method to execute the code for the <see cref="AddSettingsCommand"/>.
        /// </summary>
        private void AddSettings()
        {
            // Shows the dialog modally and keeps the result only if the dialog reports success and
            // the name is non-empty and not used by another setting; RefreshViews runs even after
            // an error.
            try
            {
                var dlgSettings = new AppearanceTemplateWindow();
                dlgSettings.Owner = ownerWindow;
                dlgSettings.Title = "Add Settings";
                dlgSettings.ShowDialog();

                if (dlgSettings.ViewModel.AddSuccess)
                {
                    // The new setting's own ID is passed so it is compared only against other
                    // settings; an empty name is rejected without a message.
                    if (CheckForDuplicateName(dlgSettings.ViewModel.Settings.Name, dlgSettings.ViewModel.Settings.ID))
                    {
                        MdlAppearanceSettings settings = dlgSettings.ViewModel.Settings;

                        this.Settings.TemplateSettings.AppearanceSettings.Add(settings);
                        // A brand-new setting has no categories yet, so an empty group is added
                        // directly instead of rebuilding every group.
                        this.generalSettingsCategories.Add(new MdlSettingsCategories()
                        {
                            AppearanceSettings = settings,
                            DisplayName = MdlSettingsCategories.SetDisplayName(settings),
                            AssignedCategories = new ObservableRangeCollection<MdlCategory>()
                        });
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors are shown in a message parented to the owner window instead of
                // propagating out of the command.
                Common.ShowError(exception, "in addSettingsDialog", this.ownerWindow);
            }
            this.RefreshViews();
        }

        private void EditSettings()
        {
            try
            {
                MdlSettingsCategories settingsCategory = null;
                var dlgSettings = new AppearanceTemplateWindow();
                dlgSettings.Owner = ownerWindow;
                dlgSettings.Title = "Edit Settings";

                // Editing needs exactly one picked settings row; with none or several, a message
                // is shown and the dialog is not opened.
                if (this.settingsCategories == null || this.settingsCategories.Count != 1)
                {
                    MessageBox.Show("Please select one setting to edit.");
                }
                else
                {
                    settingsCategory = this.settingsCategories[0];
                }

                // The dialog is shown only when the picked row actually has appearance settings to
                // copy.
                if (settingsCategory != null && settingsCategory.AppearanceSettings != null)
                {
                    // The dialog edits a copy so cancelling leaves the stored setting untouched.
                    // IsTwoDCompatible follows ViewAngle, which is copied, so the copy keeps the stored flag.
                    dlgSettings.ViewModel.Settings = new MdlAppearanceSettings()
                    {
                        ID = settingsCategory.AppearanceSettings.ID,
                        Name = settingsCategory.AppearanceSettings.Name,
                        ViewDetailLevel = settingsCategory.AppearanceSettings.ViewDetailLevel,
                        ViewAngle = settingsCategory.AppearanceSettings.ViewAngle,
                        DisplayStyle = settingsCategory.AppearanceSettings.DisplayStyle,
                        IsImperialDisplayUnit = settingsCategory.AppearanceSettings.IsImperialDisplayUnit,
                        IsMetricDisplayUnit = settingsCategory.AppearanceSettings.IsMetricDisplayUnit,
                        DisplayScales = settingsCategory.AppearanceSettings.DisplayScales,
                        DisableView = settingsCategory.AppearanceSettings.DisableView
                    };

                    dlgSettings.ShowDialog();
                }
                // Passing the edited setting's own ID lets an unchanged name pass; for example,
                // keeping the name of the setting being edited succeeds, but taking another
                // setting's name shows the duplicate message.
                if (dlgSettings.ViewModel.AddSuccess && CheckForDuplicateName(dlgSettings.ViewModel.Settings.Name, dlgSettings.ViewModel.Settings.ID))
                {
                    // edits the current element
                    foreach (MdlAppearanceSettings s in this.Settings.TemplateSettings.AppearanceSettings)
                    {
                        // The model entry is found by ID and updated field by field, so the object
                        // held in TemplateSettings.AppearanceSettings stays the same instance.
                        if (s.ID == dlgSettings.ViewModel.Settings.ID)
                        {
                            s.Name = dlgSettings.ViewModel.Settings.Name;
                            s.DisplayStyle = dlgSettings.ViewModel.Settings.DisplayStyle;
                            s.ViewDetailLevel = dlgSettings.ViewModel.Settings.ViewDetailLevel;
                            s.ViewAngle = dlgSettings.ViewModel.Settings.ViewAngle;
                            s.IsImperialDisplayUnit = dlgSettings.ViewModel.Settings.IsImperialDisplayUnit;
                            s.IsMetricDisplayUnit = dlgSettings.ViewModel.Settings.IsMetricDisplayUnit;
                            s.DisplayScales = dlgSettings.ViewModel.Settings.DisplayScales;
                            s.DisableView = dlgSettings.ViewModel.Settings.DisableView;
                        }
                    }
                    // The group entry now points at the dialog's object, a separate instance with
                    // the same ID and values, so later lookups by ID such as
                    // AssignCategoryToSettings still match.
                    settingsCategory.AppearanceSettings = dlgSettings.ViewModel.Settings;
                    settingsCategory.DisplayName = MdlSettingsCategories.SetDisplayName(dlgSettings.ViewModel.Settings);
                    // Re-sorts every group's category list; the changed DisplayName is picked up
                    // by the sorted view when RefreshViews runs.
                    RefreshGeneralSettingsLists();
                }
            }
            catch (Exception exception)
            {
                Common.ShowError(exception, "in addSettingsDialog", this.ownerWindow);
            }
            this.RefreshViews();
        }

        /// <summary>
        /// Determines whether the disable view is enabled.
        /// </summary>
        /// <returns>A <see cref="bool"/> indicating whether the disable view is enabled.</returns>
        public bool IsViewEnabled()
        {
            // Requires at least one picked settings row; reading index 0 of an empty collection
            // throws ArgumentOutOfRangeException.
            return settingsCategories[0].AppearanceSettings.DisableView;
        }

        /// <summary>
        /// The method to execute the code for the <see cref="DeleteSettingsCommand"/>.
        /// </summary>
        private void DeleteSettings()
        {
            try
            {
                // Unlike edit, delete accepts any number of picked rows and removes all of them
                // after one confirmation.
                if (this.settingsCategories == null || this.settingsCategories.Count <= 0)
                {
                    MessageBox.Show("There are no settings to delete.");
                }
                else
                {
                    MessageBoxResult result =
                      MessageBox.Show("Categories tied to selected settings will be removed. Do you want to continue?", string.Empty, MessageBoxButton.YesNo);

                    // OK is handled like Yes; None and No leave everything unchanged.
                    switch (result)
                    {
                        case MessageBoxResult.None:
                            break;

                        case MessageBoxResult.OK:
                        case MessageBoxResult.Yes:
                            // Enumerating settingsCategories here works because the removal path
                            // changes generalSettingsCategories and selectedCategories but not
                            // this collection, which is cleared only after the loop.
                            foreach (MdlSettingsCategories c in this.settingsCategories)
                            {
                                this.RemoveSettingsCategory(c);
                            }

                            // Clearing the selections afterwards avoids keeping references to
                            // categories and settings that are no longer assigned.
                            this.selectedCategories.Clear();
                            this.settingsCategories.Clear();

                            break;

                        case MessageBoxResult.No:
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                Common.ShowError(exception, "DeleteSettingAppearancePrams", this.ownerWindow);
            }
        
            this.RefreshViews();
        }

        /// <summary>
        /// Removes the settings category.
        /// </summary>
        /// <param name="c">The category settings.</param>
        private void RemoveSettingsCategory(MdlSettingsCategories c)
        {
            // Each assigned category goes back to the available lists through RemoveCategory; the
            // loop runs backwards because that call removes the category from c.AssignedCategories
            // as it goes.
            int assignedCategCount = 0;
            if (c.AssignedCategories.Count > 0)
            {
                assignedCategCount = c.AssignedCategories.Count;
            }
            if (assignedCategCount > 0)
            {
                for (int i = assignedCategCount - 1; i >= 0; i--)
                {
                    var category = c.AssignedCategories[i];
                    this.RemoveCategory(category);
                }
            }

            // Removes the setting from the model so SaveChangesToDS no longer writes it.
            this.Settings.TemplateSettings.AppearanceSettings.Remove(c.AppearanceSettings);

            this.generalSettingsCategories.Remove(c);
            // Rebuilds every group from the model list, so the groups again match the remaining
            // settings and their assigned categories.
            PopulateSettingsCategories();
        }

        /// <summary>
        /// Assigns the selected categories to the selected settings.
        /// </summary>
        /// <returns>A <see cref="bool"/> indicating whether the categories were assigned.</returns>
        internal bool AssignSelectedCategories()
        {
            // Returns false with a message unless exactly one settings row is picked, and true
            // after a completed pass even if some candidates were turned away.
            try
            {
                var newlyAssignedCategs = new List<MdlCategory>();
                if (this.settingsCategories == null || this.settingsCategories.Count != 1)
                {
                    MessageBox.Show("There are no settings assigned.");
                    return false;
                }
                if (this.candidateCategories == null)
                {
                    MessageBox.Show("Something went wrong. Please close the dialog without saveing, reopen the dialaog, then try again.");
                    return false;
                }

                if (this.candidateCategories.Count > 0)
                {
                    MdlCategory category = null;
                    // Walks backwards because candidates are removed at or above the current index
                    // during the loop.
                    for (int i = this.candidateCategories.Count - 1; i >= 0; i--)
                    {
                        category = this.candidateCategories[i];
                        // A candidate is accepted unless its ID is one of the four listed in
                        // IsFamilyTwoDCompatible and the picked setting is not two-dimensional
                        // compatible; such candidates go to the else branch and are reported.
                        if (!this.IsFamilyTwoDCompatible(category.ID) || this.settingsCategories[0].AppearanceSettings.IsTwoDCompatible)
                        {
                            // A top-level category with subcategories is replaced by those
                            // subcategories; they are appended beyond the current index, so the
                            // backward loop does not revisit them, and all of them are later
                            // assigned individually.
                            if (category.HostingID == 0 && category.SubCategories.Count > 0)
                            {
                                this.candidateCategories.Remove(category);
                                for (int j = category.SubCategories.Count - 1; j >= 0; j--)
                                {
                                    MdlCategory sub = category.SubCategories[j];
                                    this.candidateCategories.Add(sub);
                                    category.SubCategories.Remove(sub);
                                }
                            }

                            // After its subcategories have been moved out, the top-level category
                            // has none left and leaves the available list; for example, a parent
                            // with three subcategories is replaced by those three candidates and
                            // disappears from AvailableCategories.
                            if (category.HostingID == 0 && category.SubCategories.Count < 1)
                            {
                                this.Categories.AvailableCategories.Remove(category);
                            }
                            // A subcategory is detached from its parent in the available list, and
                            // a parent left with no subcategories is removed from that list as
                            // well.
                            if (category.ParentCategoryID != -1)
                            {
                                for (int j = this.Categories.AvailableCategories.Count - 1; j >= 0; j--)
                                {
                                    MdlCategory pc = this.Categories.AvailableCategories[j];
                                    if (pc.ID == category.ParentCategoryID)
                                    {
                                        pc.SubCategories.Remove(category);
                                        if (pc.SubCategories.Count == 0)
                                        {
                                            this.Categories.AvailableCategories.Remove(pc);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Turned-away categories are taken out of the candidates so they stay
                            // available and are only listed in the message.
                            this.candidateCategories.Remove(category);
                            newlyAssignedCategs.Add(category);
                        }
                    }
                }

                // Everything left in candidateCategories, including subcategories appended above,
                // is assigned to the picked setting's ID.
                this.AssignCategoryToSettings(this.settingsCategories[0].AppearanceSettings.ID, this.candidateCategories);

                this.selectedCategories.Clear();
                // Clearing the candidates raises CollectionChanged, which turns IsAddEnabled off.
                this.candidateCategories.Clear();

                if (newlyAssignedCategs.Count > 0)
                {
                    // Builds one "*Name" line per rejected category joined with CRLF; since the
                    // loop ran backwards, candidates A then B produce "*B" followed by "*A".
                    string message = "";
                    foreach (var c in newlyAssignedCategs)
                    {
                        if (message == "")
                        {
                            message = "*" + c.Name;
                        }
                        else
                        {
                            message = message + "\r\n" + "*" + c.Name;
                        }
                    }
                    MessageBox.Show("The settings to be applied to the following categories do not support two-dimensional views:\r\n" + message);
                }
            }
            catch (Exception exception)
            {
                // Any exception is shown and reported as a failed assignment.
                Common.ShowError(exception, "ChangesSaved", this.ownerWindow);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The method to execute the code for the <see cref="RemoveCategoriesCommand"/>.
        /// </summary>
        private void RemoveCategories()
        {
            try
            {
                MdlCategory category = new MdlCategory();
                if (this.selectedCategories != null && this.selectedCategories.Count > 0)
                {
                    // Walks backwards because RemoveCategory removes each category from
                    // selectedCategories.
                    for (int i = this.selectedCategories.Count - 1; i >= 0; i--)
                    {
                        category = this.selectedCategories[i];
                        this.RemoveCategory(category);
                    }
                }
            }
            catch (Exception exception)
            {
                Common.ShowError(exception, "RemoveCategory", this.ownerWindow);
            }
            this.RefreshViews();
        }

        /// <summary>
        /// Removes the categories.
        /// </summary>
        /// <param name="c">The category.</param>
        private void RemoveCategory(MdlCategory c)
        {
            // Returns an assigned category to the available side and detaches it from every
            // setting, trying three cases in order: top-level category, subcategory whose parent
            // is still available, or subcategory whose parent must be rebuilt from the basic
            // categories.
            var basicCategories = BasicCategory();

            // Clearing SettingsID means the category no longer matches any setting when groups are
            // rebuilt.
            c.SettingsID = Guid.Empty;
            bool cTypeFound = false;
            // A ParentCategoryID of -1 marks a top-level category, which is put straight back into
            // the available list.
            if (c.ParentCategoryID == -1)
            {
                this.Categories.AvailableCategories.Add(c);
                this.RemoveAssignedCategoryFromSettings(c);

                this.Categories.AssignedCategories.Remove(c);
                this.selectedCategories.Remove(c);
                cTypeFound = true;
            }

            if (!cTypeFound)
            {
                for (int i = this.Categories.AvailableCategories.Count - 1; i >= 0; i--)
                {
                    MdlCategory tempCategoryType = this.Categories.AvailableCategories[i];
                    // The cTypeFound check stops the category from being added under a second
                    // available entry with the same parent ID.
                    if (!cTypeFound && c.ParentCategoryID == tempCategoryType.ID)
                    {
                        tempCategoryType.SubCategories.Add(c);
                        // Keeps the parent's subcategories alphabetical after the append.
                        this.SortCategories(tempCategoryType);

                        this.RemoveAssignedCategoryFromSettings(c);
                        this.Categories.AssignedCategories.Remove(c);
                        this.selectedCategories.Remove(c);
                        cTypeFound = true;
                    }
                }
            }        

            if (!cTypeFound)
            {
                // BasicCategory creates new parent objects holding only ID and Name, so a rebuilt
                // parent starts out with just this subcategory.
                foreach (MdlCategory cat in basicCategories)
                {
                    if (c.ParentCategoryID == cat.ID)
                    {
                        cat.SubCategories.Add(c);
                        this.Categories.AvailableCategories.Add(cat);

                        this.Categories.AssignedCategories.Remove(c);

                        this.RemoveAssignedCategoryFromSettings(c);

                        this.selectedCategories.Remove(c);
                    }
                }
            }
            // Refreshes the views for every single category, and the calling command refreshes
            // again at the end.
            this.RefreshViews();
        }

        /// <summary>
        /// Populates the view scales.
        /// </summary>
        private void PopulateViewScales()
        {
            // Writing each flag back to itself runs the setter and raises its change notification;
            // because only the Settings setter calls this method, isLoading is set and the scale
            // list is not reset.
            this.IsImperialDisplayUnit = this.Settings.TemplateSettings.DefaultAppearanceSettings.IsImperialDisplayUnit;
            this.IsMetricDisplayUnit = this.Settings.TemplateSettings.DefaultAppearanceSettings.IsMetricDisplayUnit;

            // Imperial wins if both flags are set, and a stored scale of 0 counts as unset; for
            // example, imperial with DisplayScales 0 loads the imperial list, selects scale 1, and
            // the DisplayScales setter writes 1 back into the defaults.
            if (IsImperialDisplayUnit)
            {
                this.fpmViewScales.Reset(ViewScales.GetScales());
                if (this.Settings.TemplateSettings.DefaultAppearanceSettings.DisplayScales != 0)
                {
                    // Single throws InvalidOperationException unless exactly one scale in the list
                    // has the stored number.
                    this.DisplayScales = this.fpmViewScales.Single(c => c.Scale == this.Settings.TemplateSettings.DefaultAppearanceSettings.DisplayScales);
                }
                else
                {
                    this.DisplayScales = this.fpmViewScales.Single(c => c.Scale == 1);
                }
            }
            else if (this.IsMetricDisplayUnit)
            {
                this.fpmViewScales.Reset(ViewScales.GetMetricScales());
                // The metric branch has no fallback for 0, so the stored number must appear
                // exactly once in the metric list.
                this.DisplayScales = this.FPMVScales.Single(c => c.Scale == this.Settings.TemplateSettings.DefaultAppearanceSettings.DisplayScales);
            }
            else
            {
                // With neither flag set, imperial is chosen and written into the defaults, and
                // scale 1 is selected.
                this.IsImperialDisplayUnit = true;
                this.fpmViewScales.Reset(ViewScales.GetScales());
                this.DisplayScales = this.FPMVScales.Single(c => c.Scale == 1);
            }
        }

        /// <summary>
        /// Populates the settings categories with the assigned categories of each appearance setting.
        /// </summary>
        private void PopulateSettingsCategories()
        {
            var settingsCategoryList = new List<MdlSettingsCategories>();
            MdlSettingsCategories settingsCategory;
            // Sorting once by name up front means each group built below is already alphabetical.
            var sortedCategories = this.Categories.AssignedCategories.OrderBy(c => c.Name).ToList();

            foreach (MdlAppearanceSettings appearance in this.Settings.TemplateSettings.AppearanceSettings)
            {
                settingsCategory = new MdlSettingsCategories()
                {
                    AppearanceSettings = appearance,
                    AssignedCategories = new ObservableRangeCollection<MdlCategory>()
                };
                foreach (MdlCategory category in sortedCategories)
                {
                    // Categories whose SettingsID matches no remaining setting end up in no group.
                    if (category.SettingsID == appearance.ID)
                    {
                        settingsCategory.AssignedCategories.Add(category);
                    }
                }
                settingsCategoryList.Add(settingsCategory);
            }

            // Replaces the whole contents of the collection that SettingsCategoriesView wraps, so
            // the view and its sort stay attached.
            this.generalSettingsCategories.Reset(settingsCategoryList);
        }

        /// <summary>
        /// Refreshes the views.
        /// </summary>
        internal void RefreshViews()
        {
            // Requires both Settings and Categories to be set; it also flashes the refresh
            // tooltip.
            this.Categories.AvailableCategoriesView.Refresh();
            this.SettingsCategoriesView.Refresh();
            this.ResetTooltip();
        }

        /// <summary>
        /// Repopulates the view scales after the display unit has changed.
        /// </summary>
        private void RepopulateSettingCategory()
        {
            // Skipped while loading so that the stored scale survives; on a user change the scale
            // always resets to 1 in the new list.
            if (isLoading)
            {
                return;
            }
            if (this.IsImperialDisplayUnit)
            {
                this.fpmViewScales.Reset(ViewScales.GetScales());
                // Both scale lists must contain exactly one entry with scale 1, otherwise Single
                // throws.
                this.DisplayScales = this.FPMVScales.Single(c => c.Scale == 1);
            }
            else
            {
                this.fpmViewScales.Reset(ViewScales.GetMetricScales());
                this.DisplayScales = this.FPMVScales.Single(c => c.Scale == 1);
            }
        }

        /// <summary>
        /// Resets the tooltip.
        /// </summary>
        private void ResetTooltip()
        {
            // Opens and immediately closes the tooltip; it is made visible only for the moment it
            // is open.
            RefreshToolTip.Visibility = Visibility.Visible;
            RefreshToolTip.IsOpen = true;
            RefreshToolTip.IsOpen = false;
            RefreshToolTip.Visibility = Visibility.Hidden;
        }



        /// <summary>
        /// Determines whether the specified category ID is family two d compatible.
        /// </summary>
        /// <param name="c">The category ID.</param>
        /// <returns>A <see cref="bool"/> indicating whether the categories is family two dimensional compatible.</returns>
        private bool IsFamilyTwoDCompatible(int c)
        {
            // Only these four category IDs need a two-dimensional-compatible setting in
            // AssignSelectedCategories; all other IDs are accepted under any setting.
            return c == -2009037
                   || c == -2008165
                   || c == -2002000
                   || c == -2001336;
        }

        /// <summary>
        /// Refreshes the general settings data set.
        /// </summary>
        private void RefreshGeneralSettingsDS()
        {
            // Each Refresh method clears its table and re-adds rows from the model, so the data
            // set becomes a full snapshot rather than a merge.
            this.Settings.DataSet.GeneralSettings.Clear();
            MdlGeneralSettings s = Settings.TemplateSettings.GeneralSettings;
            Settings.DataSet.GeneralSettings.AddGeneralSettingsRow(
                  s.ViewName, s.SetAsActiveView, s.SmoothEdges, s.EnablePreviewVisibility, s.ShowDimensions, s.ShowReferencePlanes, s.ShowReferenceLines,
                  s.ShowLevels, s.ShowTextNotes, s.ShowInvisibleLines, s.ShowFlipControls, s.ShowRoomCalculationPoints, s.ShowHostElem, s.ShowConnectorElem,
                  s.ShowVoidElem, s.ShowLightSources, s.ShowImportedElem, s.ShowThinLines, s.SetBackgroundWhite);
        }

        /// <summary>
        /// Refreshes the default appearance settings data set.
        /// </summary>
        private void RefreshDefaultAS()
        {
            this.Settings.DataSet.DefaultAppearanceSettings.Clear();
            MdlAppearanceSettings a = Settings.TemplateSettings.DefaultAppearanceSettings;
            Settings.DataSet.DefaultAppearanceSettings
                    .AddDefaultAppearanceSettingsRow(
                                                     a.ViewAngle,
                                                     a.ViewDetailLevel,
                                                     a.DisplayStyle,
                                                     a.IsMetricDisplayUnit,
                                                     a.IsImperialDisplayUnit,
                                                     a.DisplayScales);
        }

        /// <summary>
        /// Refreshes the appearance settings data set.
        /// </summary>
        private void RefreshAppearanceSettingsDS()
        {
            // Must run before RefreshCategoryDS, which looks these rows up by ID to link each
            // category row to its setting.
            this.Settings.DataSet.AppearanceSettings.Clear();
            foreach (MdlAppearanceSettings a in Settings.TemplateSettings.AppearanceSettings)
            {
                Settings.DataSet.AppearanceSettings
                        .AddAppearanceSettingsRow(
                                                a.ID,
                                                a.Name,
                                                a.ViewAngle,
                                                a.DisplayStyle,
                                                a.ViewDetailLevel,
                                                a.IsTwoDCompatible,
                                                a.IsMetricDisplayUnit,
                                                a.IsImperialDisplayUnit,
                                                a.DisplayScales,
                                                a.DisableView
                                                );
            }
        }

        /// <summary>
        /// Refreshes the category data set.
        /// </summary>
        private void RefreshCategoryDS()
        {
            this.Settings.DataSet.Category.Clear();
            // Only assigned categories are written; available ones are not stored in the data set.
            foreach (MdlCategory c in this.Categories.AssignedCategories)
            {
                // The typed FindByID returns the row with that primary key, or null when no
                // appearance setting row has that ID.
                var appearanceID = this.FindSettingsRowByID(c.SettingsID);
                this.Settings.DataSet.Category
                        .AddCategoryRow(appearanceID, c.ID, c.Name, c.ParentCategoryID, c.HostingID);
            }
        }

        /// <summary>
        /// Finds the settings row by identifier.
        /// </summary>
        /// <param name="id">The  identifier.</param>
        /// <returns>A <see cref="FamilyPreviewGeneratorDS.AppearanceSettingsRow"/> tha has the specified <see cref="Guid"/> .</returns>
        private FamilyPreviewGeneratorDS.AppearanceSettingsRow FindSettingsRowByID(Guid id)
        {
            return Settings.DataSet.AppearanceSettings.FindByID(id);
        }

        /// <summary>
        /// Saves the changes to the data set.
        /// </summary>
        public void SaveChangesToDS()
        {
            // Order matters: appearance setting rows are written before category rows so that
            // FindSettingsRowByID can find them.
            RefreshGeneralSettingsDS();
            RefreshAppearanceSettingsDS();
            RefreshDefaultAS();
            RefreshCategoryDS();
        }

        /// <summary>
        /// Handles the CollectionChanged event of the SettingsModified control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void SettingsModified(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the picked settings rows recomputes whether categories can be
            // assigned.
            UpdateCanAddSettings();
        }

        /// <summary>
        /// Handles the CollectionChanged event of the CategoryModified control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void CategoryModified(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the candidate categories recomputes whether they can be assigned.
            UpdateCanAddSettings();
        }

        /// <summary>
        /// Determines whether this instance can remove categories.
        /// </summary>
        /// <returns>A <see cref="bool"/> indicating whether this instance can remove categories.</returns>
        private bool CanRemoveCategories()
        {
            // Gives RemoveCategoriesCommand its can-execute rule: at least one assigned category
            // must be picked.
            if (this.selectedCategories == null)
            {
                return false;
            }
            return this.selectedCategories.Count > 0 ? true : false;
        }

        /// <summary>
        /// Gets the basic categories for which family files can be created.
        /// </summary>
        /// <returns>A collection of <see cref="MdlCategory"/>.</returns>
        private List<MdlCategory> BasicCategory()
        {
            // Builds new category objects from the dashboard data, keeping rows that are not
            // obsolete and can have family files created, with only ID and Name set.
            var basicCategoryList = new List<MdlCategory>();

            foreach (DashboardDS.CategoryRow r in Common.GetDashboardData().Category)
            {
                if (!r.IsObsolete && r.IsFamilyFileCreatable)
                {
                    basicCategoryList.Add(new MdlCategory()
                    {
                        ID = r.ID,
                        Name = r.DisplayName
                    });
                }
            }

            return basicCategoryList;
        }

        /// <summary>
        /// Checks for duplicate names in <see cref="MdlAppearanceSettings"/>.
        /// </summary>
        /// <param name="newName">The proposed new name.</param>
        /// <param name="newID">The identifier.</param>
        /// <returns>A <see cref="bool"/> indicating whether name does not already exist.</returns>
        private bool CheckForDuplicateName(string newName, Guid newID)
        {
            // A null or empty name is rejected without a message; a match on name counts as a
            // duplicate only when it belongs to a different ID.
            if (string.IsNullOrEmpty(newName)) { return false; }

            foreach (MdlAppearanceSettings oldSettings in Settings.TemplateSettings.AppearanceSettings)
            {
                if (oldSettings.Name == newName && oldSettings.ID != newID)
                {
                    MessageBox.Show("Settings name " + newName + " already exists. Please choose another name.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Alphabetizes the categories.
        /// </summary>
        /// <param name="assignedCategory">The assigned categories.</param>
        private void SortCategories(MdlCategory assignedCategory)
        {
            // Orders by name and swaps in the sorted list while keeping the same SubCategories
            // collection object.
            var assignedCategories = assignedCategory.SubCategories.OrderBy(c => c.Name).ToList();

            assignedCategory.SubCategories.Reset(assignedCategories);
        }

        /// <summary>
        /// Updates the can add settings.
        /// </summary>
        private void UpdateCanAddSettings()
        {
            if (this.settingsCategories == null || this.candidateCategories == null)
            {
                IsAddEnabled = false;
                return;
            }
            // Enabled only with exactly one settings row and at least one candidate category
            // picked; for example, two settings rows disable it even when there are candidates.
            IsAddEnabled = this.settingsCategories.Count == 1 && this.candidateCategories.Count > 0 ? true : false;
        }

        /// <summary>
        /// Removes the assigned category from settings.
        /// </summary>
        /// <param name="c">The category.</param>
        private void RemoveAssignedCategoryFromSettings(MdlCategory c)
        {
            foreach (MdlSettingsCategories appearance in this.generalSettingsCategories)
            {
                // Matches by ID and walks backwards so removals do not skip entries; every group
                // is searched, not just the one the category was assigned to.
                for (int i = appearance.AssignedCategories.Count - 1; i >= 0; i--)
                {
                    if (appearance.AssignedCategories[i].ID == c.ID)
                    {
                        appearance.AssignedCategories.Remove(c);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the general settings lists.
        /// </summary>
        private void RefreshGeneralSettingsLists()
        {
            foreach (MdlSettingsCategories settings in generalSettingsCategories)
            {
                // Lists with zero or one category are already in order and are skipped.
                if (settings.AssignedCategories != null && settings.AssignedCategories.Count > 1)
                {
                    var sortedSettings = settings
                                         .AssignedCategories
                                         .OrderBy(cat => cat.Name)
                                         .ToList();
                    settings.AssignedCategories.Reset(sortedSettings);
                }
            }
        }

        /// <summary>
        /// Assigns the category to settings.
        /// </summary>
        /// <param name="settingsID">The settings ID.</param>
        /// <param name="categories">The categories.</param>
        private void AssignCategoryToSettings(Guid settingsID, ObservableRangeCollection<MdlCategory> categories)
        {
            // Each category gets the setting's ID, joins the model's assigned list, and is added
            // to every group entry with that ID; the groups are re-sorted at the end.
            foreach (MdlCategory category in categories)
            {
                category.SettingsID = settingsID;
                this.Categories.AssignedCategories.Add(category);
                foreach (MdlSettingsCategories appearance in generalSettingsCategories)
                {
                    if (appearance.AppearanceSettings.ID == settingsID)
                    {
                        appearance.AssignedCategories.Add(category);
                    }
                }
            }
            this.RefreshGeneralSettingsLists();
        }

        #endregion ICommands methods
    }
}
