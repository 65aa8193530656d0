/*
 * Shows three sorted, multi-select lists of categories, family types and elements, and lets the
 * user edit them as one ElementCollection. SetDocumentAndCollection fills the lists from a
 * collection and document. The "..." buttons let the user pick objects in the model and add each
 * one's category, type or element if its id is not already listed. CreateCollection reads the
 * integer ids back out of all items or only the highlighted ones. The context menu removes items
 * or selects them in the model, and each method that changes the lists raises SelectionChanged
 * afterwards.
 */
#region Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

#endregion

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    public partial class ElementCollectionInterface : UserControl
    {
        #region Fields

        /// <summary>
        /// Raised after the lists are refilled, added to or trimmed, so a host can re-read the
        /// contents through CreateCollection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Happens when selection changes.")]
        public event EventHandler SelectionChanged;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer _splitContainer;
        private System.Windows.Forms.Label _categoryLabel;
        private System.Windows.Forms.Label _typeLabel;
        private System.Windows.Forms.Button _chooseCategoryButton;
        private System.Windows.Forms.Button _chooseTypeButton;
        private System.Windows.Forms.ListBox _typeList;
        private System.Windows.Forms.ListBox _categoryList;
        private System.Windows.Forms.Label _elementLabel;
        private System.Windows.Forms.Button _chooseElementButton;
        private System.Windows.Forms.ListBox _elementList;
        private System.Windows.Forms.ContextMenuStrip _contextMenu;
        private System.Windows.Forms.ToolStripMenuItem _removeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _selectInModelMenuItem;

        #endregion

        #region Constructors

        public ElementCollectionInterface()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a new collection from the lists' current contents; selectedOnly limits it to
        /// highlighted items, and each get flag decides whether that list is read at all.
        /// Categories contribute Category.Id and types contribute the id of the type each
        /// RevitElement wraps.
        /// </summary>
        internal ElementCollection CreateCollection(bool selectedOnly = false, bool getCategories = true, bool getTypes = true, bool getElements = true)
        {
            var result = new ElementCollection();

            if (getCategories)
            {
                if (selectedOnly)
                    foreach (Category category in _categoryList.SelectedItems)
                        result.CategoryIds.Add(category.Id.IntegerValue);
                else
                    foreach (Category category in _categoryList.Items)
                        result.CategoryIds.Add(category.Id.IntegerValue);
            }
            if (getTypes)
            {
                if (selectedOnly)
                    foreach (RevitElement type in _typeList.SelectedItems)
                        result.FamilyTypeIds.Add(type.InstanceId().IntegerValue);
                else
                    foreach (RevitElement type in _typeList.Items)
                        result.FamilyTypeIds.Add(type.InstanceId().IntegerValue);
            }
            if (getElements)
                result.ElementIds = this.GetElementIds(selectedOnly);

            return result;
        }

        /// <summary>
        /// All three lists are cleared first, so a second call replaces the contents instead of
        /// appending to them.
        /// </summary>
        internal void SetDocumentAndCollection(Document document, ElementCollection elementCollection)
        {
            _categoryList.Items.Clear();
            _typeList.Items.Clear();
            _elementList.Items.Clear();

            foreach (var category in elementCollection.GetCategories(document))
                _categoryList.Items.Add(category);

            foreach (var type in elementCollection.GetTypes(document))
                _typeList.Items.Add(type);

            foreach (var instance in elementCollection.GetInstances(document))
                _elementList.Items.Add(instance);

            // Raised once, after all three lists are filled, rather than once per list.
            SelectionChanged?.Invoke(this, new EventArgs());

        }

        /// <summary>
        /// Each element is compared by integer id against the ids listed when the call starts, so
        /// elements already shown are skipped.
        /// </summary>
        internal void AddRevitElements(IEnumerable<RevitElement> elements)
        {
            var ids = this.GetElementIds();
            foreach (RevitElement element in elements)
            {
                if (!ids.Contains(element.InstanceId().IntegerValue))
                    _elementList.Items.Add(element);
            }
            SelectionChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Reads the integer ids from the element list, from every item or only from the
        /// highlighted ones.
        /// </summary>
        private List<int> GetElementIds(bool selectedObly = false)
        {
            var result = new List<int>();

            if (selectedObly)
            {
                foreach (RevitElement instance in _elementList.SelectedItems)
                    result.Add(instance.InstanceId().IntegerValue);

            }
            else
            {
                foreach (RevitElement instance in _elementList.Items)
                    result.Add(instance.InstanceId().IntegerValue);
            }
            return result;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Shared by all three "..." buttons: the sender decides the target list, and the element
        /// button matches neither flag, so it falls through to the element branch.
        /// </summary>
        private void ChooseFrom_Click(object sender, EventArgs e)
        {
            try
            {
                var button = sender as System.Windows.Forms.Button;
                bool category = button == _chooseCategoryButton;
                bool type = button == _chooseTypeButton;
                Document document = Common.GetSelectedDocument(true);

                if (document != null)
                {
                    // A full snapshot of every id in all three lists serves as the duplicate
                    // check, so an item already listed is not added again.
                    var collection = this.CreateCollection(false, true, true, true);

                    foreach (ElementId id in SelectionTools.GetSelectedElementIds(this, new GenericElementSelectionFilter(), Invariant.Resources.ClickDocumentObjectTip))
                    {
                        var element = document.GetElement(id);

                        if (category)
                        {
                            // The ids of new picks are added to the snapshot as well, so two
                            // picked elements of the same category add it only once.
                            if (!collection.CategoryIds.Contains(element.Category.Id.IntegerValue))
                            {
                                collection.CategoryIds.Add(element.Category.Id.IntegerValue);
                                _categoryList.Items.Add(element.Category);
                            }
                        }
                        else if (type)
                        {
                            if (!collection.FamilyTypeIds.Contains(element.GetTypeId().IntegerValue))
                            {
                                collection.FamilyTypeIds.Add(element.GetTypeId().IntegerValue);
                                // The type element is fetched by id and wrapped in a RevitElement,
                                // matching the RevitElement items that CreateCollection reads from
                                // the type list.
                                _typeList.Items.Add(new RevitElement(document.GetElement(element.GetTypeId())));
                            }
                        }
                        else
                        {
                            if (!collection.ElementIds.Contains(element.Id.IntegerValue))
                            {
                                collection.ElementIds.Add(element.Id.IntegerValue);
                                _elementList.Items.Add(new RevitElement(element));
                            }
                        }
                    }
                    SelectionChanged?.Invoke(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                Common.ShowExceptionMessage(ex, Invariant.Resources.ExceptionSource_Controls_ElementCollectionInterface, this);
            }
        }

        private void ListBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                var listbox = sender as System.Windows.Forms.ListBox;

                // The Delete key removes items only when at least one is highlighted.
                if (e.KeyCode == Keys.Delete && listbox.SelectedIndices.Count > 0)
                    this.RemoveItems(listbox);
            }
            catch { }
        }
        private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // SourceControl is the list box that was right-clicked, because all three lists
                // share this one menu.
                var listbox = (_contextMenu.SourceControl as System.Windows.Forms.ListBox);
                // Cancelling keeps the menu closed when nothing is highlighted, so Select and
                // Remove always act on at least one item.
                if (listbox.SelectedItems.Count == 0)
                    e.Cancel = true;
            }
            catch { }
        }

        private void Remove_Click(object sender, EventArgs e)
        {
            try
            {
                this.RemoveItems((_contextMenu.SourceControl as System.Windows.Forms.ListBox));
            }
            catch { }
        }

        private void SelectInModel_Click(object sender, EventArgs e)
        {
            try
            {
                var listbox = (_contextMenu.SourceControl as System.Windows.Forms.ListBox);
                // Only the flag for the right-clicked list is true, so only that list's
                // highlighted items go into the collection passed to SelectElements.
                ElementSelection.SelectElements(this.CreateCollection(true, listbox == _categoryList, listbox == _typeList, listbox == _elementList), Invariant.Resources.NoElementsSelected);
            }
            catch { }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Removes items from the last selected index to the first, so each removal leaves the
        /// lower indices still to visit unchanged. With items 1 and 3 selected, 3 goes first and
        /// then 1; going forwards would remove 1 first and then stop with 3 still listed.
        /// </summary>
        private void RemoveItems(System.Windows.Forms.ListBox listbox)
        {
            for (int i = listbox.SelectedIndices.Count - 1; i > -1; i--)
                listbox.Items.RemoveAt(listbox.SelectedIndices[i]);

            SelectionChanged?.Invoke(this, new EventArgs());
        }

        #endregion

        #region Clean up

        /// <summary>
        /// Disposes the designer's component container, which owns the context menu, before the
        /// base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout. The three lists share one context menu and one KeyUp handler, show
        /// each item's Name and sort their items, and the three buttons share ChooseFrom_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementCollectionInterface));
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._categoryLabel = new System.Windows.Forms.Label();
            this._typeLabel = new System.Windows.Forms.Label();
            this._chooseCategoryButton = new System.Windows.Forms.Button();
            this._chooseTypeButton = new System.Windows.Forms.Button();
            this._typeList = new System.Windows.Forms.ListBox();
            this._contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._selectInModelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._removeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._categoryList = new System.Windows.Forms.ListBox();
            this._elementLabel = new System.Windows.Forms.Label();
            this._chooseElementButton = new System.Windows.Forms.Button();
            this._elementList = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainer)).BeginInit();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this._contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // _splitContainer
            // 
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.Location = new System.Drawing.Point(0, 0);
            this._splitContainer.Margin = new System.Windows.Forms.Padding(0);
            this._splitContainer.Name = "_splitContainer";
            this._splitContainer.Panel1.Controls.Add(this._categoryLabel);
            this._splitContainer.Panel1.Controls.Add(this._typeLabel);
            this._splitContainer.Panel1.Controls.Add(this._chooseCategoryButton);
            this._splitContainer.Panel1.Controls.Add(this._chooseTypeButton);
            this._splitContainer.Panel1.Controls.Add(this._typeList);
            this._splitContainer.Panel1.Controls.Add(this._categoryList);
            this._splitContainer.Panel1MinSize = 260;
            this._splitContainer.Panel2.Controls.Add(this._elementLabel);
            this._splitContainer.Panel2.Controls.Add(this._chooseElementButton);
            this._splitContainer.Panel2.Controls.Add(this._elementList);
            this._splitContainer.Panel2MinSize = 120;
            this._splitContainer.Size = new System.Drawing.Size(400, 120);
            this._splitContainer.SplitterDistance = 260;
            this._splitContainer.TabIndex = 18;
            // 
            // _categoryLabel
            // 
            this._categoryLabel.AutoSize = true;
            this._categoryLabel.Location = new System.Drawing.Point(3, 11);
            this._categoryLabel.Name = "_categoryLabel";
            this._categoryLabel.Size = new System.Drawing.Size(60, 13);
            this._categoryLabel.TabIndex = 16;
            this._categoryLabel.Text = "Categories";
            // 
            // _typeLabel
            // 
            this._typeLabel.AutoSize = true;
            this._typeLabel.Location = new System.Drawing.Point(148, 11);
            this._typeLabel.Name = "_typeLabel";
            this._typeLabel.Size = new System.Drawing.Size(71, 13);
            this._typeLabel.TabIndex = 16;
            this._typeLabel.Text = "Family Types";
            // 
            // _chooseCategoryButton
            // 
            this._chooseCategoryButton.Location = new System.Drawing.Point(114, 3);
            this._chooseCategoryButton.Name = "_chooseCategoryButton";
            this._chooseCategoryButton.Size = new System.Drawing.Size(28, 28);
            this._chooseCategoryButton.TabIndex = 12;
            this._chooseCategoryButton.Text = "...";
            this._chooseCategoryButton.UseVisualStyleBackColor = true;
            this._chooseCategoryButton.Click += new System.EventHandler(this.ChooseFrom_Click);
            // 
            // _chooseTypeButton
            // 
            this._chooseTypeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._chooseTypeButton.Location = new System.Drawing.Point(229, 3);
            this._chooseTypeButton.Name = "_chooseTypeButton";
            this._chooseTypeButton.Size = new System.Drawing.Size(28, 28);
            this._chooseTypeButton.TabIndex = 12;
            this._chooseTypeButton.Text = "...";
            this._chooseTypeButton.UseVisualStyleBackColor = true;
            this._chooseTypeButton.Click += new System.EventHandler(this.ChooseFrom_Click);
            // 
            // _typeList
            // 
            this._typeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._typeList.ContextMenuStrip = this._contextMenu;
            this._typeList.DisplayMember = "Name";
            this._typeList.FormattingEnabled = true;
            this._typeList.Location = new System.Drawing.Point(147, 36);
            this._typeList.Name = "_typeList";
            this._typeList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._typeList.Size = new System.Drawing.Size(110, 82);
            this._typeList.Sorted = true;
            this._typeList.TabIndex = 0;
            this._typeList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ListBox_KeyUp);
            // 
            // _contextMenu
            // 
            this._contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._selectInModelMenuItem,
            this._removeMenuItem});
            this._contextMenu.Name = "_contextMenu";
            this._contextMenu.Size = new System.Drawing.Size(108, 48);
            this._contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Opening);
            // 
            // _selectInModelMenuItem
            // 
            this._selectInModelMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("_selectInModelMenuItem.Image")));
            this._selectInModelMenuItem.Name = "_selectInModelMenuItem";
            this._selectInModelMenuItem.Size = new System.Drawing.Size(107, 22);
            this._selectInModelMenuItem.Text = "Select";
            this._selectInModelMenuItem.Click += new System.EventHandler(this.SelectInModel_Click);
            // 
            // _removeMenuItem
            // 
            this._removeMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("_removeMenuItem.Image")));
            this._removeMenuItem.Name = "_removeMenuItem";
            this._removeMenuItem.Size = new System.Drawing.Size(107, 22);
            this._removeMenuItem.Text = "Remove";
            this._removeMenuItem.Click += new System.EventHandler(this.Remove_Click);
            // 
            // _categoryList
            // 
            this._categoryList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this._categoryList.ContextMenuStrip = this._contextMenu;
            this._categoryList.DisplayMember = "Name";
            this._categoryList.FormattingEnabled = true;
            this._categoryList.Location = new System.Drawing.Point(0, 36);
            this._categoryList.Name = "_categoryList";
            this._categoryList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._categoryList.Size = new System.Drawing.Size(141, 82);
            this._categoryList.Sorted = true;
            this._categoryList.TabIndex = 0;
            this._categoryList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ListBox_KeyUp);
            // 
            // _elementLabel
            // 
            this._elementLabel.AutoSize = true;
            this._elementLabel.Location = new System.Drawing.Point(3, 11);
            this._elementLabel.Name = "_elementLabel";
            this._elementLabel.Size = new System.Drawing.Size(53, 13);
            this._elementLabel.TabIndex = 16;
            this._elementLabel.Text = "Elements";
            // 
            // _chooseElementButton
            // 
            this._chooseElementButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._chooseElementButton.Location = new System.Drawing.Point(108, 3);
            this._chooseElementButton.Name = "_chooseElementButton";
            this._chooseElementButton.Size = new System.Drawing.Size(28, 28);
            this._chooseElementButton.TabIndex = 12;
            this._chooseElementButton.Text = "...";
            this._chooseElementButton.UseVisualStyleBackColor = true;
            this._chooseElementButton.Click += new System.EventHandler(this.ChooseFrom_Click);
            // 
            // _elementList
            // 
            this._elementList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._elementList.ContextMenuStrip = this._contextMenu;
            this._elementList.DisplayMember = "Name";
            this._elementList.FormattingEnabled = true;
            this._elementList.Location = new System.Drawing.Point(2, 36);
            this._elementList.Name = "_elementList";
            this._elementList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._elementList.Size = new System.Drawing.Size(134, 82);
            this._elementList.Sorted = true;
            this._elementList.TabIndex = 0;
            this._elementList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ListBox_KeyUp);
            // 
            // ElementCollectionInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._splitContainer);
            this.MinimumSize = new System.Drawing.Size(400, 120);
            this.Name = "ElementCollectionInterface";
            this.Size = new System.Drawing.Size(400, 120);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel1.PerformLayout();
            this._splitContainer.Panel2.ResumeLayout(false);
            this._splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainer)).EndInit();
            this._splitContainer.ResumeLayout(false);
            this._contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
