/*
 * Shows a dialog that collects the options for creating elements of one Revit built-in category,
 * and returns them through read-only properties. The constructor checks its arguments and builds
 * the controls. SetupDialog then sets the title, which controls are visible and what the
 * drop-downs hold for that category, and throws for any category it has no case for. When OK is
 * clicked, RunButtonAction reads the controls for the same category. If input is missing it shows
 * a task dialog and keeps the form open; otherwise it stores the results and closes with
 * DialogResult.OK.
 */
namespace TELBEZO.RET.SpreadsheetLink
{
  using Autodesk.Revit.DB;
  using Autodesk.Revit.UI;
  using System;
  using System.Windows.Forms;

  internal partial class FormCreateElement : Form
  {
    /// <summary>
    /// Set only in the constructor. Both SetupDialog and RunButtonAction switch on this value, so a
    /// category added to one switch needs a matching case in the other.
    /// </summary>
    private readonly BuiltInCategory myCategory = BuiltInCategory.INVALID;
    private int count;
    private Phase phase;
    private Level level;
    private FamilySymbol titleblock;
    private string materialName;
    private bool titleblocksLoaded;
    private bool levelsLoaded;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonRun;
    private System.Windows.Forms.NumericUpDown numericUpDownCount;
    private System.Windows.Forms.Label labelCount;
    private System.Windows.Forms.CheckBox checkBoxOverwriteLevels;
    private System.Windows.Forms.ComboBox comboBoxLevel;
    private System.Windows.Forms.Label labelPlacedLevel;
    private System.Windows.Forms.ComboBox comboBoxPhase;
    private System.Windows.Forms.Label labelStatus;
    private System.Windows.Forms.CheckBox checkBoxInsertYN;
    private System.Windows.Forms.TextBox textBoxMaterialName;

    /// <summary>
    /// Written from the numeric box at the start of each OK click, before any validation, so it
    /// keeps the last attempted value even when validation fails and the form stays open.
    /// </summary>
    internal int Count
    {
      get { return this.count; }
      private set { this.count = value; }
    }

    internal Phase Phase
    {
      get { return this.phase; }
      private set
      {
        this.phase = value;
      }
    }

    internal Level Level
    {
      get { return this.level; }
      private set
      {
        this.level = value;
      }
    }

    internal FamilySymbol Titleblock
    {
      get { return this.titleblock; }
      private set
      {
        this.titleblock = value;
      }
    }

    internal string MaterialName
    {
      get { return this.materialName; }
      private set
      {
        this.materialName = value;
      }
    }

    /// <summary>
    /// Written only in the sheet case of RunButtonAction, where it copies the overwrite checkbox.
    /// </summary>
    internal bool TitleblocksLoaded
    {
      get { return this.titleblocksLoaded; }
      private set
      {
        this.titleblocksLoaded = value;
      }
    }

    /// <summary>
    /// Updated each time the insert checkbox changes, not on OK, so it holds the last toggle even
    /// if the dialog is cancelled.
    /// </summary>
    internal bool LevelsLoaded
    {
      get { return this.levelsLoaded; }
      private set
      {
        this.levelsLoaded = value;
      }
    }

    /// <summary>
    /// InitializeComponent runs first so that the controls exist before any argument check or
    /// property change touches them. When showLoaded is true a count must be supplied, because it
    /// becomes the hidden numeric value.
    /// </summary>
    internal FormCreateElement(BuiltInCategory category, int? count, bool showLoaded)
    {
      this.InitializeComponent();

      if (category == BuiltInCategory.INVALID)
      {
        throw new ArgumentNullException("category");
      }
      if (showLoaded && count == null)
      {
        throw new ArgumentNullException("count");
      }

      // Maximum must be raised before Value is assigned, because NumericUpDown throws when Value
      // is outside Minimum..Maximum.
      this.numericUpDownCount.Maximum = decimal.MaxValue;
      this.myCategory = category;

      // show Inserting loaded options
      this.checkBoxInsertYN.Visible = showLoaded;
      if (showLoaded)
      {
        this.labelCount.Visible = false;
        this.numericUpDownCount.Visible = false;
        // Clamped to the designer Minimum of 1, so a count of 0 becomes 1 instead of throwing.
        this.numericUpDownCount.Value = Math.Max(this.numericUpDownCount.Minimum, count.Value);
      }

      this.SetupDialog(category, count);
    }

