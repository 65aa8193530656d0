using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using Control = System.Windows.Forms.Control;

namespace TELBEZO.RET.QuickSelect
{
    /// <summary>
    /// The main form's fields, constructor and layout (its designer half is not in the tree): the plainest layout of
    /// the controls the kept pieces (MainForm.cs, .TreeSearch, .SettingsAndViews) use, each control wired to the piece's method that serves
    /// it, and the few members those pieces call that none of them holds.
    /// </summary>
    internal partial class MainForm
    {
        private readonly UIApplication uiApplication;
        private readonly UIDocument activeUIDocument;
        private readonly SelectionSetManager selectionEngine;

        /// <summary>Searches in the list (one SettingsDS each), in the order they were added.</summary>
        private readonly List<SettingsDS> appliedSettings = new List<SettingsDS>();
        private readonly Dictionary<string, int> categoriesUsedArray = new Dictionary<string, int>();
        private readonly List<UltraListViewItemCategory> olvListViewItemCategoryArrayList = new List<UltraListViewItemCategory>();
        private readonly Dictionary<string, List<Element>> selectionCache = new Dictionary<string, List<Element>>();
        private readonly List<ElementId> currentSelection = new List<ElementId>();
        private Queue<string> recentFiles = new Queue<string>();
        private bool advancedMode;
        private SettingsDS settingsDSToBeEdited;
        private UltraListViewItem itemToBeEdited;
        private string currentFilePath;
        private bool isModified;

        /// <summary>Raised while the search combos are reset in code, so their change handlers do nothing.</summary>
        private bool isResettingControls;

        /// <summary>Raised while the selection-set manager unchecks nodes it is about to remove.</summary>
        internal bool SuppressCheckEvents { get; set; }

        private MenuStrip mainMenuStrip;
        private ToolStripMenuItem fileMenuItem, openMenuItem, importMenuItem, saveMenuItem, recentFilesMenuItem, optionsMenuItem, closeMenuItem;
        private ToolStripMenuItem viewMenuItem, temporaryIsolateMenuItem, temporaryHideMenuItem, isolateCategoryMenuItem, hideCategoryMenuItem,
            resetTemporaryMenuItem, hideInViewMenuItem, unhideInViewMenuItem;
        private ToolStripMenuItem helpMenuItem, userGuideMenuItem, videosMenuItem, aboutMenuItem;
        private Label scopeLabel, parameterLabel, operatorLabel, valueLabel, statusLabel;
        private ComboBox scopeComboBox, filterComboBox, categoryComboBox, parameterComboBox, operatorComboBox, valueComboBox;
        private RadioButton filterRadioButton, categoryRadioButton, addToSelectionRadioButton, removeFromSelectionRadioButton, replaceSelectionRadioButton;
        private GroupBox criteriaGroupBox, modeGroupBox;
        private CheckBox matchCaseCheckBox, ShowMessageIfNoElementsFoundCheckBox;
        private Button addButton, resetButton, closeButton;
        private UltraListView settingsListView, selectedElementsListView;
        private UltraTree resultsTree;

        /// <summary>
        /// Opens on the active document of the session: the scopes, the document's filters and categories, and the
        /// tree of the elements selected in it.
        /// </summary>
        internal MainForm(UIApplication uiApplication)
        {
            this.uiApplication = uiApplication;
            activeUIDocument = uiApplication.ActiveUIDocument;
            InitializeComponent();
            isResettingControls = true;
            ComboBoxFunctions.BindScopeComboBox(scopeComboBox);
            ComboBoxFunctions.BindFiltersComboBox(filterComboBox, activeUIDocument.Document);
            isResettingControls = false;
            ComboBoxFunctions.BindCategoriesComboBox(categoryComboBox);
            selectionEngine = new SelectionSetManager(this, activeUIDocument, resultsTree, selectedElementsListView);
            selectionEngine.FromSelectionSet(scopeComboBox, filterComboBox, categoryComboBox, parameterComboBox, operatorComboBox, valueComboBox, matchCaseCheckBox, addToSelectionRadioButton, removeFromSelectionRadioButton, replaceSelectionRadioButton);
            RefreshFromSelection(activeUIDocument);
        }

