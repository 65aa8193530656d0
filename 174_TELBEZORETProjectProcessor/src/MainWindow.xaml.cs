/*
 * Code-behind for the main add-in window, which turns toolbar, menu and dialog events into calls
 * on the ViewModelMain held in DataContext. Task pages are TabItems whose Tag holds the task name;
 * untagged tabs are left where they are. ReorderTasks rebuilds the tab order from
 * Model.TasksInOrder, and SaveOrderOfTasks writes the current order back, so the two are called
 * around loading, saving and resetting settings. Drag-and-drop lets the user move task tabs: a
 * mouse-down records the tab, a drag starts from it, and drag-over swaps positions. Window bounds
 * are restored on load and saved on closing through UserSettings.Default.
 */
using Autodesk.Revit.DB;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.RET.ProjectProcessor
{
    public partial class MainWindow : Window, IAddinWindow
    {
        /// <summary>
        /// Built and used by the insert-property dropdown handlers in the other MainWindow partial.
        /// </summary>
        ContextMenu cxMenu;
        /// <summary>
        /// Used to help support re-ordering the tasks
        /// </summary>
        TabItem draggedTasksTI = null;

        /// <summary>
        /// Set to the most recently constructed window; the class-wide Help binding sends F1 to it.
        /// </summary>
        internal static MainWindow Instance {get;private set;}
        /// <summary>
        /// Static, so the class command binding is registered once per process however many windows
        /// are created.
        /// </summary>
        static bool helpBindingRegistered;
        public MainWindow()
        {
            Instance = this;

            InitializeComponent();

            if (!helpBindingRegistered)
            {
                helpBindingRegistered = true;
                // The binding applies to every Window type, not just this one. The lambda reads
                // Instance when the command fires, so Help always reaches the latest MainWindow.
                CommandManager.RegisterClassCommandBinding(typeof(Window), new CommandBinding(System.Windows.Input.ApplicationCommands.Help, new ExecutedRoutedEventHandler((s, e) => Instance?.Help_Executed(s, e))));
            }

            ((ViewModelMain)DataContext).LoadUserSettings();
        }

        /// <summary>
        /// Drag events may come from an element inside the tab header, so this walks up to the
        /// TabItem that owns it.
        /// </summary>
        private static TabItem GetTabItemAtSource(object sender)
        {
            TabItem ti = null;
            if (sender is TabItem)
            {
                ti = sender as TabItem;
            }
            else
            {
                ti = UiHelpers.TryFindParent<TabItem>(sender as DependencyObject);
            }
            return ti;
        }
        /// <summary>
        /// Returns the text of the first TextBlock in the tab's visual tree, or an empty string if
        /// none is found or the search throws.
        /// </summary>
        private static string GetTabItemTitleString(TabItem tabItem)
        {
            try
            {
                TextBlock tb = UiHelpers.FindVisualChild<TextBlock>(tabItem);
                if (tb != null)
                {
                    return tb.Text;
                }
            }
            catch
            {
            }
            return string.Empty;
        }
        /// <summary>
        /// Task tabs are reordered first, so saved order applies even when remembering bounds is
        /// turned off. Any exception leaves the XAML default bounds.
        /// </summary>
        void SetWindowSizeAndPosition()
        {
            try
            {
                ReorderTasks();

                if (UserSettings.Default.RememberLastWindowSizeAndPosition)
                {
                    // On a single monitor, saved bounds that lie off-screen are dropped. For
                    // example, Left 2500 with a working width of 1920, or Left -900 with Width
                    // 800, both fall back to 200,200.
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1
                        && System.Windows.Forms.Screen.PrimaryScreen != null
                        && (UserSettings.Default.Left > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width
                        ||
                             UserSettings.Default.Left + UserSettings.Default.Width < 0))
                    {
                        Left = 200;
                        Top = 200;
                        return;
                    }

                    // 0,0 counts as "never saved" and keeps the default position. Because of the
                    // OR, Left 0 with Top 300 is still applied.
                    if (UserSettings.Default.Left != 0 || UserSettings.Default.Top != 0)
                    {
                        this.Left = UserSettings.Default.Left;
                        this.Top = UserSettings.Default.Top;
                    }

                    // Zero in both dimensions means no size was saved. If only one is nonzero,
                    // both are assigned, including the zero.
                    if (UserSettings.Default.Width != 0 || UserSettings.Default.Height != 0)
                    {
                        this.Width = UserSettings.Default.Width;
                        this.Height = UserSettings.Default.Height;
                    }
                    return;
                }
                else
                {
                    // When bounds are not remembered, the window always opens at 200,200 at its
                    // default size.
                    this.Left = 200;
                    this.Top = 200;
                    return;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Tagged task tabs are pulled out and put back in the order of Model.TasksInOrder,
        /// starting at the lowest position a task tab held. Every name in TasksInOrder must match a
        /// tab Tag, and tags must be unique, or the dictionary lookup or Add throws.
        /// </summary>
        void ReorderTasks()
        {
            Dictionary<string, TabItem> TasksPagesDict = new Dictionary<string, TabItem>();
            // Starts at Count, so if no tab has a tag, index stays past the end.
            int index = tcActions.Items.Count;

            // Iterating backwards keeps the indexes of tabs not yet visited valid while tabs are
            // removed.
            for (int i = (tcActions.Items.Count - 1); i > -1; i--)
            {
                TabItem tabItem = (TabItem)tcActions.Items[i];
                // We know we are iterating over the tabItems and we know those with a tag are Tasks and we only add those with the tag to the Dictionary.
                {
                    string taskName = tabItem.Tag as string;

                    if (taskName != null)
                    {
                        TasksPagesDict.Add(taskName, tabItem);
                        tcActions.Items.Remove(tabItem);
                        // Ends as the smallest index of any task tab. For tabs [Settings, A, B,
                        // C], removal leaves index 1, and the tasks are re-inserted at 1, 2 and 3
                        // after Settings.
                        index = i;
                    }
                }
            }

            //lets preserve the original order index, so that we can insert items back in the same location.

            //iterate over previously stored order of tasks
            foreach (string taskName in this.Model.TasksInOrder)
            {
                //insert from last removed index
                tcActions.Items.Insert(index, TasksPagesDict[taskName]);
                //increment index
                index++;
            }
        }

        /// <summary>
        /// Called from OnClosing; errors are swallowed so closing goes on.
        /// </summary>
        void SaveWindowSizeAndPosition()
        {
            try
            {
                // The tab order is captured into the model before settings are written.
                SaveOrderOfTasks();

                // Bounds are saved only in the Normal state, so closing while maximized keeps the
                // last restored size and position.
                if (WindowState == System.Windows.WindowState.Normal)
                {
                    UserSettings.Default.Left = Left;
                    UserSettings.Default.Top = Top;
                    UserSettings.Default.Width = this.Width;
                    UserSettings.Default.Height = this.Height;
                }
                UserSettings.Default.SaveSettings();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the visible tab order, which the user may have changed by dragging, and builds a
        /// new collection for the model.
        /// </summary>
        void SaveOrderOfTasks()
        {
            ObservableCollection<string> OrderOfTasks = new ObservableCollection<string>();
            foreach (object tabItemObj in tcActions.Items)
            {
                TabItem tabItem = (TabItem)tabItemObj;
                //only store tasks (the ones with Tags), not the settings
                if (tabItem.Tag is string taskName)
                {
                    OrderOfTasks.Add(taskName);
                }
            }

            // The collection is replaced rather than edited in place.
            this.Model.TasksInOrder = OrderOfTasks;
        }


        /// <summary>
        /// Opens the user guide from Common.GetHelpLocation, owned by this window through a
        /// WinForms handle wrapper.
        /// </summary>
        void Help()
        {
            UserGuideFunctions.ShowUserGuide(Common.GetHelpLocation(),
                                             new TELBEZO.Wpf.Shared.Handles.Win32WinFormWrapper(this));
        }
        /// <summary>
        /// Builds the About dialog from user, subscription and licensing data. The download and
        /// buy-now links are filled only when the account allows them.
        /// </summary>
        void About()
        {
            string downloadUrl = string.Empty;
            string buyNowUrl = string.Empty;

            try
            {                
                // Licensing or account failures are ignored, so the About box still opens with
                // empty URLs.
                if (Common.GetAccounts().CurrentUserIsAllowedToDownloadLatestInstaller())
                {
                    downloadUrl = Common.GetLicensing().GetLatestInstallerDownloadUrl();
                }

                if (Common.GetAccounts().CurrentUserIsAllowedToBuyNow())
                {
                    buyNowUrl = Common.GetLicensing().GetBuyNowUrl();
                }
            }
            catch { }

            AboutFormData data = new AboutFormData(Common.GetUserFirstName(), 
                Common.GetUserLastName(), 
                Common.GetUserEmail(), 
                Common.GetUserPhone(), 
                Common.GetSubscriptionExpirationDisplayText(),
                Common.GetHelpLocation(),
                System.Reflection.Assembly.GetExecutingAssembly(),
                downloadUrl,
                buyNowUrl,
                "TELBEZO.RET.ProjectProcessor2019.msi","TELBEZO.RET.ProjectProcessor2023.msi")
            {
                ProductFamily = ProductFamily.ProjectProcessor
            };

            // Shown modally over this window.
            var aboutForm = new AboutForm(data);
            aboutForm.ShowDialog(new TELBEZO.Wpf.Shared.Handles.Win32WinFormWrapper(this));
        }
        void OpenOptionsClick()
        {
            try
            {
                new OptionsWindow { Owner = this }.ShowDialog();
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to open the options window", this);
            }
        }
        void TELBEZO_Videos_Click()
        {
            // Process.Start with a URL opens it with the shell's default handler.
            System.Diagnostics.Process.Start(AboutForm.GetVideosURL(Common.GetUserFirstName()));
        }

        #region Property Wrapper to Model

        /// <summary>
        /// Set the Run state for all task types
        /// </summary>
        /// <param name="state"></param>
        void SetAllTaskCheckBoxes(bool state)
        {
            // The nine Run flags are set together by the check-all and check-none toolbar buttons
            // and by NewSettings_Click.
            Model.RunInitialScripts = state;
            Model.RunFiles = state;
            Model.RunClean = state;
            Model.RunSwap = state;
            Model.RunPurge = state;
            Model.RunRename = state;
            Model.RunParameters = state;
            Model.RunLinks = state;
            Model.RunFinalScripts = state;
        }

        /// <summary>
        /// Null if DataContext is not a ViewModelMain, so every wrapper below would then throw.
        /// </summary>
        private new ViewModelMain Model => this.DataContext as ViewModelMain;

        public bool Ready
        {
            // Write-only; it forwards straight to the model.
            set => Model.Ready = value;
        }

        #endregion

        /// <summary>
        /// Runs after the window is loaded, so tcActions holds all its tabs before they are
        /// reordered.
        /// </summary>
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                SetWindowSizeAndPosition();
                // Later edits to the model's task order move the tabs right away through
                // ReorderTasks.
                Model.TasksInOrder.CollectionChanged += TasksInOrder_CollectionChanged;

                TrialMode.EnforceTrialMode();
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to load", this);
            }
        }

        /// <summary>
        /// Every change event rebuilds the whole task-tab order.
        /// </summary>
        void TasksInOrder_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ReorderTasks();
        }

        /// <summary>
        /// Bounds and task order are saved before the model unsubscribes, while the window and
        /// model are still intact.
        /// </summary>
        void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                SaveWindowSizeAndPosition();
                Model?.UnsubscribeFromEvents();
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to fully close", this);
            }
        }

        /// <summary>
        /// The model is disposed only after the window has closed; any error is ignored.
        /// </summary>
        void OnClosed(object sender, EventArgs e)
        {
            try
            {
                ((TELBEZO.Wpf.Shared.ViewModels.MainAddInViewModelBase)Model).Dispose();
            }
            catch {
            }
        }

        /// <summary>
        /// Opens the clicked button's own context menu just below it, like a dropdown.
        /// </summary>
        void TsmMain_Click(object sender, RoutedEventArgs e)
        {
            TELBEZO.Util.UserControls.WPF.ToolStripButton button = sender as TELBEZO.Util.UserControls.WPF.ToolStripButton;            

            button.ContextMenu.IsEnabled = true;

            // set the context menu dropdown to be placed at a specific location
            button.ContextMenu.PlacementTarget = button;
            button.ContextMenu.Placement = PlacementMode.Bottom;
            button.ContextMenu.IsOpen = true;
        }
        /// <summary>
        /// The wrapped call catches its own errors; this catch only adds a second report path.
        /// </summary>
        void OptionsClick(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenOptionsClick();
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to open options. ", this);
            }
        }
        void HelpClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Help();
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to open the user guide", this);
            }
        }
        void TELBEZO_Videos_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TELBEZO_Videos_Click();
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to open video window", this);
            }
        }
        void AboutToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                About();
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to open the about window", this);
            }
        }
        /// <summary>
        /// The three feedback handlers differ only in the support type passed to
        /// Common.SendFeedback.
        /// </summary>
        void ReportBug(object sender, RoutedEventArgs e)
        {
            Common.SendFeedback(TELBEZOSupportType.BugReport,this);
        }
        void SuggestFeature(object sender, RoutedEventArgs e)
        {
            Common.SendFeedback(TELBEZOSupportType.FeatureRequest,this);
        }
        void ContactSupport(object sender, RoutedEventArgs e)
        {
            Common.SendFeedback(TELBEZOSupportType.Support,this);
        }
        void ExitClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to close", this);
            }
        }
        /// <summary>
        /// Only raises the model's cancel flag; nothing here stops work directly.
        /// </summary>
        void StopButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Model.CancelRequested = true;
            }
            catch { }
        }
        /// <summary>
        /// Each selected .rvt path becomes one FileSearchRule, added in one batch.
        /// </summary>
        void AddSearchRulesButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog
                {
                    Multiselect = true,
                    Filter = "Revit Project Files (*.rvt)|*.rvt"
                };
                bool? result = openFileDialog.ShowDialog();

                if (result == true)
                {
                    Model.AddSearchRules(openFileDialog.FileNames.Select(fp => new FileSearchRule(fp)));
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to add search items. ", this);
            }
        }
        /// <summary>
        /// Goes through every document open in the Revit session.
        /// </summary>
        void AddLinkedSearchRulesButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (Document doc in Common.GetDoc().Application.Application.Documents)
                {
                    // Skips linked documents and any document with an empty path, such as one
                    // never saved. Each remaining document is added as its own rule.
                    if (!doc.IsLinked && !string.IsNullOrEmpty(doc.PathName))
                    {
                        Model.AddSearchRules(new List<FileSearchRule> { new FileSearchRule(doc.PathName) });
                    }
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to add search items. ", this);
            }
        }

        /// <summary>
        /// Rules are built inside FolderWindow and added only when it returns true.
        /// </summary>
        void OpenFolderButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FolderWindow openFolderWindow = new FolderWindow
                {
                    Owner = this
                };
                bool? result = openFolderWindow.ShowDialog();

                if (result == true)
                {
                    Model.AddSearchRules(openFolderWindow.SearchRules);
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to add search items. ", this);
            }
        }

        /// <summary>
        /// Which search rules are removed is decided by the model; the window only passes the
        /// collection.
        /// </summary>
        void Remove(object sender, RoutedEventArgs e)
        {
            try
            {
                Model.RemoveByViewModelObjectType<FileSearchRule>(Model.SearchRules);
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to remove search items. ", this);
            }
        }

        /// <summary>
        /// Check/UnCheck all tasks and search rules
        /// </summary>
        void SelectAllClick(object sender, RoutedEventArgs e)
        {
            // Four toolbar buttons share this handler, and the sender is matched by reference to
            // decide what to check.
            try
            {
                TELBEZO.Util.UserControls.WPF.ToolStripButton checkAllClicked = sender as TELBEZO.Util.UserControls.WPF.ToolStripButton;

                if (null != checkAllClicked)
                {
                    // Search-rule buttons go to the model; task buttons set the Run flags through
                    // SetAllTaskCheckBoxes.
                    if (checkAllClicked == tsbCheckAllSearchRules)
                    {
                        Model.SetSearchRuleCheckStateAll(true);
                    }
                    else if (checkAllClicked == tsbCheckNoneSearchRules)
                    {
                        Model.SetSearchRuleCheckStateAll(false);
                    }
                    else if (checkAllClicked == tsbCheckAllTasks)
                    {
                        SetAllTaskCheckBoxes(true);
                    }
                    else if (checkAllClicked == tsbCheckNoneTasks)
                    {
                        SetAllTaskCheckBoxes(false);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to Check Tasks. ", this);
            }
        }

        /// <summary>
        /// Shared by the initial and final script add buttons.
        /// </summary>
        void AddScriptClick(object sender, RoutedEventArgs e)
        {
            try
            {
                TELBEZO.Util.UserControls.WPF.ToolStripButton clickedScriptButton = sender as TELBEZO.Util.UserControls.WPF.ToolStripButton;

                if (null != clickedScriptButton)
                {
                    Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog
                    {
                        Multiselect = true,
                        Filter = "C# Script Files (*.csx)|*.csx"
                    };
                    bool? result = openFileDialog.ShowDialog();


                    if (result == true)
                    {
                        // Only tsbAddInitialScript targets initial scripts; any other sender adds
                        // to the final scripts. Each chosen file becomes one NamedViewModelObject.
                        var scripts = clickedScriptButton == tsbAddInitialScript ? Model.InitialScripts : Model.FinalScripts;
                        foreach (string file in openFileDialog.FileNames)
                            scripts.Add(new NamedViewModelObject(file));
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to Add Initial Scripts. ", this);
            }
        }
        /// <summary>
        /// Shared by both remove buttons and by the Delete-key handler, which passes null for the
        /// event args.
        /// </summary>
        void RemoveScriptClick(object sender, RoutedEventArgs e)
        {
            try
            {
                TELBEZO.Util.UserControls.WPF.ToolStripButton clickedScriptButton = sender as TELBEZO.Util.UserControls.WPF.ToolStripButton;

                if (null != clickedScriptButton)
                {
                    // Only tsbRemoveInitialScript targets initial scripts; any other button
                    // removes from the final scripts.
                    var scripts = clickedScriptButton == tsbRemoveInitialScript ? Model.InitialScripts : Model.FinalScripts;
                    Model.RemoveByViewModelObjectType<NamedViewModelObject>(scripts);
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to Remove Initial Scripts. ", this);
            }
        }
        /// <summary>
        /// Four move buttons share this handler; the button picks the list and the direction.
        /// </summary>
        void Script_MoveUpDown_Click(object sender, RoutedEventArgs e)
        {
            //just abort if any exeption hapens in gui
            TELBEZO.Util.UserControls.WPF.ToolStripButton button = sender as TELBEZO.Util.UserControls.WPF.ToolStripButton;
            if (null != button)
            {
                // Either initial-script button selects InitialScripts; all other senders select
                // FinalScripts.
                var scripts = button == tsbMoveDownInitialScript||button== tsbMoveUpInitialScript  ? Model.InitialScripts : Model.FinalScripts;
                // Up buttons pass -1 and all others pass 1; the model decides what moves.
                short direction = (short)(button == tsbMoveUpFinalScript || button== tsbMoveUpInitialScript ? -1 : 1);
                Model.MoveItemByType(scripts, direction);
            }
        }
        /// <summary>
        /// Only one file may be chosen, and it is stored as the model's shared parameters path.
        /// </summary>
        void SharedParameters_Browse_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog
                {
                    Multiselect = false,
                    Filter = "Shared Parameter Files (*.txt)|*.txt" //still only txt not sure if other suffix's are possible
                };
                bool? result = openFileDialog.ShowDialog();

                if (result == true)
                {
                    Model.SharedParametersFilePath = openFileDialog.FileName;
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to select shared parameter files file. ", this);
            }
        }
        /// <summary>
        /// Handles Delete on a script list box. lstInitialScripts routes to the initial-script
        /// remover, and any other ListBox to the final one.
        /// </summary>
        void SharedParameters_TxtFile_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Delete)
                {
                    ListBox listBox = sender as ListBox;

                    if (null != listBox)
                    {
                        if (listBox == lstInitialScripts)
                        {
                            RemoveScriptClick(tsbRemoveInitialScript, null);
                        }
                        else
                        {
                            RemoveScriptClick(tsbRemoveFinalScript, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to Remove Initial Scripts. ", this);
            }
        }
        /// <summary>
        /// One handler for every add button on the clean, swap and rename pages. The sender is
        /// compared by reference with each named button, and a new filter is added to the matching
        /// model collection. An unknown button does nothing.
        /// </summary>
        void AddCleanItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TELBEZO.Util.UserControls.WPF.ToolStripButton button = sender as TELBEZO.Util.UserControls.WPF.ToolStripButton;
                if (null != button)
                {
                    // Views and templates both use ViewFilter; templates are marked with
                    // IsTemplate = true.
                    if (button == tsbAddCleanView)
                    {
                        Model.CleanViewFilters.Add(new ViewFilter());
                    }
                    else if (button == tsbAddCleanTemplate)
                    {
                        Model.CleanTemplateFilters.Add(new ViewFilter { IsTemplate = true });
                    }
                    else if (button == tsbAddCleanFilter)
                    {
                        Model.CleanFilterFilters.Add(new FilterFilter());
                    }
                    else if (button == tsbAddCleanSheet)
                    {
                        Model.CleanSheetFilters.Add(new SheetFilter());
                    }
                    else if (button == tsbAddCleanLink)
                    {
                        Model.CleanLinkFilters.Add(new LinkFilter());
                    }
                    else if (button == tsbAddCleanImport)
                    {
                        Model.CleanImportFilters.Add(new ImportFilter());
                    }
                    else if (button == tsbAddCleanImage)
                    {
                        Model.CleanImageFilters.Add(new ImageFilter());
                    }
                    else if (button == tsbAddCleanParameter)
                    {
                        Model.CleanParameterFilters.Add(new ParameterFilter());
                    }
                    else if (button == tsbAddCleanLinestyle)
                    {
                        // The unused-element categories all share UnusedElementFilter and differ
                        // only in FilterType.
                        Model.CleanLinestyleFilters.Add(new UnusedElementFilter { FilterType = FilterType.LineStyle });
                    }
                    else if (button == tsbAddCleanLinePattern)
                    {
                        Model.CleanLinePatternFilters.Add(new UnusedElementFilter { FilterType = FilterType.LinePattern });
                    }
                    else if (button == tsbAddCleanFillPattern)
                    {
                        Model.CleanFillPatternFilters.Add(new UnusedElementFilter { FilterType = FilterType.FillPattern });
                    }
                    else if (button == tsbAddCleanViewportType)
                    {
                        Model.CleanViewportTypeFilters.Add(new UnusedElementFilter { FilterType = FilterType.ViewportType });
                    }
                    else if (button == tsbAddCleanDimensionStyle)
                    {
                        Model.CleanDimensionStyleFilters.Add(new UnusedElementFilter { FilterType = FilterType.DimensionStyle });
                    }
                    else if (button == tsbAddCleanTextType)
                    {
                        Model.CleanTextTypeFilters.Add(new UnusedElementFilter { FilterType = FilterType.TextType });
                    }
                    else if (button == tsbAddCleanMaterial)
                    {
                        Model.CleanMaterialFilters.Add(new UnusedElementFilter { FilterType = FilterType.Material });
                    }
                    else if (button == tsbAddSwapDimensionStyle)
                    {
                        // Swap filters all use StyleFilter and differ by Type.
                        Model.SwapDimensionStyleFilters.Add(new StyleFilter { Type = StyleFilterType.Dimension });
                    }
                    else if (button == tsbAddSwapTextType)
                    {
                        Model.SwapTextStyleFilters.Add(new StyleFilter { Type = StyleFilterType.Text });
                    }
                    else if (button == tsbAddSwapLineStyle)
                    {
                        Model.SwapLineStyleFilters.Add(new StyleFilter { Type = StyleFilterType.Line });
                    }
                    else if (button == tsbAddSwapLinePattern)
                    {
                        Model.SwapLinePatternFilters.Add(new StyleFilter { Type = StyleFilterType.LinePattern });
                    }
                    else if (button == tsbAddSwapFillPattern)
                    {
                        Model.SwapFillPatternFilters.Add(new StyleFilter { Type = StyleFilterType.FillPattern });
                    }
                    else if (button == tsbAddSwapMaterial)
                    {
                        Model.SwapMaterialFilters.Add(new StyleFilter { Type = StyleFilterType.Material });
                    }
                    else if (button == tsbAddRenameView)
                    {
                        Model.RenameViewFilters.Add(new ViewFilter());
                    }
                    else if (button == tsbAddRenameTemplate)
                    {
                        Model.RenameTemplateFilters.Add(new ViewFilter { IsTemplate = true });
                    }
                    else if (button == tsbAddRenameFilter)
                    {
                        Model.RenameFilterFilters.Add(new FilterFilter());
                    }
                    else if (button == tsbAddRenameSheet)
                    {
                        Model.RenameSheetFilters.Add(new SheetFilter());
                    }
                    else if (button == tsbAddRenameLink)
                    {
                        Model.RenameLinkFilters.Add(new LinkFilter());
                    }
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Error adding item. ", this);
            }
        }
        /// <summary>
        /// The remove counterpart of AddCleanItem_Click. Each button maps to one model collection,
        /// and the type argument matches that collection's item type; the model decides which items
        /// are removed.
        /// </summary>
        void RemoveCleanItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TELBEZO.Util.UserControls.WPF.ToolStripButton button = sender as TELBEZO.Util.UserControls.WPF.ToolStripButton;
                if (null != button)
                {
                    if (button == tsbRemoveCleanView)
                    {
                        Model.RemoveByViewModelObjectType<ViewFilter>(Model.CleanViewFilters);
                    }
                    else if (button == tsbRemoveCleanTemplate)
                    {
                        Model.RemoveByViewModelObjectType<ViewFilter>(Model.CleanTemplateFilters);
                    }
                    else if (button == tsbRemoveCleanFilter)
                    {
                        Model.RemoveByViewModelObjectType<FilterFilter>(Model.CleanFilterFilters);
                    }
                    else if (button == tsbRemoveCleanSheet)
                    {
                        Model.RemoveByViewModelObjectType<SheetFilter>(Model.CleanSheetFilters);
                    }
                    else if (button == tsbRemoveCleanLink)
                    {
                        Model.RemoveByViewModelObjectType<LinkFilter>(Model.CleanLinkFilters);
                    }
                    else if (button == tsbRemoveCleanImport)
                    {
                        Model.RemoveByViewModelObjectType<ImportFilter>(Model.CleanImportFilters);
                    }
                    else if (button == tsbRemoveCleanImage)
                    {
                        Model.RemoveByViewModelObjectType<ImageFilter>(Model.CleanImageFilters);
                    }
                    else if (button == tsbRemoveCleanLinestyle)
                    {
                        Model.RemoveByViewModelObjectType<UnusedElementFilter>(Model.CleanLinestyleFilters);
                    }
                    else if (button == tsbRemoveCleanLinePattern)
                    {
                        Model.RemoveByViewModelObjectType<UnusedElementFilter>(Model.CleanLinePatternFilters);
                    }
                    else if (button == tsbRemoveCleanFillPattern)
                    {
                        Model.RemoveByViewModelObjectType<UnusedElementFilter>(Model.CleanFillPatternFilters);
                    }
                    else if (button == tsbRemoveCleanViewportType)
                    {
                        Model.RemoveByViewModelObjectType<UnusedElementFilter>(Model.CleanViewportTypeFilters);
                    }
                    else if (button == tsbRemoveCleanDimensionStyle)
                    {
                        Model.RemoveByViewModelObjectType<UnusedElementFilter>(Model.CleanDimensionStyleFilters);
                    }
                    else if (button == tsbRemoveCleanTextType)
                    {
                        Model.RemoveByViewModelObjectType<UnusedElementFilter>(Model.CleanTextTypeFilters);
                    }
                    else if (button == tsbRemoveCleanMaterial)
                    {
                        Model.RemoveByViewModelObjectType<UnusedElementFilter>(Model.CleanMaterialFilters);
                    }
                    else if (button == tsbRemoveCleanParameter)
                    {
                        Model.RemoveByViewModelObjectType<ParameterFilter>(Model.CleanParameterFilters);
                    }
                    else if (button == tsbRemoveSwapDimensionStyle)
                    {
                        Model.RemoveByViewModelObjectType<StyleFilter>(Model.SwapDimensionStyleFilters);
                    }
                    else if (button == tsbRemoveSwapTextType)
                    {
                        Model.RemoveByViewModelObjectType<StyleFilter>(Model.SwapTextStyleFilters);
                    }
                    else if (button == tsbRemoveSwapLineStyle)
                    {
                        Model.RemoveByViewModelObjectType<StyleFilter>(Model.SwapLineStyleFilters);
                    }
                    else if (button == tsbRemoveSwapLinePattern)
                    {
                        Model.RemoveByViewModelObjectType<StyleFilter>(Model.SwapLinePatternFilters);
                    }
                    else if (button == tsbRemoveSwapFillPattern)
                    {
                        Model.RemoveByViewModelObjectType<StyleFilter>(Model.SwapFillPatternFilters);
                    }
                    else if (button == tsbRemoveSwapMaterial)
                    {
                        Model.RemoveByViewModelObjectType<StyleFilter>(Model.SwapMaterialFilters);
                    }
                    else if (button == tsbRemoveRenameView)
                    {
                        Model.RemoveByViewModelObjectType<ViewFilter>(Model.RenameViewFilters);
                    }
                    else if (button == tsbRemoveRenameTemplate)
                    {
                        Model.RemoveByViewModelObjectType<ViewFilter>(Model.RenameTemplateFilters);
                    }
                    else if (button == tsbRemoveRenameFilter)
                    {
                        Model.RemoveByViewModelObjectType<FilterFilter>(Model.RenameFilterFilters);
                    }
                    else if (button == tsbRemoveRenameSheet)
                    {
                        Model.RemoveByViewModelObjectType<SheetFilter>(Model.RenameSheetFilters);
                    }
                    else if (button == tsbRemoveRenameLink)
                    {
                        Model.RemoveByViewModelObjectType<LinkFilter>(Model.RenameLinkFilters);
                    }
                    else if (button == tsbRemoveParameter)
                    {
                        // The shared-parameters remove button also goes through this handler.
                        Model.RemoveByViewModelObjectType<SharedParameter>(Model.SharedParameters);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Error removing item. ", this);
            }
        }
        /// <summary>
        /// The dialog is seeded with the current shared parameter file path.
        /// </summary>
        void SelectSharedParameters_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ParameterWindow parameterWindow = new ParameterWindow(Model.SharedParametersFilePath)
                {
                    Owner = this
                };
                bool? result = parameterWindow.ShowDialog();

                if (result == true)
                {
                    foreach (SharedParameter newSharedParameter in parameterWindow.SharedParameters)
                    {
                        // Matched by ParameterNameDisplay with ordinal, case-sensitive string
                        // equality.
                        SharedParameter originalSharedParameter = Model.SharedParameters.FirstOrDefault(
                            p => string.Equals(p.ParameterNameDisplay, newSharedParameter.ParameterNameDisplay));
                        if (originalSharedParameter != null)
                        {
                            Model.SharedParameters.Remove(originalSharedParameter);
                        }
                        // A replaced parameter is removed and appended, so it moves to the end of
                        // the list instead of keeping its place.
                        Model.SharedParameters.Add(newSharedParameter);
                    }
                }

            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Error selecting shared parameters. ", this);
            }
        }

        #region Config
        /// <summary>
        /// Despite the name, this loads a settings .ini file chosen by the user.
        /// </summary>
        void OutputDirectory_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog
                {
                    Filter = "Config files (.ini)|*.ini" // Filter files by extension
                };

                // Show open file dialog box
                bool? result = dlg.ShowDialog();

                // Process open file dialog box results
                if (result == true)
                {
                    Model.LoadSettings(dlg.FileName);
                    // Loading can change TasksInOrder, so the tabs are rebuilt right after.
                    ReorderTasks();
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to load settings. ", this);
            }
        }

        /// <summary>
        /// Writes the current settings to an .ini file the user chooses.
        /// </summary>
        void SaveSettings(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog
                {
                    Filter = "Config files (.ini)|*.ini"
                };

                bool? result = dlg.ShowDialog();

                if (result == true)
                {
                    // The current tab order is captured first so the file records what the user
                    // sees.
                    SaveOrderOfTasks();
                    Model.SaveSettings(dlg.FileName);
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to save settings. ", this);
            }
        }

        void NewSettings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Order matters: the model is cleared, tabs follow its new task order, and then
                // every Run flag is turned off.
                Model.ClearSettings();
                ReorderTasks();
                SetAllTaskCheckBoxes(false);
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to reset settings. ", this);
            }
        }

        /// <summary>
        /// Unlike NewSettings_Click, the Run flags are left to whatever ResetSettings sets.
        /// </summary>
        void ResetSettings(object sender, RoutedEventArgs e)
        {
            try
            {
                Model.ResetSettings();
                ReorderTasks();
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Failed to reset settings. ", this);
            }
        }
        #endregion

        #region Config
        /// <summary>
        /// Uses the WinForms folder dialog, starting at the current find path if it exists,
        /// otherwise at LastFolderLocation.
        /// </summary>
        void OutputDirectoryFind_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog openFolderDialog = new System.Windows.Forms.FolderBrowserDialog
                {
                    SelectedPath = System.IO.Directory.Exists(Model.FilePathFindString) ? Model.FilePathFindString : UserSettings.Default.LastFolderLocation                    
                };

                System.Windows.Forms.DialogResult result = openFolderDialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    Model.FilePathFindString = openFolderDialog.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Error selecting find directory", this);
            }
        }

        /// <summary>
        /// Same as the find-folder handler, but for the replace path.
        /// </summary>
        void OutputDirectoryReplace_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog openFolderDialog = new System.Windows.Forms.FolderBrowserDialog
                {

                    SelectedPath = System.IO.Directory.Exists(Model.FilePathReplaceString) ? Model.FilePathReplaceString : UserSettings.Default.LastFolderLocation
                };

                System.Windows.Forms.DialogResult result = openFolderDialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    Model.FilePathReplaceString = openFolderDialog.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                Common.SendBugReport(ex, "Error selecting replace directory", this);
            }
        }
        /// <summary>
        /// Toggles the checkbox by hand on a mouse event. Marking the event handled stops the
        /// CheckBox's own click processing, so the state changes only once.
        /// </summary>
        void RemoveBackupFilesCheckboxChecked_Changed(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var cb = (CheckBox)sender;
                // IsChecked is a bool?, so a null state stays null.
                cb.IsChecked = !cb.IsChecked;
                e.Handled = true;
            }
            catch
            {
            }
        }
        #endregion

        #region Drag And Drop support for the ProcessTask tabs
        /// <summary>
        /// Check if we're allowed to drop that tab
        /// </summary>
        void TabHeader_DragOver(object sender, DragEventArgs e)
        {
            // Reorders live while dragging, so the tab order changes before any drop.
            try
            {
                // The popup is hidden whenever the drag is over a tab header.
                puDrag.IsOpen = false;
                TabItem tabItem = GetTabItemAtSource(e.Source);
                if (null != tabItem)
                {
                    // The drag data is the TabItem given to DoDragDrop in TabHeader_BeginDrag.
                    TabItem sourceTabItem = e.Data.GetData(typeof(TabItem)) as TabItem;
                    // The move happens only if the hovered tab differs from the dragged one, the
                    // dragged tab is the one recorded on mouse-down, and both tabs carry tags.
                    // Untagged tabs can't be moved or displaced, and any exception here is
                    // ignored.
                    if (
                            (false == tabItem.Equals(sourceTabItem)) &&
                            (true == sourceTabItem.Equals(draggedTasksTI)) &&
                            (null != tabItem.Tag) &&
                            (null != sourceTabItem.Tag)
                       )
                    {
                        TabControl tabControl = tabItem.Parent as TabControl;
                        int sourceIndex = tabControl.Items.IndexOf(sourceTabItem);
                        int destIndex = tabControl.Items.IndexOf(tabItem);

                        // Remove and then insert at the target's old index. Dragging from 2 onto 4
                        // leaves the moved tab just after the target; dragging from 4 onto 2
                        // leaves it just before.
                        tabControl.Items.Remove(sourceTabItem);
                        tabControl.Items.Insert(destIndex, sourceTabItem);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Update okay cursor by placing popup on right place
        /// </summary>
        void TabItem_DragOver(object sender, DragEventArgs e)
        {
            // Moves the drag popup to follow the pointer while it is open over a task tab.
            try
            {
                if (true == puDrag.IsOpen)
                {
                    TabItem tabItem = sender as TabItem;
                    if ((null != tabItem) && (null != tabItem.Tag))
                    {
                        // The position is taken relative to gProcesses, which becomes the
                        // placement target, and shifted 5 units right of the pointer.
                        System.Windows.Point relativePoint = e.GetPosition(gProcesses);
                        relativePoint.X += 5;
                        Size childSize = new Size(puDrag.ActualWidth, puDrag.ActualHeight);
                        puDrag.PlacementTarget = gProcesses;
                        puDrag.PlacementRectangle = new Rect(relativePoint, childSize);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Start Drag&Drop mode for the tab if left mouse button is pressed
        /// </summary>
        void TabHeader_BeginDrag(object sender, MouseEventArgs e)
        {
            // Fires on mouse move. A drag starts only while the left button is down over the
            // tagged tab recorded by TabHeader_BeginMouseDownOnTab.
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    TabItem tabItem = GetTabItemAtSource(e.Source);
                    if ((null != tabItem) &&
                        (null != tabItem.Tag) &&
                        (true == tabItem.Equals(draggedTasksTI))
                       )
                    {
                        // The popup's Tag holds the tab's header text for display during the drag.
                        puDrag.Tag = GetTabItemTitleString(tabItem);
                        puDrag.IsOpen = true;
                        // DoDragDrop blocks until the drag ends, so the popup stays open through
                        // TabItem_DragOver updates.
                        DragDrop.DoDragDrop(tabItem, tabItem, DragDropEffects.All);
                    }
                }
                else
                {
                    // Any move without the left button closes the popup.
                    puDrag.IsOpen = false;
                }
                // Left unhandled so the mouse event keeps routing to other handlers.
                e.Handled = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Store the tab we start dragging in the draggedTab
        /// </summary>
        void TabHeader_BeginMouseDownOnTab(object sender, MouseButtonEventArgs e)
        {
            // Records the left-clicked tab, tagged or not. The tag is checked later, when a drag
            // starts or a drop is tested.
            try
            {
                if (MouseButton.Left == e.ChangedButton)
                {
                    TabItem tabItem = GetTabItemAtSource(e.Source);
                    if (null != tabItem)
                    {
                        draggedTasksTI = tabItem;
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

    }
}