    /// <summary>
    /// The title set in each case is replaced later when a count is given. Phases fill
    /// comboBoxPhase for every category except sheets.
    /// </summary>
    private void SetupDialog(BuiltInCategory category, int? count)
    {
      string cat = string.Empty;
      switch (category)
      {
        case BuiltInCategory.OST_Rooms:
          this.Text = Strings.Views_InsertAll;
          cat = "Levels";
          break;
        case BuiltInCategory.OST_MEPSpaces:
          this.Text = Strings.Sheets_InsertAll;
          cat = "Sheets";
          break;
        case BuiltInCategory.OST_HVAC_Zones:
          this.Text = Strings.Sheets_Create;
          cat = "Sheets";
          this.labelPlacedLevel.Visible = true;
          this.comboBoxLevel.Visible = true;

          // populate level drop-down
          var lvls = LevelFunctions.GetLevelsNotPlaced(Common.Doc);
          foreach (Level lvl in lvls)
          {
            var item = new ComboBoxItem(lvl.Name, lvl);
            this.comboBoxLevel.Items.Add(item);
          }
          break;
        // For sheets, comboBoxPhase holds titleblocks instead of phases, and the phase loop below
        // is skipped, so that combo contains only titleblocks.
        case BuiltInCategory.OST_Sheets:
          this.Text = Strings.Sheets_InsertAll;
          cat = "Titleblocks";
          this.labelStatus.Text = Strings.Sheets_InsertYN;
          this.checkBoxOverwriteLevels.Visible = true;

          // populate titleblock drop-down
          var tbs = TitleblockFunctions.GetTitleblocks(Common.Doc);
          foreach (FamilySymbol tb in tbs)
          {
            var item = new ComboBoxItem(tb.Name, tb);
            this.comboBoxPhase.Items.Add(item);
          }
          break;
        case BuiltInCategory.OST_Materials:
          this.Text = Strings.Materials_InsertAll;
          cat = "Materials";
          this.labelStatus.Text = Strings.Materials_InsertYN;
          this.comboBoxPhase.Visible = false;
          this.textBoxMaterialName.Visible = true;
          break;
        default:
          {
            // The category lookup is wrapped in a try, so a failed lookup still produces the
            // exception, just without the category name in the message.
            Category rvtCat = null;
            try
            {
              rvtCat = CategoryFunctions.GetCategory(Common.Doc, category);
            }
            catch { }

            string msg = string.Empty;
            if (rvtCat != null)
            {
              msg = string.Format("Category '{1}' is missing support code in {0}.", Strings.CategorySpecialization, rvtCat.Name);
            }
            else
            {
              msg = string.Format("Category is missing support code in {0}.", Strings.CategorySpecialization);
            }

            throw new Exception(msg);
          }
      }

      // A supplied count overrides the case title; for example, sheets with count 3 gives "Create
      // Sheets (3)".
      if (count != null)
      {
        string title = string.Format("Create {0} ({1})", cat, count);
        this.Text = title;
      }

      if (category != BuiltInCategory.OST_Sheets)
      {
        foreach (Phase phase in Common.Doc.Phases)
        {
          var item = new ComboBoxItem(phase.Name, phase);
          this.comboBoxPhase.Items.Add(item);
        }
      }
    }

    /// <summary>
    /// Any exception from reading or validating input goes to the shared handler, and the form
    /// stays open.
    /// </summary>
    private void OnButtonRunClick(object sender, EventArgs e)
    {
      try
      {
        this.RunButtonAction();
      }
      catch (Exception ex)
      {
        Common.ExceptionHandler(ex, Strings.ErrorCreatingElement, this);
      }
    }