        private static T Place<T>(T control, int x, int y, int width, int height, string text = null) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            if (text != null) control.Text = text;
            return control;
        }

        private static ToolStripMenuItem Item(string text, EventHandler click = null)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            if (click != null) item.Click += click;
            return item;
        }

        /// <summary>A handler that reports a failure of what the user asked for, as the form's other handlers do.</summary>
        private EventHandler Safely(string whatFailed, Action action) => (s, e) =>
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, whatFailed, this);
            }
        };

        private static ComboBox List(int x, int y, int width, ComboBoxStyle style = ComboBoxStyle.DropDownList) =>
            Place(new ComboBox { DropDownStyle = style }, x, y, width, 21);

        private void InitializeComponent()
        {
            SuspendLayout();
            fileMenuItem = Item("File");
            openMenuItem = Item("Open selection set...", Safely("Opening the selection set failed.", () => { string file = OpenSelectionSet(); if (!string.IsNullOrEmpty(file)) AddRecentFile(file, false); }));
            importMenuItem = Item("Import search...", Safely("Importing the search failed.", () => ImportSettings()));
            saveMenuItem = Item("Save selection set...", Safely("Saving the selection set failed.", SaveSettingsToFile));
            recentFilesMenuItem = Item("Recent selection sets");
            recentFilesMenuItem.DropDownItemClicked += RecentFileMenuItem_DropDownItemClicked;
            optionsMenuItem = Item("Options...", Safely("Showing the options failed.", ShowOptionsForm));
            closeMenuItem = Item("Close", (s, e) => Close());
            fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] { openMenuItem, importMenuItem, saveMenuItem, recentFilesMenuItem, new ToolStripSeparator(), optionsMenuItem, closeMenuItem });
            viewMenuItem = Item("View");
            temporaryIsolateMenuItem = Item("Isolate element", TemporaryIsolateMenuItem_Click);
            temporaryHideMenuItem = Item("Hide element", TemporaryHideMenuItem_Click);
            isolateCategoryMenuItem = Item("Isolate category", IsolateCategoryMenuItem_Click);
            hideCategoryMenuItem = Item("Hide category", HideCategoryMenuItem_Click);
            resetTemporaryMenuItem = Item("Reset temporary hide/isolate", ResetTemporaryMenuItem_Click);
            hideInViewMenuItem = Item("Hide in view", HideInViewMenuItem_Click);
            unhideInViewMenuItem = Item("Unhide in view", UnhideInViewMenuItem_Click);
            viewMenuItem.DropDownItems.AddRange(new ToolStripItem[] { temporaryIsolateMenuItem, temporaryHideMenuItem, isolateCategoryMenuItem, hideCategoryMenuItem,
                resetTemporaryMenuItem, new ToolStripSeparator(), hideInViewMenuItem, unhideInViewMenuItem });
            helpMenuItem = Item("Help");
            userGuideMenuItem = Item("User guide", Safely("Showing the user guide failed.", ShowUserGuide));
            videosMenuItem = Item("Videos", Safely("Showing the videos failed.", ShowVideos));
            aboutMenuItem = Item("About...", Safely("Showing the About box failed.", ShowAboutForm));
            helpMenuItem.DropDownItems.AddRange(new ToolStripItem[] { userGuideMenuItem, videosMenuItem, aboutMenuItem });
            mainMenuStrip = new MenuStrip();
            mainMenuStrip.Items.AddRange(new ToolStripItem[] { fileMenuItem, viewMenuItem, helpMenuItem });

            scopeLabel = Place(new Label(), 12, 34, 60, 20, "Scope");
            scopeComboBox = List(90, 32, 240);
            scopeComboBox.SelectedIndexChanged += Safely("Applying the scope failed.", () => { if (!isResettingControls) ApplySelectedScope(Common.GetUIDocument()); });
            filterRadioButton = Place(new RadioButton(), 12, 62, 78, 20, "Filter");
            filterComboBox = List(90, 62, 240);
            categoryRadioButton = Place(new RadioButton { Checked = true }, 12, 92, 78, 20, "Category");
            categoryComboBox = List(90, 92, 240);
            categoryComboBox.SelectedIndexChanged += Safely("Applying the category failed.", () => { if (!isResettingControls) ApplySelectedCategory(); });
            filterRadioButton.CheckedChanged += (s, e) => ApplySearchKind();
            categoryRadioButton.CheckedChanged += (s, e) => ApplySearchKind();

            criteriaGroupBox = Place(new GroupBox(), 12, 122, 318, 130, "Parameter value");
            parameterLabel = Place(new Label(), 8, 22, 70, 20, "Parameter");
            parameterComboBox = List(80, 20, 226);
            parameterComboBox.SelectedIndexChanged += Safely("Listing the operators failed.", () => { if (!isResettingControls) PopulateComparisonOperatorComboBox(); });
            operatorLabel = Place(new Label(), 8, 50, 70, 20, "Operator");
            operatorComboBox = List(80, 48, 226);
            operatorComboBox.SelectedIndexChanged += Safely("Listing the values failed.", () =>
            {
                if (isResettingControls) return;
                UpdateComparisonOperatorDependentControls();
                PopulateValuesComboBox(Common.GetUIDocument().Document);
            });
            valueLabel = Place(new Label(), 8, 78, 70, 20, "Value");
            valueComboBox = List(80, 76, 226, ComboBoxStyle.DropDown);
            matchCaseCheckBox = Place(new CheckBox(), 80, 102, 150, 20, "Match case");
            criteriaGroupBox.Controls.AddRange(new Control[] { parameterLabel, parameterComboBox, operatorLabel, operatorComboBox, valueLabel, valueComboBox, matchCaseCheckBox });
            parameterComboBox.Enabled = operatorComboBox.Enabled = valueComboBox.Enabled = false;

            modeGroupBox = Place(new GroupBox(), 12, 258, 318, 50, "Found elements");
            addToSelectionRadioButton = Place(new RadioButton { Checked = true }, 8, 20, 100, 20, "Add");
            removeFromSelectionRadioButton = Place(new RadioButton(), 110, 20, 100, 20, "Remove");
            replaceSelectionRadioButton = Place(new RadioButton(), 212, 20, 100, 20, "Replace");
            modeGroupBox.Controls.AddRange(new Control[] { addToSelectionRadioButton, removeFromSelectionRadioButton, replaceSelectionRadioButton });
            ShowMessageIfNoElementsFoundCheckBox = Place(new CheckBox { Checked = true }, 12, 314, 318, 20, "Tell me when no elements are found");
            addButton = Place(new Button(), 12, 340, 100, 25, "Add search");
            addButton.Click += Safely("Adding the search failed.", AddSettingsItem);
            resetButton = Place(new Button(), 118, 340, 100, 25, "Reset");
            resetButton.Click += ResetButton_Click;

            settingsListView = Place(new UltraListView(), 12, 374, 318, 150);
            settingsListView.DoubleClick += Safely("Applying the search failed.", () => LoadListItem(GetListItemUnderMouse(), true));
            resultsTree = Place(new UltraTree(), 342, 32, 300, 492);
            resultsTree.Override = new Override { NodeStyle = NodeStyle.CheckBoxTriState };
            resultsTree.AfterCheck += ResultsTree_AfterCheck;
            selectedElementsListView = Place(new UltraListView(), 654, 32, 220, 492);
            statusLabel = Place(new Label(), 12, 534, 630, 20);
            closeButton = Place(new Button { DialogResult = DialogResult.Cancel }, 774, 530, 100, 25, "Close");

            Controls.AddRange(new Control[] { scopeLabel, scopeComboBox, filterRadioButton, filterComboBox, categoryRadioButton, categoryComboBox,
                criteriaGroupBox, modeGroupBox, ShowMessageIfNoElementsFoundCheckBox, addButton, resetButton, settingsListView, resultsTree,
                selectedElementsListView, statusLabel, closeButton, mainMenuStrip });
            MainMenuStrip = mainMenuStrip;
            CancelButton = closeButton;
            ClientSize = new Size(886, 564);
            StartPosition = FormStartPosition.Manual;
            Text = Common.ProductName;
            Load += (s, e) => LoadSettings();
            FormClosing += (s, e) => SaveSettings();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>A search starts from a filter or from a category (with its parameter value); the other stays empty.</summary>
        private void ApplySearchKind()
        {
            filterComboBox.Enabled = filterRadioButton.Checked;
            categoryComboBox.Enabled = criteriaGroupBox.Enabled = categoryRadioButton.Checked;
            if (!filterRadioButton.Checked && filterComboBox.Items.Count > 0) filterComboBox.SelectedIndex = 0;
        }

        /// <summary>The search the controls describe, applied and added to the list.</summary>
        private void AddSettingsItem()
        {
            ApplyFilterSettingsData(Common.GetUIDocument(), CreateSettingsFromControls(), false);
        }

        /// <summary>The parameters of the chosen category's elements.</summary>
        private void LoadParameters() => ApplySelectedCategory();

        /// <summary>
        /// After a search was applied: the tree shows the document's selection as it now is, and that selection is
        /// kept as the one the form last made.
        /// </summary>
        private void CreateVerificationTag(UIDocument uiDocument)
        {
            currentSelection.Clear();
            currentSelection.AddRange(uiDocument.Selection.GetElementIds());
            List<Element> selected = currentSelection.Select(id => uiDocument.Document.GetElement(id)).Where(e => e != null).ToList();
            selectionEngine.UpdateTree(true, false, true, BuiltInCategory.INVALID, selected, scopeComboBox, filterComboBox, categoryComboBox, parameterComboBox,
                operatorComboBox, valueComboBox, matchCaseCheckBox, addToSelectionRadioButton, removeFromSelectionRadioButton, replaceSelectionRadioButton);
            RefreshFromSelection(uiDocument);
        }

        /// <summary>Shows how many elements the document's selection holds, and (outside a tree build) their list.</summary>
        internal void RefreshFromSelection(UIDocument uiDocument)
        {
            statusLabel.Text = uiDocument.Selection.GetElementIds().Count + " elements selected";
            if (selectionEngine != null && selectionEngine._inTreeBuilder) selectionEngine.RefreshUVListView();
        }

        /// <summary>The elements of the tree's checked element nodes, one item each.</summary>
        internal void RefreshSelectedTreeNodesListView()
        {
            foreach (UltraTreeNode node in GetTreeNodes(resultsTree, true))
            {
                if (node.Tag is FamilyInstanceSettings settings && node.CheckedState == CheckState.Checked)
                {
                    selectedElementsListView.Items.Add(new UltraListViewItem { Value = settings.Element.Name, Tag = settings });
                }
            }
        }

        /// <summary>Every node of the tree, each before the nodes under it.</summary>
        internal static List<UltraTreeNode> GetAllNodes(UltraTree tree)
        {
            List<UltraTreeNode> nodes = new List<UltraTreeNode>();
            Stack<UltraTreeNode> pending = new Stack<UltraTreeNode>(tree.Nodes.Cast<UltraTreeNode>().Reverse());
            while (pending.Count > 0)
            {
                UltraTreeNode node = pending.Pop();
                nodes.Add(node);
                foreach (UltraTreeNode child in node.Nodes.Cast<UltraTreeNode>().Reverse()) pending.Push(child);
            }
            return nodes;
        }

        /// <summary>A node the user checks or unchecks takes its nodes along; the selection follows the checked elements.</summary>
        private void ResultsTree_AfterCheck(object sender, NodeEventArgs e)
        {
            if (SuppressCheckEvents || !selectionEngine._inTreeBuilder) return;
            SuppressCheckEvents = true;
            try
            {
                selectionEngine.SetChildrenCheckState(e.TreeNode, e.TreeNode.CheckedState);
                selectionEngine.UpdateParentCheckState(e.TreeNode);
            }
            finally
            {
                SuppressCheckEvents = false;
            }
            selectionEngine.SelectCheckedElements(resultsTree.Nodes[0]);
        }

        private void NotifySettingsSaved(string filePath, bool overwritten)
        {
            TaskDialog.Show(Common.ProductName, (overwritten ? "The selection set replaced " : "The selection set was saved to ") + filePath);
        }

        /// <summary>A recent selection set chosen from the menu is opened in place of the current one.</summary>
        private void RecentFileMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                ResetButton_Click(null, EventArgs.Empty);
                LoadSelectionSetFile(e.ClickedItem.Text);
                AddRecentFile(e.ClickedItem.Text, false);
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "Opening the selection set failed.", this);
            }
        }
    }
}
