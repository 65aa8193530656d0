/*
 * Dialog that lets the user check pipe and pressure pipe networks of a drawing, by clicking list
 * entries or by picking them in the drawing. The constructor gathers both network kinds from the
 * document's database and lists them by DisplayName. The list box holds only those strings, so
 * both button handlers map names back to NamedDBObject entries by DisplayName. OK appends the
 * matching objects to the selected list, which callers read through GetSelectedNetworks after the
 * dialog closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.CIM.SheetGenerator.Properties;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
	public class SelectNetworksForm : Form
	{
		private Document document;

		private List<NamedDBObject> networks;

		private List<NamedDBObject> selectedNetworks;

		private IContainer components;

		private CheckedListBox networksListBox;

		private Button okButton;

		private Button pickButton;

		private ToolTip toolTip;

		private Document GetDocument()
		{
			return document;
		}

		private void SetDocument(Document value)
		{
			document = value;
		}

		private List<NamedDBObject> GetNetworks()
		{
			return networks;
		}

		private void SetNetworks(List<NamedDBObject> value)
		{
			networks = value;
		}

		internal List<NamedDBObject> GetSelectedNetworks()
		{
			return selectedNetworks;
		}

		internal void SetSelectedNetworks(List<NamedDBObject> value)
		{
			selectedNetworks = value;
		}

		public SelectNetworksForm(Document document)
		{
			networks = new List<NamedDBObject>();
			selectedNetworks = new List<NamedDBObject>();
			InitializeComponent();
			SetDocument(document);
			SetNetworks(SheetGenerator.GetPipeNetworks(GetDocument().Database, ObjectHostStatus.Direct));
			// Pressure networks are appended after pipe networks, so pipe networks are listed
			// first.
			SetNetworks((from n in GetNetworks().Concat(SheetGenerator.GetPressurePipeNetworks(GetDocument().Database, ObjectHostStatus.Direct))
				select n).ToList());
			foreach (NamedDBObject item in GetNetworks())
			{
				networksListBox.Items.Add(item.DisplayName);
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			try
			{
				foreach (string name in networksListBox.CheckedItems)
				{
					// First picks the earliest network with that name, so networks sharing a
					// DisplayName resolve to one object; results append to the existing list.
					GetSelectedNetworks().Add(GetNetworks().Where((NamedDBObject n) => n.DisplayName.Equals(name)).First());
				}
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, base.Text, this);
			}
		}

		private void pickButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Picking only adds check marks: checked entries stay checked, and picked networks
				// absent from the list are ignored.
				List<NamedDBObject> netList = SheetGenerator.GetNetworksSelection(GetDocument());
				for (int i = 0; i < networksListBox.Items.Count; i++)
				{
					object item = networksListBox.Items[i];
					if (netList.Any((NamedDBObject n) => n.DisplayName.Equals(item)))
					{
						networksListBox.SetItemCheckState(i, CheckState.Checked);
					}
				}
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, base.Text, this);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectNetworksForm));
			networksListBox = new CheckedListBox();
			okButton = new Button();
			pickButton = new Button();
			toolTip = new ToolTip(components);
			SuspendLayout();
			networksListBox.CheckOnClick = true;
			networksListBox.FormattingEnabled = true;
			networksListBox.HorizontalScrollbar = true;
			networksListBox.Location = new Point(12, 42);
			networksListBox.Name = "networksListBox";
			networksListBox.Size = new Size(234, 169);
			networksListBox.TabIndex = 0;
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.Location = new Point(171, 225);
			okButton.Name = "okButton";
			okButton.Size = new Size(75, 23);
			okButton.TabIndex = 15;
			okButton.Text = "OK";
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += okButton_Click;
			pickButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			pickButton.BackgroundImageLayout = ImageLayout.Center;
			pickButton.Image = Properties.Resources.GetPickImage();
			pickButton.Location = new Point(12, 12);
			pickButton.Name = "pickButton";
			pickButton.Size = new Size(28, 23);
			pickButton.TabIndex = 16;
			toolTip.SetToolTip(pickButton, "Select networks in the drawing");
			pickButton.UseVisualStyleBackColor = true;
			pickButton.Click += pickButton_Click;
			AcceptButton = okButton;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(258, 268);
			Controls.Add(pickButton);
			Controls.Add(okButton);
			Controls.Add(networksListBox);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SelectNetworksForm";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Select Networks";
			ResumeLayout(false);
		}
	}
}