    private void RunButtonAction()
    {
      // set count
      int count = Convert.ToInt32(this.numericUpDownCount.Value);
      this.Count= count;

      Phase phase;
      Level level;
      switch (this.myCategory)
      {
        case BuiltInCategory.OST_Rooms:
        case BuiltInCategory.OST_MEPSpaces:
          {
            if (this.comboBoxPhase.SelectedItem == null)
            {
              TaskDialog.Show(Strings.InputError, Strings.Views_InsertYN, TaskDialogCommonButtons.Ok);
              return;
            }

            // The cast relies on SetupDialog having added each phase as a ComboBoxItem wrapping a
            // Phase.
            phase = (Phase)((ComboBoxItem)this.comboBoxPhase.SelectedItem).Value;
            this.Phase = phase;
          }
          break;
        case BuiltInCategory.OST_HVAC_Zones:
          {
            if (this.comboBoxPhase.SelectedItem == null)
            {
              TaskDialog.Show(Strings.InputError, Strings.Sheets_SelectStatus, TaskDialogCommonButtons.Ok);
              return;
            }

            if (this.comboBoxLevel.SelectedItem == null)
            {
              TaskDialog.Show(Strings.InputError, Strings.Sheets_SelectLevel, TaskDialogCommonButtons.Ok);
              return;
            }

            phase = (Phase)((ComboBoxItem)this.comboBoxPhase.SelectedItem).Value;
            this.Phase = phase;

            level = (Level)((ComboBoxItem)this.comboBoxLevel.SelectedItem).Value;
            this.Level = level;
          }
          break;
        // When overwrite is checked, the titleblock is not read, so Titleblock keeps its earlier
        // value, which is null if it was never set.
        case BuiltInCategory.OST_Sheets:
          // Update Yes/No
          this.TitleblocksLoaded = this.checkBoxOverwriteLevels.Checked;
          if (this.checkBoxOverwriteLevels.Checked) // insert Yes/No
          {
            break;
          }
          else if (this.comboBoxPhase.SelectedItem == null)
          {
            TaskDialog.Show(Strings.InputError, Strings.Sheets_SelectTitleblock, TaskDialogCommonButtons.Ok);
            return;
          }

          // Here comboBoxPhase holds FamilySymbol items, as filled by the sheet case of
          // SetupDialog.
          var titleblock = (FamilySymbol)((ComboBoxItem)this.comboBoxPhase.SelectedItem).Value;
          this.Titleblock = titleblock;
          break;
        case BuiltInCategory.OST_Materials:
          // custom material name
          string materialName = this.textBoxMaterialName.Text;
          if (string.IsNullOrWhiteSpace(materialName))
          {
            TaskDialog.Show(Strings.Materials_Custom, Strings.Materials_Error);
            return;
          }
          // A name that already exists in the document is rejected and the form stays open, so the
          // user can edit it.
          if (MaterialFunctions.NameExists(Common.Doc, materialName))
          {
            string msg = string.Format(Strings.Materials_Duplicate, materialName);
            TaskDialog.Show(Strings.Materials_Create, msg);
            return;
          }
          this.MaterialName = materialName;
          break;
      }

      // This is reached only after the current category's checks pass, or for the sheet path with
      // overwrite checked.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void OnCheckBoxInsertChanged(object sender, EventArgs e)
    {
      try
      {
        this.LevelsLoaded = this.checkBoxInsertYN.Checked;
      }
      catch (Exception ex)
      {
        Common.ExceptionHandler(ex, this);
      }
    }

    /// <summary>
    /// Disabling the combo while overwrite is checked matches RunButtonAction, which skips the
    /// titleblock selection in that state.
    /// </summary>
    private void OnCheckBoxOverwriteChanged(object sender, EventArgs e)
    {
      try
      {
        this.comboBoxPhase.Enabled = !this.checkBoxOverwriteLevels.Checked;
      }
      catch (Exception ex)
      {
        Common.ExceptionHandler(ex, this);
      }
    }

    /// <summary>
    /// The designer also gives buttonCancel a DialogResult of Cancel and makes it the form's
    /// CancelButton, so Escape and this click both end in Cancel.
    /// </summary>
    private void OnButtonCancelClick(object sender, EventArgs e)
    {
      try
      {
        this.DialogResult = DialogResult.Cancel;
        this.Close();
      }
      catch (Exception ex)
      {
        Common.ExceptionHandler(ex, this);
      }
    }

    /// <summary>
    /// Disposes the designer container only on explicit disposal, then lets the base Form release
    /// the controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the count box starts at Minimum 1 and Value 1. The level, overwrite, insert
    /// and material controls start hidden until SetupDialog or the constructor shows them.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreateElement));
      this.numericUpDownCount = new System.Windows.Forms.NumericUpDown();
      this.labelCount = new System.Windows.Forms.Label();
      this.checkBoxOverwriteLevels = new System.Windows.Forms.CheckBox();
      this.comboBoxLevel = new System.Windows.Forms.ComboBox();
      this.labelPlacedLevel = new System.Windows.Forms.Label();
      this.comboBoxPhase = new System.Windows.Forms.ComboBox();
      this.labelStatus = new System.Windows.Forms.Label();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonRun = new System.Windows.Forms.Button();
      this.checkBoxInsertYN = new System.Windows.Forms.CheckBox();
      this.textBoxMaterialName = new System.Windows.Forms.TextBox();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCount)).BeginInit();
      this.SuspendLayout();
      // 
      // numericUpDownCount
      // 
      this.numericUpDownCount.Location = new System.Drawing.Point(125, 19);
      this.numericUpDownCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDownCount.Name = "numericUpDownCount";
      this.numericUpDownCount.Size = new System.Drawing.Size(70, 20);
      this.numericUpDownCount.TabIndex = 1;
      this.numericUpDownCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // labelCount
      // 
      this.labelCount.AutoSize = true;
      this.labelCount.Location = new System.Drawing.Point(12, 21);
      this.labelCount.Name = "labelCount";
      this.labelCount.Size = new System.Drawing.Size(107, 13);
      this.labelCount.TabIndex = 0;
      this.labelCount.Text = "Create elements Qty:";
      // 
      // checkBoxOverwriteLevels
      // 
      this.checkBoxOverwriteLevels.AutoSize = true;
      this.checkBoxOverwriteLevels.Location = new System.Drawing.Point(86, 75);
      this.checkBoxOverwriteLevels.Name = "checkBoxOverwriteLevels";
      this.checkBoxOverwriteLevels.Size = new System.Drawing.Size(103, 17);
      this.checkBoxOverwriteLevels.TabIndex = 7;
      this.checkBoxOverwriteLevels.Text = "Overwrite levels";
      this.checkBoxOverwriteLevels.UseVisualStyleBackColor = true;
      this.checkBoxOverwriteLevels.Visible = false;
      this.checkBoxOverwriteLevels.CheckedChanged += new System.EventHandler(this.OnCheckBoxOverwriteChanged);
      // 
      // comboBoxLevel
      // 
      this.comboBoxLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxLevel.FormattingEnabled = true;
      this.comboBoxLevel.Location = new System.Drawing.Point(86, 73);
      this.comboBoxLevel.Name = "comboBoxLevel";
      this.comboBoxLevel.Size = new System.Drawing.Size(341, 21);
      this.comboBoxLevel.Sorted = true;
      this.comboBoxLevel.TabIndex = 6;
      this.comboBoxLevel.Visible = false;
      // 
      // labelPlacedLevel
      // 
      this.labelPlacedLevel.AutoSize = true;
      this.labelPlacedLevel.Location = new System.Drawing.Point(12, 76);
      this.labelPlacedLevel.Name = "labelPlacedLevel";
      this.labelPlacedLevel.Size = new System.Drawing.Size(42, 13);
      this.labelPlacedLevel.TabIndex = 5;
      this.labelPlacedLevel.Text = "Placed level:";
      this.labelPlacedLevel.Visible = false;
      // 
      // comboBoxPhase
      // 
      this.comboBoxPhase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.comboBoxPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxPhase.FormattingEnabled = true;
      this.comboBoxPhase.Location = new System.Drawing.Point(86, 46);
      this.comboBoxPhase.Name = "comboBoxPhase";
      this.comboBoxPhase.Size = new System.Drawing.Size(341, 21);
      this.comboBoxPhase.Sorted = true;
      this.comboBoxPhase.TabIndex = 3;
      // 
      // labelStatus
      // 
      this.labelStatus.AutoSize = true;
      this.labelStatus.Location = new System.Drawing.Point(12, 49);
      this.labelStatus.Name = "labelStatus";
      this.labelStatus.Size = new System.Drawing.Size(46, 13);
      this.labelStatus.TabIndex = 2;
      this.labelStatus.Text = "Status:";
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(352, 107);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 10;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
      // 
      // buttonRun
      // 
      this.buttonRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonRun.Location = new System.Drawing.Point(271, 107);
      this.buttonRun.Name = "buttonRun";
      this.buttonRun.Size = new System.Drawing.Size(75, 23);
      this.buttonRun.TabIndex = 9;
      this.buttonRun.Text = "OK";
      this.buttonRun.UseVisualStyleBackColor = true;
      this.buttonRun.Click += new System.EventHandler(this.OnButtonRunClick);
      // 
      // checkBoxInsertYN
      // 
      this.checkBoxInsertYN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.checkBoxInsertYN.AutoSize = true;
      this.checkBoxInsertYN.Location = new System.Drawing.Point(15, 111);
      this.checkBoxInsertYN.Name = "checkBoxInsertYN";
      this.checkBoxInsertYN.Size = new System.Drawing.Size(231, 17);
      this.checkBoxInsertYN.TabIndex = 8;
      this.checkBoxInsertYN.Text = "Insert all placed with titleblock (Using load?)";
      this.checkBoxInsertYN.UseVisualStyleBackColor = true;
      this.checkBoxInsertYN.Visible = false;
      this.checkBoxInsertYN.CheckedChanged += new System.EventHandler(this.OnCheckBoxInsertChanged);
      // 
      // textBoxMaterialName
      // 
      this.textBoxMaterialName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxMaterialName.Location = new System.Drawing.Point(86, 45);
      this.textBoxMaterialName.Name = "textBoxMaterialName";
      this.textBoxMaterialName.Size = new System.Drawing.Size(329, 20);
      this.textBoxMaterialName.TabIndex = 4;
      this.textBoxMaterialName.Visible = false;
      // 
      // FormCreateElement
      // 
      this.AcceptButton = this.buttonRun;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(439, 142);
      this.Controls.Add(this.textBoxMaterialName);
      this.Controls.Add(this.numericUpDownCount);
      this.Controls.Add(this.checkBoxInsertYN);
      this.Controls.Add(this.labelCount);
      this.Controls.Add(this.buttonRun);
      this.Controls.Add(this.checkBoxOverwriteLevels);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.comboBoxLevel);
      this.Controls.Add(this.labelPlacedLevel);
      this.Controls.Add(this.comboBoxPhase);
      this.Controls.Add(this.labelStatus);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(455, 180);
      this.Name = "FormCreateElement";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Create Element";
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCount)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
