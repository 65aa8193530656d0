using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class AdjustViewsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region ========== Methods ==========

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdjustViewsForm));
            this.MainToolStrip = new System.Windows.Forms.ToolStrip();
            this.MainMenuDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.HiddenMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.HiddenMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.HiddenMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.HiddenMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.HiddenMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.HiddenMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.HiddenMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.HiddenMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.AdvancedOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.OptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NewsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WebsiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UpdatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChangeLicenseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HiddenToolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.HiddenToolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.HiddenToolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.HiddenToolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.HiddenToolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.HiddenToolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.HiddenToolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.AdvancedOptionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.OptionsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.NewsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.HelpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.AboutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.MainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.ViewshapeLayerLabel = new System.Windows.Forms.Label();
            this.SelectedProfileViewsLabel = new System.Windows.Forms.Label();
            this.ViewshapeLayersRefreshButton = new System.Windows.Forms.Button();
            this.ViewshapeLayerComboBox = new System.Windows.Forms.ComboBox();
            this.AdjustmentCenteredRadioButton = new System.Windows.Forms.RadioButton();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.CancelFormButton = new System.Windows.Forms.Button();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.AdjustViewProfileHeightsCheckBox = new System.Windows.Forms.CheckBox();
            this.AdjustHeightsPanel = new System.Windows.Forms.Panel();
            this.CenteredPanel = new System.Windows.Forms.Panel();
            this.CenteredUpOrDownTextBox = new System.Windows.Forms.TextBox();
            this.CenteredProfileViewHeightTextBox = new System.Windows.Forms.TextBox();
            this.CenteredUpOrDownLabel = new System.Windows.Forms.Label();
            this.CenteredPressureNetworksCheckBox = new System.Windows.Forms.CheckBox();
            this.CenteredPipeNetworksCheckBox = new System.Windows.Forms.CheckBox();
            this.CenteredLayoutProfilesCheckBox = new System.Windows.Forms.CheckBox();
            this.CenteredAutoDetectHeightCheckBox = new System.Windows.Forms.CheckBox();
            this.CenteredSurfaceProfilesCheckBox = new System.Windows.Forms.CheckBox();
            this.CenteredHeightNoteLabel = new System.Windows.Forms.Label();
            this.CenteredProfileViewHeightLabel = new System.Windows.Forms.Label();
            this.CenteredHighestRadioButton = new System.Windows.Forms.RadioButton();
            this.CenteredMedianRadioButton = new System.Windows.Forms.RadioButton();
            this.CenteredLowestRadioButton = new System.Windows.Forms.RadioButton();
            this.FixedHeightPanel = new System.Windows.Forms.Panel();
            this.FixedHeightLowerElevationsTextBox = new System.Windows.Forms.TextBox();
            this.FixedHeightUpperElevationsTextBox = new System.Windows.Forms.TextBox();
            this.FixedHeightLowerElevationLabel = new System.Windows.Forms.Label();
            this.FixedHeightUpperElevationLabel = new System.Windows.Forms.Label();
            this.AdjustmentMoveUpOrDownfRadioButton = new System.Windows.Forms.RadioButton();
            this.AdjustmentFixedRadioButton = new System.Windows.Forms.RadioButton();
            this.ManualHeightAdjustmentAmountTextBox = new System.Windows.Forms.TextBox();
            this.RoundAdjustmentsCheckBox = new System.Windows.Forms.CheckBox();
            this.StationBufferPanel = new System.Windows.Forms.Panel();
            this.BufferAtStartTextBox = new System.Windows.Forms.TextBox();
            this.BufferAtStartLabel = new System.Windows.Forms.Label();
            this.BufferAtEndLabel = new System.Windows.Forms.Label();
            this.BufferAtEndTextBox = new System.Windows.Forms.TextBox();
            this.MatchPlanViewPanel = new System.Windows.Forms.Panel();
            this.PickProfileViewButton = new System.Windows.Forms.Button();
            this.ManualPlanRadioButton = new System.Windows.Forms.RadioButton();
            this.FirstPlanRadioButton = new System.Windows.Forms.RadioButton();
            this.ProfileViewToMatchLabel = new System.Windows.Forms.Label();
            this.AddStationsBufferCheckBox = new System.Windows.Forms.CheckBox();
            this.MatchPlanViewStationsCheckBox = new System.Windows.Forms.CheckBox();
            this.ProfileViewCountLabel = new System.Windows.Forms.Label();
            this.SelectProfileViewsButton = new System.Windows.Forms.Button();
            this.MainToolStrip.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.AdjustHeightsPanel.SuspendLayout();
            this.CenteredPanel.SuspendLayout();
            this.FixedHeightPanel.SuspendLayout();
            this.StationBufferPanel.SuspendLayout();
            this.MatchPlanViewPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.BackColor = System.Drawing.Color.White;
            this.MainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MainMenuDropDownButton,
            this.HiddenToolStripButton1,
            this.HiddenToolStripButton2,
            this.HiddenToolStripButton3,
            this.HiddenToolStripButton4,
            this.ToolStripSeparator1,
            this.HiddenToolStripButton5,
            this.HiddenToolStripButton6,
            this.HiddenToolStripButton7,
            this.ToolStripSeparator2,
            this.AdvancedOptionsToolStripButton,
            this.ToolStripSeparator3,
            this.OptionsToolStripButton,
            this.NewsToolStripButton,
            this.HelpToolStripButton,
            this.AboutToolStripButton});
            this.MainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.MainToolStrip.Name = "MainToolStrip";
            this.MainToolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.MainToolStrip.Size = new System.Drawing.Size(564, 43);
            this.MainToolStrip.TabIndex = 11;
            this.MainToolStrip.Text = "MainToolStrip";
            // 
            // MainMenuDropDownButton
            // 
            this.MainMenuDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MainMenuDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HiddenMenuItem1,
            this.HiddenMenuItem2,
            this.HiddenMenuItem3,
            this.HiddenMenuItem4,
            this.HiddenMenuItem5,
            this.MenuSeparator1,
            this.HiddenMenuItem6,
            this.HiddenMenuItem7,
            this.HiddenMenuItem8,
            this.MenuSeparator2,
            this.AdvancedOptionsMenuItem,
            this.MenuSeparator3,
            this.OptionsMenuItem,
            this.NewsMenuItem,
            this.AboutMenuItem,
            this.WebsiteMenuItem,
            this.UpdatesMenuItem,
            this.ChangeLicenseMenuItem,
            this.MenuSeparator4,
            this.ExitMenuItem});
            this.MainMenuDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("MainMenuDropDownButton.Image")));
            this.MainMenuDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MainMenuDropDownButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.MainMenuDropDownButton.Name = "MainMenuDropDownButton";
            this.MainMenuDropDownButton.Padding = new System.Windows.Forms.Padding(2);
            this.MainMenuDropDownButton.Size = new System.Drawing.Size(49, 40);
            // 
            // HiddenMenuItem1
            // 
            this.HiddenMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("HiddenMenuItem1.Image")));
            this.HiddenMenuItem1.Name = "HiddenMenuItem1";
            this.HiddenMenuItem1.Size = new System.Drawing.Size(158, 22);
            this.HiddenMenuItem1.Text = "Item 1";
            this.HiddenMenuItem1.ToolTipText = "Item 1";
            this.HiddenMenuItem1.Visible = false;
            // 
            // HiddenMenuItem2
            // 
            this.HiddenMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject("HiddenMenuItem2.Image")));
            this.HiddenMenuItem2.Name = "HiddenMenuItem2";
            this.HiddenMenuItem2.Size = new System.Drawing.Size(158, 22);
            this.HiddenMenuItem2.Text = "Item 2";
            this.HiddenMenuItem2.ToolTipText = "Item 2";
            this.HiddenMenuItem2.Visible = false;
            // 
            // HiddenMenuItem3
            // 
            this.HiddenMenuItem3.Image = ((System.Drawing.Image)(resources.GetObject("HiddenMenuItem3.Image")));
            this.HiddenMenuItem3.Name = "HiddenMenuItem3";
            this.HiddenMenuItem3.Size = new System.Drawing.Size(158, 22);
            this.HiddenMenuItem3.Text = "Item 3";
            this.HiddenMenuItem3.ToolTipText = "Item 3";
            this.HiddenMenuItem3.Visible = false;
            // 
            // HiddenMenuItem4
            // 
            this.HiddenMenuItem4.Name = "HiddenMenuItem4";
            this.HiddenMenuItem4.Size = new System.Drawing.Size(158, 22);
            this.HiddenMenuItem4.Text = "Item 4";
            this.HiddenMenuItem4.ToolTipText = "Item 4";
            this.HiddenMenuItem4.Visible = false;
            // 
            // HiddenMenuItem5
            // 
            this.HiddenMenuItem5.Image = ((System.Drawing.Image)(resources.GetObject("HiddenMenuItem5.Image")));
            this.HiddenMenuItem5.Name = "HiddenMenuItem5";
            this.HiddenMenuItem5.Size = new System.Drawing.Size(158, 22);
            this.HiddenMenuItem5.Text = "Item 5";
            this.HiddenMenuItem5.ToolTipText = "Item 5";
            this.HiddenMenuItem5.Visible = false;
            // 
            // MenuSeparator1
            // 
            this.MenuSeparator1.Name = "MenuSeparator1";
            this.MenuSeparator1.Size = new System.Drawing.Size(155, 6);
            this.MenuSeparator1.Visible = false;
            // 
            // HiddenMenuItem6
            // 
            this.HiddenMenuItem6.Image = ((System.Drawing.Image)(resources.GetObject("HiddenMenuItem6.Image")));
            this.HiddenMenuItem6.Name = "HiddenMenuItem6";
            this.HiddenMenuItem6.Size = new System.Drawing.Size(158, 22);
            this.HiddenMenuItem6.Text = "Item 6";
            this.HiddenMenuItem6.ToolTipText = "Item 6";
            this.HiddenMenuItem6.Visible = false;
            // 
            // HiddenMenuItem7
            // 
            this.HiddenMenuItem7.Image = ((System.Drawing.Image)(resources.GetObject("HiddenMenuItem7.Image")));
            this.HiddenMenuItem7.Name = "HiddenMenuItem7";
            this.HiddenMenuItem7.Size = new System.Drawing.Size(158, 22);
            this.HiddenMenuItem7.Text = "Item 7";
            this.HiddenMenuItem7.ToolTipText = "Item 7";
            this.HiddenMenuItem7.Visible = false;
            // 
            // HiddenMenuItem8
            // 
            this.HiddenMenuItem8.Image = ((System.Drawing.Image)(resources.GetObject("HiddenMenuItem8.Image")));
            this.HiddenMenuItem8.Name = "HiddenMenuItem8";
            this.HiddenMenuItem8.Size = new System.Drawing.Size(158, 22);
            this.HiddenMenuItem8.Text = "Item 8";
            this.HiddenMenuItem8.ToolTipText = "Item 8";
            this.HiddenMenuItem8.Visible = false;
            // 
            // MenuSeparator2
            // 
            this.MenuSeparator2.Name = "MenuSeparator2";
            this.MenuSeparator2.Size = new System.Drawing.Size(155, 6);
            this.MenuSeparator2.Visible = false;
            // 
            // AdvancedOptionsMenuItem
            // 
            this.AdvancedOptionsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("AdvancedOptionsMenuItem.Image")));
            this.AdvancedOptionsMenuItem.Name = "AdvancedOptionsMenuItem";
            this.AdvancedOptionsMenuItem.Size = new System.Drawing.Size(158, 22);
            this.AdvancedOptionsMenuItem.Text = "Advanced";
            this.AdvancedOptionsMenuItem.ToolTipText = "Advanced options";
            this.AdvancedOptionsMenuItem.Click += new System.EventHandler(this.AdvancedOptionsMenuItem_Click);
            // 
            // MenuSeparator3
            // 
            this.MenuSeparator3.Name = "MenuSeparator3";
            this.MenuSeparator3.Size = new System.Drawing.Size(155, 6);
            // 
            // OptionsMenuItem
            // 
            this.OptionsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("OptionsMenuItem.Image")));
            this.OptionsMenuItem.Name = "OptionsMenuItem";
            this.OptionsMenuItem.Size = new System.Drawing.Size(158, 22);
            this.OptionsMenuItem.Text = "Options";
            this.OptionsMenuItem.ToolTipText = "Show options";
            this.OptionsMenuItem.Click += new System.EventHandler(this.OptionsMenuItem_Click);
            // 
            // NewsMenuItem
            // 
            this.NewsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("NewsMenuItem.Image")));
            this.NewsMenuItem.Name = "NewsMenuItem";
            this.NewsMenuItem.Size = new System.Drawing.Size(158, 22);
            this.NewsMenuItem.Text = "News";
            this.NewsMenuItem.Click += new System.EventHandler(this.NewsButton_Click);
            // 
            // AboutMenuItem
            // 
            this.AboutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("AboutMenuItem.Image")));
            this.AboutMenuItem.Name = "AboutMenuItem";
            this.AboutMenuItem.Size = new System.Drawing.Size(158, 22);
            this.AboutMenuItem.Text = "About";
            this.AboutMenuItem.ToolTipText = "About this product";
            this.AboutMenuItem.Click += new System.EventHandler(this.AboutMenuItem_Click);
            // 
            // WebsiteMenuItem
            // 
            this.WebsiteMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("WebsiteMenuItem.Image")));
            this.WebsiteMenuItem.Name = "WebsiteMenuItem";
            this.WebsiteMenuItem.Size = new System.Drawing.Size(158, 22);
            this.WebsiteMenuItem.Text = "Website";
            this.WebsiteMenuItem.Click += new System.EventHandler(this.WebsiteMenuItem_Click);
            // 
            // UpdatesMenuItem
            // 
            this.UpdatesMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("UpdatesMenuItem.Image")));
            this.UpdatesMenuItem.Name = "UpdatesMenuItem";
            this.UpdatesMenuItem.Size = new System.Drawing.Size(158, 22);
            this.UpdatesMenuItem.Text = "Check for Updates";
            this.UpdatesMenuItem.Click += new System.EventHandler(this.UpdatesMenuItem_Click);
            // 
            // ChangeLicenseMenuItem
            // 
            this.ChangeLicenseMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ChangeLicenseMenuItem.Image")));
            this.ChangeLicenseMenuItem.Name = "ChangeLicenseMenuItem";
            this.ChangeLicenseMenuItem.Size = new System.Drawing.Size(158, 22);
            this.ChangeLicenseMenuItem.Text = "Change License";
            this.ChangeLicenseMenuItem.ToolTipText = "Change the licensing used by this product";
            this.ChangeLicenseMenuItem.Click += new System.EventHandler(this.ChangeLicenseMenuItem_Click);
            // 
            // MenuSeparator4
            // 
            this.MenuSeparator4.Name = "MenuSeparator4";
            this.MenuSeparator4.Size = new System.Drawing.Size(155, 6);
            // 
            // ExitMenuItem
            // 
            this.ExitMenuItem.Name = "ExitMenuItem";
            this.ExitMenuItem.Size = new System.Drawing.Size(158, 22);
            this.ExitMenuItem.Text = "Exit";
            this.ExitMenuItem.ToolTipText = "Close this window";
            this.ExitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
            // 
            // HiddenToolStripButton1
            // 
            this.HiddenToolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("HiddenToolStripButton1.Image")));
            this.HiddenToolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HiddenToolStripButton1.Name = "HiddenToolStripButton1";
            this.HiddenToolStripButton1.Size = new System.Drawing.Size(51, 40);
            this.HiddenToolStripButton1.Text = "Item 1";
            this.HiddenToolStripButton1.Visible = false;
            // 
            // HiddenToolStripButton2
            // 
            this.HiddenToolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("HiddenToolStripButton2.Image")));
            this.HiddenToolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HiddenToolStripButton2.Name = "HiddenToolStripButton2";
            this.HiddenToolStripButton2.Size = new System.Drawing.Size(56, 40);
            this.HiddenToolStripButton2.Text = "Item 2";
            this.HiddenToolStripButton2.Visible = false;
            // 
            // HiddenToolStripButton3
            // 
            this.HiddenToolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("HiddenToolStripButton3.Image")));
            this.HiddenToolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HiddenToolStripButton3.Name = "HiddenToolStripButton3";
            this.HiddenToolStripButton3.Size = new System.Drawing.Size(51, 40);
            this.HiddenToolStripButton3.Text = "Item 3";
            this.HiddenToolStripButton3.Visible = false;
            // 
            // HiddenToolStripButton4
            // 
            this.HiddenToolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("HiddenToolStripButton4.Image")));
            this.HiddenToolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HiddenToolStripButton4.Name = "HiddenToolStripButton4";
            this.HiddenToolStripButton4.Size = new System.Drawing.Size(52, 40);
            this.HiddenToolStripButton4.Text = "Item 5";
            this.HiddenToolStripButton4.Visible = false;
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 43);
            this.ToolStripSeparator1.Visible = false;
            // 
            // HiddenToolStripButton5
            // 
            this.HiddenToolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("HiddenToolStripButton5.Image")));
            this.HiddenToolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HiddenToolStripButton5.Name = "HiddenToolStripButton5";
            this.HiddenToolStripButton5.Size = new System.Drawing.Size(46, 40);
            this.HiddenToolStripButton5.Text = "Item 6";
            this.HiddenToolStripButton5.Visible = false;
            // 
            // HiddenToolStripButton6
            // 
            this.HiddenToolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("HiddenToolStripButton6.Image")));
            this.HiddenToolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HiddenToolStripButton6.Name = "HiddenToolStripButton6";
            this.HiddenToolStripButton6.Size = new System.Drawing.Size(55, 40);
            this.HiddenToolStripButton6.Text = "Item 7";
            this.HiddenToolStripButton6.Visible = false;
            // 
            // HiddenToolStripButton7
            // 
            this.HiddenToolStripButton7.Image = ((System.Drawing.Image)(resources.GetObject("HiddenToolStripButton7.Image")));
            this.HiddenToolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HiddenToolStripButton7.Name = "HiddenToolStripButton7";
            this.HiddenToolStripButton7.Size = new System.Drawing.Size(55, 40);
            this.HiddenToolStripButton7.Text = "Item 8";
            this.HiddenToolStripButton7.Visible = false;
            // 
            // ToolStripSeparator2
            // 
            this.ToolStripSeparator2.Name = "ToolStripSeparator2";
            this.ToolStripSeparator2.Size = new System.Drawing.Size(6, 43);
            this.ToolStripSeparator2.Visible = false;
            // 
            // AdvancedOptionsToolStripButton
            // 
            this.AdvancedOptionsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("AdvancedOptionsToolStripButton.Image")));
            this.AdvancedOptionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AdvancedOptionsToolStripButton.Name = "AdvancedOptionsToolStripButton";
            this.AdvancedOptionsToolStripButton.Size = new System.Drawing.Size(69, 40);
            this.AdvancedOptionsToolStripButton.Text = "Advanced";
            this.AdvancedOptionsToolStripButton.ToolTipText = "Advanced options";
            this.AdvancedOptionsToolStripButton.Click += new System.EventHandler(this.AdvancedOptionsToolStripButton_Click);
            // 
            // ToolStripSeparator3
            // 
            this.ToolStripSeparator3.Name = "ToolStripSeparator3";
            this.ToolStripSeparator3.Size = new System.Drawing.Size(6, 43);
            // 
            // OptionsToolStripButton
            // 
            this.OptionsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("OptionsToolStripButton.Image")));
            this.OptionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OptionsToolStripButton.Name = "OptionsToolStripButton";
            this.OptionsToolStripButton.Size = new System.Drawing.Size(52, 20);
            this.OptionsToolStripButton.Text = "Options";
            this.OptionsToolStripButton.ToolTipText = "Show options";
            this.OptionsToolStripButton.Click += new System.EventHandler(this.OptionsToolStripButton_Click);
            // 
            // NewsToolStripButton
            // 
            this.NewsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("NewsToolStripButton.Image")));
            this.NewsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewsToolStripButton.Name = "NewsToolStripButton";
            this.NewsToolStripButton.Size = new System.Drawing.Size(62, 20);
            this.NewsToolStripButton.Text = "News";
            this.NewsToolStripButton.Click += new System.EventHandler(this.NewsButton_Click);
            // 
            // HelpToolStripButton
            // 
            this.HelpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("HelpToolStripButton.Image")));
            this.HelpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HelpToolStripButton.Name = "HelpToolStripButton";
            this.HelpToolStripButton.Size = new System.Drawing.Size(69, 20);
            this.HelpToolStripButton.Text = "Help";
            this.HelpToolStripButton.Click += new System.EventHandler(this.HelpToolBarButton_Click);
            // 
            // AboutToolStripButton
            // 
            this.AboutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("AboutToolStripButton.Image")));
            this.AboutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AboutToolStripButton.Name = "AboutToolStripButton";
            this.AboutToolStripButton.Size = new System.Drawing.Size(60, 20);
            this.AboutToolStripButton.Text = "About";
            this.AboutToolStripButton.ToolTipText = "About this product";
            this.AboutToolStripButton.Click += new System.EventHandler(this.AboutToolStripButton_Click);
            // 
            // MainStatusStrip
            // 
            this.MainStatusStrip.Location = new System.Drawing.Point(0, 609);
            this.MainStatusStrip.Name = "MainStatusStrip";
            this.MainStatusStrip.Size = new System.Drawing.Size(564, 22);
            this.MainStatusStrip.TabIndex = 10;
            this.MainStatusStrip.Text = "MainStatusStrip";
            // 
            // ViewshapeLayerLabel
            // 
            this.ViewshapeLayerLabel.AutoSize = true;
            this.ViewshapeLayerLabel.Location = new System.Drawing.Point(32, 4);
            this.ViewshapeLayerLabel.Name = "ViewshapeLayerLabel";
            this.ViewshapeLayerLabel.Size = new System.Drawing.Size(120, 13);
            this.ViewshapeLayerLabel.TabIndex = 2;
            this.ViewshapeLayerLabel.Text = "Viewshape layer:";
            // 
            // SelectedProfileViewsLabel
            // 
            this.SelectedProfileViewsLabel.AutoSize = true;
            this.SelectedProfileViewsLabel.Location = new System.Drawing.Point(12, 10);
            this.SelectedProfileViewsLabel.Name = "SelectedProfileViewsLabel";
            this.SelectedProfileViewsLabel.Size = new System.Drawing.Size(115, 13);
            this.SelectedProfileViewsLabel.TabIndex = 2;
            this.SelectedProfileViewsLabel.Text = "Profile views selected:";
            // 
            // ViewshapeLayersRefreshButton
            // 
            this.ViewshapeLayersRefreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ViewshapeLayersRefreshButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ViewshapeLayersRefreshButton.BackgroundImage")));
            this.ViewshapeLayersRefreshButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ViewshapeLayersRefreshButton.Location = new System.Drawing.Point(501, 22);
            this.ViewshapeLayersRefreshButton.Name = "ViewshapeLayersRefreshButton";
            this.ViewshapeLayersRefreshButton.Size = new System.Drawing.Size(28, 23);
            this.ViewshapeLayersRefreshButton.TabIndex = 1;
            this.ViewshapeLayersRefreshButton.UseVisualStyleBackColor = true;
            this.ViewshapeLayersRefreshButton.Click += new System.EventHandler(this.ViewshapeLayersRefreshButton_Click);
            // 
            // ViewshapeLayerComboBox
            // 
            this.ViewshapeLayerComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ViewshapeLayerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ViewshapeLayerComboBox.FormattingEnabled = true;
            this.ViewshapeLayerComboBox.Location = new System.Drawing.Point(33, 23);
            this.ViewshapeLayerComboBox.Name = "ViewshapeLayerComboBox";
            this.ViewshapeLayerComboBox.Size = new System.Drawing.Size(453, 21);
            this.ViewshapeLayerComboBox.Sorted = true;
            this.ViewshapeLayerComboBox.TabIndex = 0;
            // 
            // AdjustmentCenteredRadioButton
            // 
            this.AdjustmentCenteredRadioButton.AutoSize = true;
            this.AdjustmentCenteredRadioButton.Location = new System.Drawing.Point(19, 36);
            this.AdjustmentCenteredRadioButton.Name = "AdjustmentCenteredRadioButton";
            this.AdjustmentCenteredRadioButton.Size = new System.Drawing.Size(122, 17);
            this.AdjustmentCenteredRadioButton.TabIndex = 1;
            this.AdjustmentCenteredRadioButton.TabStop = true;
            this.AdjustmentCenteredRadioButton.Text = "Centered";
            this.AdjustmentCenteredRadioButton.UseVisualStyleBackColor = true;
            this.AdjustmentCenteredRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // ApplyButton
            // 
            this.ApplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ApplyButton.Location = new System.Drawing.Point(406, 575);
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Size = new System.Drawing.Size(70, 29);
            this.ApplyButton.TabIndex = 1;
            this.ApplyButton.Text = "Apply";
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // CancelFormButton
            // 
            this.CancelFormButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelFormButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelFormButton.Location = new System.Drawing.Point(482, 575);
            this.CancelFormButton.Name = "CancelFormButton";
            this.CancelFormButton.Size = new System.Drawing.Size(70, 29);
            this.CancelFormButton.TabIndex = 2;
            this.CancelFormButton.Text = "Cancel";
            this.CancelFormButton.UseVisualStyleBackColor = true;
            this.CancelFormButton.Click += new System.EventHandler(this.CancelFormButton_Click);
            // 
            // MainPanel
            // 
            this.MainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.MainPanel.Controls.Add(this.AdjustViewProfileHeightsCheckBox);
            this.MainPanel.Controls.Add(this.AdjustHeightsPanel);
            this.MainPanel.Controls.Add(this.StationBufferPanel);
            this.MainPanel.Controls.Add(this.MatchPlanViewPanel);
            this.MainPanel.Controls.Add(this.AddStationsBufferCheckBox);
            this.MainPanel.Controls.Add(this.MatchPlanViewStationsCheckBox);
            this.MainPanel.Controls.Add(this.ProfileViewCountLabel);
            this.MainPanel.Controls.Add(this.SelectedProfileViewsLabel);
            this.MainPanel.Controls.Add(this.SelectProfileViewsButton);
            this.MainPanel.Location = new System.Drawing.Point(12, 46);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(540, 526);
            this.MainPanel.TabIndex = 0;
            // 
            // AdjustViewProfileHeightsCheckBox
            // 
            this.AdjustViewProfileHeightsCheckBox.AutoSize = true;
            this.AdjustViewProfileHeightsCheckBox.Location = new System.Drawing.Point(15, 216);
            this.AdjustViewProfileHeightsCheckBox.Name = "AdjustViewProfileHeightsCheckBox";
            this.AdjustViewProfileHeightsCheckBox.Size = new System.Drawing.Size(152, 17);
            this.AdjustViewProfileHeightsCheckBox.TabIndex = 5;
            this.AdjustViewProfileHeightsCheckBox.Text = "Adjust profile view heights";
            this.AdjustViewProfileHeightsCheckBox.UseVisualStyleBackColor = true;
            this.AdjustViewProfileHeightsCheckBox.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // AdjustHeightsPanel
            // 
            this.AdjustHeightsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AdjustHeightsPanel.Controls.Add(this.CenteredPanel);
            this.AdjustHeightsPanel.Controls.Add(this.FixedHeightPanel);
            this.AdjustHeightsPanel.Controls.Add(this.AdjustmentMoveUpOrDownfRadioButton);
            this.AdjustHeightsPanel.Controls.Add(this.AdjustmentFixedRadioButton);
            this.AdjustHeightsPanel.Controls.Add(this.AdjustmentCenteredRadioButton);
            this.AdjustHeightsPanel.Controls.Add(this.ManualHeightAdjustmentAmountTextBox);
            this.AdjustHeightsPanel.Controls.Add(this.RoundAdjustmentsCheckBox);
            this.AdjustHeightsPanel.Location = new System.Drawing.Point(3, 228);
            this.AdjustHeightsPanel.Name = "AdjustHeightsPanel";
            this.AdjustHeightsPanel.Size = new System.Drawing.Size(537, 295);
            this.AdjustHeightsPanel.TabIndex = 6;
            // 
            // CenteredPanel
            // 
            this.CenteredPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CenteredPanel.Controls.Add(this.CenteredUpOrDownTextBox);
            this.CenteredPanel.Controls.Add(this.CenteredProfileViewHeightTextBox);
            this.CenteredPanel.Controls.Add(this.CenteredUpOrDownLabel);
            this.CenteredPanel.Controls.Add(this.CenteredPressureNetworksCheckBox);
            this.CenteredPanel.Controls.Add(this.CenteredPipeNetworksCheckBox);
            this.CenteredPanel.Controls.Add(this.CenteredLayoutProfilesCheckBox);
            this.CenteredPanel.Controls.Add(this.CenteredAutoDetectHeightCheckBox);
            this.CenteredPanel.Controls.Add(this.CenteredSurfaceProfilesCheckBox);
            this.CenteredPanel.Controls.Add(this.CenteredHeightNoteLabel);
            this.CenteredPanel.Controls.Add(this.CenteredProfileViewHeightLabel);
            this.CenteredPanel.Controls.Add(this.CenteredHighestRadioButton);
            this.CenteredPanel.Controls.Add(this.CenteredMedianRadioButton);
            this.CenteredPanel.Controls.Add(this.CenteredLowestRadioButton);
            this.CenteredPanel.Location = new System.Drawing.Point(4, 63);
            this.CenteredPanel.Name = "CenteredPanel";
            this.CenteredPanel.Size = new System.Drawing.Size(530, 112);
            this.CenteredPanel.TabIndex = 2;
            // 
            // CenteredUpOrDownTextBox
            // 
            this.CenteredUpOrDownTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CenteredUpOrDownTextBox.Location = new System.Drawing.Point(270, 86);
            this.CenteredUpOrDownTextBox.Name = "CenteredUpOrDownTextBox";
            this.CenteredUpOrDownTextBox.Size = new System.Drawing.Size(248, 20);
            this.CenteredUpOrDownTextBox.TabIndex = 9;
            // 
            // CenteredProfileViewHeightTextBox
            // 
            this.CenteredProfileViewHeightTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CenteredProfileViewHeightTextBox.Location = new System.Drawing.Point(270, 26);
            this.CenteredProfileViewHeightTextBox.Name = "CenteredProfileViewHeightTextBox";
            this.CenteredProfileViewHeightTextBox.Size = new System.Drawing.Size(248, 20);
            this.CenteredProfileViewHeightTextBox.TabIndex = 8;
            // 
            // CenteredUpOrDownLabel
            // 
            this.CenteredUpOrDownLabel.AutoSize = true;
            this.CenteredUpOrDownLabel.Location = new System.Drawing.Point(267, 68);
            this.CenteredUpOrDownLabel.Name = "CenteredUpOrDownLabel";
            this.CenteredUpOrDownLabel.Size = new System.Drawing.Size(99, 13);
            this.CenteredUpOrDownLabel.TabIndex = 2;
            this.CenteredUpOrDownLabel.Text = "Move up or down:";
            // 
            // CenteredPressureNetworksCheckBox
            // 
            this.CenteredPressureNetworksCheckBox.AutoSize = true;
            this.CenteredPressureNetworksCheckBox.Location = new System.Drawing.Point(139, 26);
            this.CenteredPressureNetworksCheckBox.Name = "CenteredPressureNetworksCheckBox";
            this.CenteredPressureNetworksCheckBox.Size = new System.Drawing.Size(115, 17);
            this.CenteredPressureNetworksCheckBox.TabIndex = 3;
            this.CenteredPressureNetworksCheckBox.Text = "Pressure networks";
            this.CenteredPressureNetworksCheckBox.UseVisualStyleBackColor = true;
            // 
            // CenteredPipeNetworksCheckBox
            // 
            this.CenteredPipeNetworksCheckBox.AutoSize = true;
            this.CenteredPipeNetworksCheckBox.Location = new System.Drawing.Point(29, 26);
            this.CenteredPipeNetworksCheckBox.Name = "CenteredPipeNetworksCheckBox";
            this.CenteredPipeNetworksCheckBox.Size = new System.Drawing.Size(95, 17);
            this.CenteredPipeNetworksCheckBox.TabIndex = 2;
            this.CenteredPipeNetworksCheckBox.Text = "Pipe networks";
            this.CenteredPipeNetworksCheckBox.UseVisualStyleBackColor = true;
            // 
            // CenteredLayoutProfilesCheckBox
            // 
            this.CenteredLayoutProfilesCheckBox.AutoSize = true;
            this.CenteredLayoutProfilesCheckBox.Location = new System.Drawing.Point(139, 3);
            this.CenteredLayoutProfilesCheckBox.Name = "CenteredLayoutProfilesCheckBox";
            this.CenteredLayoutProfilesCheckBox.Size = new System.Drawing.Size(95, 17);
            this.CenteredLayoutProfilesCheckBox.TabIndex = 1;
            this.CenteredLayoutProfilesCheckBox.Text = "Layout profiles";
            this.CenteredLayoutProfilesCheckBox.UseVisualStyleBackColor = true;
            // 
            // CenteredAutoDetectHeightCheckBox
            // 
            this.CenteredAutoDetectHeightCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CenteredAutoDetectHeightCheckBox.AutoSize = true;
            this.CenteredAutoDetectHeightCheckBox.Location = new System.Drawing.Point(459, 6);
            this.CenteredAutoDetectHeightCheckBox.Name = "CenteredAutoDetectHeightCheckBox";
            this.CenteredAutoDetectHeightCheckBox.Size = new System.Drawing.Size(48, 17);
            this.CenteredAutoDetectHeightCheckBox.TabIndex = 7;
            this.CenteredAutoDetectHeightCheckBox.Text = "Auto";
            this.CenteredAutoDetectHeightCheckBox.UseVisualStyleBackColor = true;
            this.CenteredAutoDetectHeightCheckBox.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // CenteredSurfaceProfilesCheckBox
            // 
            this.CenteredSurfaceProfilesCheckBox.AutoSize = true;
            this.CenteredSurfaceProfilesCheckBox.Location = new System.Drawing.Point(29, 3);
            this.CenteredSurfaceProfilesCheckBox.Name = "CenteredSurfaceProfilesCheckBox";
            this.CenteredSurfaceProfilesCheckBox.Size = new System.Drawing.Size(100, 17);
            this.CenteredSurfaceProfilesCheckBox.TabIndex = 0;
            this.CenteredSurfaceProfilesCheckBox.Text = "Surface profiles";
            this.CenteredSurfaceProfilesCheckBox.UseVisualStyleBackColor = true;
            // 
            // CenteredHeightNoteLabel
            // 
            this.CenteredHeightNoteLabel.AutoSize = true;
            this.CenteredHeightNoteLabel.Location = new System.Drawing.Point(267, 48);
            this.CenteredHeightNoteLabel.Name = "CenteredHeightNoteLabel";
            this.CenteredHeightNoteLabel.Size = new System.Drawing.Size(176, 13);
            this.CenteredHeightNoteLabel.TabIndex = 2;
            this.CenteredHeightNoteLabel.Text = "Leave blank to keep current height";
            // 
            // CenteredProfileViewHeightLabel
            // 
            this.CenteredProfileViewHeightLabel.AutoSize = true;
            this.CenteredProfileViewHeightLabel.Location = new System.Drawing.Point(267, 7);
            this.CenteredProfileViewHeightLabel.Name = "CenteredProfileViewHeightLabel";
            this.CenteredProfileViewHeightLabel.Size = new System.Drawing.Size(99, 13);
            this.CenteredProfileViewHeightLabel.TabIndex = 2;
            this.CenteredProfileViewHeightLabel.Text = "Profile view height:";
            // 
            // CenteredHighestRadioButton
            // 
            this.CenteredHighestRadioButton.AutoSize = true;
            this.CenteredHighestRadioButton.Location = new System.Drawing.Point(29, 47);
            this.CenteredHighestRadioButton.Name = "CenteredHighestRadioButton";
            this.CenteredHighestRadioButton.Size = new System.Drawing.Size(108, 17);
            this.CenteredHighestRadioButton.TabIndex = 4;
            this.CenteredHighestRadioButton.TabStop = true;
            this.CenteredHighestRadioButton.Text = "Highest";
            this.CenteredHighestRadioButton.UseVisualStyleBackColor = true;
            // 
            // CenteredMedianRadioButton
            // 
            this.CenteredMedianRadioButton.AutoSize = true;
            this.CenteredMedianRadioButton.Location = new System.Drawing.Point(29, 68);
            this.CenteredMedianRadioButton.Name = "CenteredMedianRadioButton";
            this.CenteredMedianRadioButton.Size = new System.Drawing.Size(107, 17);
            this.CenteredMedianRadioButton.TabIndex = 5;
            this.CenteredMedianRadioButton.TabStop = true;
            this.CenteredMedianRadioButton.Text = "Median";
            this.CenteredMedianRadioButton.UseVisualStyleBackColor = true;
            // 
            // CenteredLowestRadioButton
            // 
            this.CenteredLowestRadioButton.AutoSize = true;
            this.CenteredLowestRadioButton.Location = new System.Drawing.Point(29, 89);
            this.CenteredLowestRadioButton.Name = "CenteredLowestRadioButton";
            this.CenteredLowestRadioButton.Size = new System.Drawing.Size(106, 17);
            this.CenteredLowestRadioButton.TabIndex = 6;
            this.CenteredLowestRadioButton.TabStop = true;
            this.CenteredLowestRadioButton.Text = "Lowest";
            this.CenteredLowestRadioButton.UseVisualStyleBackColor = true;
            // 
            // FixedHeightPanel
            // 
            this.FixedHeightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FixedHeightPanel.Controls.Add(this.FixedHeightLowerElevationsTextBox);
            this.FixedHeightPanel.Controls.Add(this.FixedHeightUpperElevationsTextBox);
            this.FixedHeightPanel.Controls.Add(this.FixedHeightLowerElevationLabel);
            this.FixedHeightPanel.Controls.Add(this.FixedHeightUpperElevationLabel);
            this.FixedHeightPanel.Location = new System.Drawing.Point(3, 206);
            this.FixedHeightPanel.Name = "FixedHeightPanel";
            this.FixedHeightPanel.Size = new System.Drawing.Size(530, 52);
            this.FixedHeightPanel.TabIndex = 4;
            // 
            // FixedHeightLowerElevationsTextBox
            // 
            this.FixedHeightLowerElevationsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FixedHeightLowerElevationsTextBox.Location = new System.Drawing.Point(188, 29);
            this.FixedHeightLowerElevationsTextBox.Name = "FixedHeightLowerElevationsTextBox";
            this.FixedHeightLowerElevationsTextBox.Size = new System.Drawing.Size(248, 20);
            this.FixedHeightLowerElevationsTextBox.TabIndex = 1;
            // 
            // FixedHeightUpperElevationsTextBox
            // 
            this.FixedHeightUpperElevationsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FixedHeightUpperElevationsTextBox.Location = new System.Drawing.Point(188, 3);
            this.FixedHeightUpperElevationsTextBox.Name = "FixedHeightUpperElevationsTextBox";
            this.FixedHeightUpperElevationsTextBox.Size = new System.Drawing.Size(248, 20);
            this.FixedHeightUpperElevationsTextBox.TabIndex = 0;
            // 
            // FixedHeightLowerElevationLabel
            // 
            this.FixedHeightLowerElevationLabel.AutoSize = true;
            this.FixedHeightLowerElevationLabel.Location = new System.Drawing.Point(29, 32);
            this.FixedHeightLowerElevationLabel.Name = "FixedHeightLowerElevationLabel";
            this.FixedHeightLowerElevationLabel.Size = new System.Drawing.Size(86, 13);
            this.FixedHeightLowerElevationLabel.TabIndex = 2;
            this.FixedHeightLowerElevationLabel.Text = "Lower elevation:";
            // 
            // FixedHeightUpperElevationLabel
            // 
            this.FixedHeightUpperElevationLabel.AutoSize = true;
            this.FixedHeightUpperElevationLabel.Location = new System.Drawing.Point(29, 6);
            this.FixedHeightUpperElevationLabel.Name = "FixedHeightUpperElevationLabel";
            this.FixedHeightUpperElevationLabel.Size = new System.Drawing.Size(86, 13);
            this.FixedHeightUpperElevationLabel.TabIndex = 2;
            this.FixedHeightUpperElevationLabel.Text = "Upper elevation:";
            // 
            // AdjustmentMoveUpOrDownfRadioButton
            // 
            this.AdjustmentMoveUpOrDownfRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AdjustmentMoveUpOrDownfRadioButton.AutoSize = true;
            this.AdjustmentMoveUpOrDownfRadioButton.Location = new System.Drawing.Point(19, 264);
            this.AdjustmentMoveUpOrDownfRadioButton.Name = "AdjustmentMoveUpOrDownfRadioButton";
            this.AdjustmentMoveUpOrDownfRadioButton.Size = new System.Drawing.Size(112, 17);
            this.AdjustmentMoveUpOrDownfRadioButton.TabIndex = 5;
            this.AdjustmentMoveUpOrDownfRadioButton.TabStop = true;
            this.AdjustmentMoveUpOrDownfRadioButton.Text = "Move up or down";
            this.AdjustmentMoveUpOrDownfRadioButton.UseVisualStyleBackColor = true;
            this.AdjustmentMoveUpOrDownfRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // AdjustmentFixedRadioButton
            // 
            this.AdjustmentFixedRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AdjustmentFixedRadioButton.AutoSize = true;
            this.AdjustmentFixedRadioButton.Location = new System.Drawing.Point(19, 186);
            this.AdjustmentFixedRadioButton.Name = "AdjustmentFixedRadioButton";
            this.AdjustmentFixedRadioButton.Size = new System.Drawing.Size(84, 17);
            this.AdjustmentFixedRadioButton.TabIndex = 3;
            this.AdjustmentFixedRadioButton.TabStop = true;
            this.AdjustmentFixedRadioButton.Text = "Fixed height";
            this.AdjustmentFixedRadioButton.UseVisualStyleBackColor = true;
            this.AdjustmentFixedRadioButton.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // ManualHeightAdjustmentAmountTextBox
            // 
            this.ManualHeightAdjustmentAmountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ManualHeightAdjustmentAmountTextBox.Location = new System.Drawing.Point(191, 263);
            this.ManualHeightAdjustmentAmountTextBox.Name = "ManualHeightAdjustmentAmountTextBox";
            this.ManualHeightAdjustmentAmountTextBox.Size = new System.Drawing.Size(248, 20);
            this.ManualHeightAdjustmentAmountTextBox.TabIndex = 6;
            // 
            // RoundAdjustmentsCheckBox
            // 
            this.RoundAdjustmentsCheckBox.AutoSize = true;
            this.RoundAdjustmentsCheckBox.Location = new System.Drawing.Point(19, 13);
            this.RoundAdjustmentsCheckBox.Name = "RoundAdjustmentsCheckBox";
            this.RoundAdjustmentsCheckBox.Size = new System.Drawing.Size(175, 17);
            this.RoundAdjustmentsCheckBox.TabIndex = 0;
            this.RoundAdjustmentsCheckBox.Text = "Round adjustments";
            this.RoundAdjustmentsCheckBox.UseVisualStyleBackColor = true;
            this.RoundAdjustmentsCheckBox.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // StationBufferPanel
            // 
            this.StationBufferPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StationBufferPanel.Controls.Add(this.BufferAtStartTextBox);
            this.StationBufferPanel.Controls.Add(this.BufferAtStartLabel);
            this.StationBufferPanel.Controls.Add(this.BufferAtEndLabel);
            this.StationBufferPanel.Controls.Add(this.BufferAtEndTextBox);
            this.StationBufferPanel.Location = new System.Drawing.Point(3, 157);
            this.StationBufferPanel.Name = "StationBufferPanel";
            this.StationBufferPanel.Size = new System.Drawing.Size(537, 51);
            this.StationBufferPanel.TabIndex = 4;
            // 
            // BufferAtStartTextBox
            // 
            this.BufferAtStartTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BufferAtStartTextBox.Location = new System.Drawing.Point(191, 4);
            this.BufferAtStartTextBox.Name = "BufferAtStartTextBox";
            this.BufferAtStartTextBox.Size = new System.Drawing.Size(248, 20);
            this.BufferAtStartTextBox.TabIndex = 0;
            // 
            // BufferAtStartLabel
            // 
            this.BufferAtStartLabel.AutoSize = true;
            this.BufferAtStartLabel.Location = new System.Drawing.Point(32, 7);
            this.BufferAtStartLabel.Name = "BufferAtStartLabel";
            this.BufferAtStartLabel.Size = new System.Drawing.Size(75, 13);
            this.BufferAtStartLabel.TabIndex = 2;
            this.BufferAtStartLabel.Text = "Buffer at start:";
            // 
            // BufferAtEndLabel
            // 
            this.BufferAtEndLabel.AutoSize = true;
            this.BufferAtEndLabel.Location = new System.Drawing.Point(32, 33);
            this.BufferAtEndLabel.Name = "BufferAtEndLabel";
            this.BufferAtEndLabel.Size = new System.Drawing.Size(72, 13);
            this.BufferAtEndLabel.TabIndex = 2;
            this.BufferAtEndLabel.Text = "Buffer at end:";
            // 
            // BufferAtEndTextBox
            // 
            this.BufferAtEndTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BufferAtEndTextBox.Location = new System.Drawing.Point(191, 30);
            this.BufferAtEndTextBox.Name = "BufferAtEndTextBox";
            this.BufferAtEndTextBox.Size = new System.Drawing.Size(248, 20);
            this.BufferAtEndTextBox.TabIndex = 1;
            // 
            // MatchPlanViewPanel
            // 
            this.MatchPlanViewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MatchPlanViewPanel.Controls.Add(this.ViewshapeLayerLabel);
            this.MatchPlanViewPanel.Controls.Add(this.PickProfileViewButton);
            this.MatchPlanViewPanel.Controls.Add(this.ViewshapeLayersRefreshButton);
            this.MatchPlanViewPanel.Controls.Add(this.ViewshapeLayerComboBox);
            this.MatchPlanViewPanel.Controls.Add(this.ManualPlanRadioButton);
            this.MatchPlanViewPanel.Controls.Add(this.FirstPlanRadioButton);
            this.MatchPlanViewPanel.Controls.Add(this.ProfileViewToMatchLabel);
            this.MatchPlanViewPanel.Location = new System.Drawing.Point(3, 56);
            this.MatchPlanViewPanel.Name = "MatchPlanViewPanel";
            this.MatchPlanViewPanel.Size = new System.Drawing.Size(537, 76);
            this.MatchPlanViewPanel.TabIndex = 2;
            // 
            // PickProfileViewButton
            // 
            this.PickProfileViewButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PickProfileViewButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PickProfileViewButton.BackgroundImage")));
            this.PickProfileViewButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PickProfileViewButton.Location = new System.Drawing.Point(501, 47);
            this.PickProfileViewButton.Name = "PickProfileViewButton";
            this.PickProfileViewButton.Size = new System.Drawing.Size(28, 23);
            this.PickProfileViewButton.TabIndex = 4;
            this.PickProfileViewButton.UseVisualStyleBackColor = true;
            this.PickProfileViewButton.Click += new System.EventHandler(this.PickPVFromDrawingButton_Click);
            // 
            // ManualPlanRadioButton
            // 
            this.ManualPlanRadioButton.AutoSize = true;
            this.ManualPlanRadioButton.Location = new System.Drawing.Point(199, 50);
            this.ManualPlanRadioButton.Name = "ManualPlanRadioButton";
            this.ManualPlanRadioButton.Size = new System.Drawing.Size(123, 17);
            this.ManualPlanRadioButton.TabIndex = 3;
            this.ManualPlanRadioButton.Text = "Match profile view:";
            this.ManualPlanRadioButton.UseVisualStyleBackColor = true;
            this.ManualPlanRadioButton.CheckedChanged += new System.EventHandler(this.ManualPlanRadioButton_CheckedChanged);
            // 
            // FirstPlanRadioButton
            // 
            this.FirstPlanRadioButton.AutoSize = true;
            this.FirstPlanRadioButton.Checked = true;
            this.FirstPlanRadioButton.Location = new System.Drawing.Point(33, 50);
            this.FirstPlanRadioButton.Name = "FirstPlanRadioButton";
            this.FirstPlanRadioButton.Size = new System.Drawing.Size(157, 17);
            this.FirstPlanRadioButton.TabIndex = 2;
            this.FirstPlanRadioButton.TabStop = true;
            this.FirstPlanRadioButton.Text = "Match first viewshape";
            this.FirstPlanRadioButton.UseVisualStyleBackColor = true;
            // 
            // ProfileViewToMatchLabel
            // 
            this.ProfileViewToMatchLabel.AutoSize = true;
            this.ProfileViewToMatchLabel.Location = new System.Drawing.Point(338, 52);
            this.ProfileViewToMatchLabel.Name = "ProfileViewToMatchLabel";
            this.ProfileViewToMatchLabel.Size = new System.Drawing.Size(95, 13);
            this.ProfileViewToMatchLabel.TabIndex = 2;
            this.ProfileViewToMatchLabel.Text = "(none selected)";
            // 
            // AddStationsBufferCheckBox
            // 
            this.AddStationsBufferCheckBox.AutoSize = true;
            this.AddStationsBufferCheckBox.Location = new System.Drawing.Point(16, 138);
            this.AddStationsBufferCheckBox.Name = "AddStationsBufferCheckBox";
            this.AddStationsBufferCheckBox.Size = new System.Drawing.Size(112, 17);
            this.AddStationsBufferCheckBox.TabIndex = 3;
            this.AddStationsBufferCheckBox.Text = "Add station buffer";
            this.AddStationsBufferCheckBox.UseVisualStyleBackColor = true;
            this.AddStationsBufferCheckBox.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // MatchPlanViewStationsCheckBox
            // 
            this.MatchPlanViewStationsCheckBox.AutoSize = true;
            this.MatchPlanViewStationsCheckBox.Location = new System.Drawing.Point(16, 33);
            this.MatchPlanViewStationsCheckBox.Name = "MatchPlanViewStationsCheckBox";
            this.MatchPlanViewStationsCheckBox.Size = new System.Drawing.Size(147, 17);
            this.MatchPlanViewStationsCheckBox.TabIndex = 1;
            this.MatchPlanViewStationsCheckBox.Text = "Match plan view stations";
            this.MatchPlanViewStationsCheckBox.UseVisualStyleBackColor = true;
            this.MatchPlanViewStationsCheckBox.CheckedChanged += new System.EventHandler(this.Option_CheckedChanged);
            // 
            // ProfileViewCountLabel
            // 
            this.ProfileViewCountLabel.AutoSize = true;
            this.ProfileViewCountLabel.Location = new System.Drawing.Point(133, 10);
            this.ProfileViewCountLabel.Name = "ProfileViewCountLabel";
            this.ProfileViewCountLabel.Size = new System.Drawing.Size(13, 13);
            this.ProfileViewCountLabel.TabIndex = 2;
            this.ProfileViewCountLabel.Text = "0";
            // 
            // SelectProfileViewsButton
            // 
            this.SelectProfileViewsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SelectProfileViewsButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SelectProfileViewsButton.BackgroundImage")));
            this.SelectProfileViewsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.SelectProfileViewsButton.Location = new System.Drawing.Point(271, 5);
            this.SelectProfileViewsButton.Name = "SelectProfileViewsButton";
            this.SelectProfileViewsButton.Size = new System.Drawing.Size(28, 23);
            this.SelectProfileViewsButton.TabIndex = 0;
            this.SelectProfileViewsButton.UseVisualStyleBackColor = true;
            this.SelectProfileViewsButton.Click += new System.EventHandler(this.SelectProfileViewsButton_Click);
            // 
            // AttributeSynchronizationUIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelFormButton;
            this.ClientSize = new System.Drawing.Size(564, 631);
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.CancelFormButton);
            this.Controls.Add(this.ApplyButton);
            this.Controls.Add(this.MainToolStrip);
            this.Controls.Add(this.MainStatusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(5000, 670);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(580, 670);
            this.Name = "AttributeSynchronizationUIForm";
            this.Text = "Adjust Views";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdjustViewsForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AdjustViewsForm_FormClosed);
            this.Shown += new System.EventHandler(this.AdjustViewsForm_Shown);
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.AdjustHeightsPanel.ResumeLayout(false);
            this.AdjustHeightsPanel.PerformLayout();
            this.CenteredPanel.ResumeLayout(false);
            this.CenteredPanel.PerformLayout();
            this.FixedHeightPanel.ResumeLayout(false);
            this.FixedHeightPanel.PerformLayout();
            this.StationBufferPanel.ResumeLayout(false);
            this.StationBufferPanel.PerformLayout();
            this.MatchPlanViewPanel.ResumeLayout(false);
            this.MatchPlanViewPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public ToolStrip MainToolStrip;
        private ToolStripDropDownButton MainMenuDropDownButton;
        private ToolStripMenuItem HiddenMenuItem1;
        private ToolStripMenuItem HiddenMenuItem2;
        private ToolStripMenuItem HiddenMenuItem3;
        private ToolStripSeparator MenuSeparator1;
        private ToolStripMenuItem AboutMenuItem;
        private ToolStripSeparator MenuSeparator4;
        private ToolStripMenuItem ExitMenuItem;
        private ToolStripButton HiddenToolStripButton1;
        private ToolStripButton HiddenToolStripButton2;
        private ToolStripButton HiddenToolStripButton3;
        private ToolStripButton HiddenToolStripButton4;
        private ToolStripSeparator ToolStripSeparator1;
        private ToolStripButton HiddenToolStripButton5;
        private ToolStripButton HiddenToolStripButton6;
        private ToolStripButton HiddenToolStripButton7;
        private ToolStripSeparator ToolStripSeparator2;
        private ToolStripButton OptionsToolStripButton;
        public StatusStrip MainStatusStrip;
        private ToolStripMenuItem HiddenMenuItem4;
        private ToolStripMenuItem HiddenMenuItem5;
        private ToolStripMenuItem HiddenMenuItem6;
        private ToolStripMenuItem HiddenMenuItem7;
        private ToolStripMenuItem HiddenMenuItem8;
        private ToolStripSeparator MenuSeparator2;
        private ToolStripMenuItem OptionsMenuItem;
        private ToolStripButton AboutToolStripButton;
        private ToolStripMenuItem AdvancedOptionsMenuItem;
        private ToolStripSeparator MenuSeparator3;
        private ToolStripButton AdvancedOptionsToolStripButton;
        private ToolStripSeparator ToolStripSeparator3;
        private ToolStripMenuItem ChangeLicenseMenuItem;
        private ToolStripMenuItem WebsiteMenuItem;
        private ToolStripMenuItem UpdatesMenuItem;
        private Button ApplyButton;
        private Button CancelFormButton;
        private Label SelectedProfileViewsLabel;
        private Label ViewshapeLayerLabel;
        private Button ViewshapeLayersRefreshButton;
        private ComboBox ViewshapeLayerComboBox;
        private RadioButton AdjustmentCenteredRadioButton;
        private Panel MainPanel;
        private Panel AdjustHeightsPanel;
        private Panel CenteredPanel;
        private TextBox CenteredUpOrDownTextBox;
        private TextBox CenteredProfileViewHeightTextBox;
        private Label CenteredUpOrDownLabel;
        private CheckBox CenteredPressureNetworksCheckBox;
        private CheckBox CenteredPipeNetworksCheckBox;
        private CheckBox CenteredLayoutProfilesCheckBox;
        private CheckBox CenteredSurfaceProfilesCheckBox;
        private Label CenteredProfileViewHeightLabel;
        private RadioButton CenteredHighestRadioButton;
        private RadioButton CenteredMedianRadioButton;
        private RadioButton CenteredLowestRadioButton;
        private Panel FixedHeightPanel;
        private TextBox FixedHeightLowerElevationsTextBox;
        private TextBox FixedHeightUpperElevationsTextBox;
        private Label FixedHeightLowerElevationLabel;
        private Label FixedHeightUpperElevationLabel;
        private RadioButton AdjustmentMoveUpOrDownfRadioButton;
        private RadioButton AdjustmentFixedRadioButton;
        private TextBox ManualHeightAdjustmentAmountTextBox;
        private Panel StationBufferPanel;
        private TextBox BufferAtStartTextBox;
        private Label BufferAtStartLabel;
        private Label BufferAtEndLabel;
        private TextBox BufferAtEndTextBox;
        private Panel MatchPlanViewPanel;
        private CheckBox AdjustViewProfileHeightsCheckBox;
        private CheckBox AddStationsBufferCheckBox;
        private CheckBox MatchPlanViewStationsCheckBox;
        private Label ProfileViewCountLabel;
        private Button SelectProfileViewsButton;
        private CheckBox CenteredAutoDetectHeightCheckBox;
        private Label CenteredHeightNoteLabel;
        private CheckBox RoundAdjustmentsCheckBox;
        private ToolStripButton HelpToolStripButton;
        private ToolStripMenuItem NewsMenuItem;
        private Button PickProfileViewButton;
        private RadioButton ManualPlanRadioButton;
        private RadioButton FirstPlanRadioButton;
        private Label ProfileViewToMatchLabel;
        private ToolStripButton NewsToolStripButton;
    }
}
