namespace TELBEZO.RET.ProjectFileUpgrader
{
	internal partial class MainForm : global::System.Windows.Forms.Form
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpgradeSelectedProjects(global::Autodesk.Revit.UI.UIApplication app)
		{
			if (!global::System.IO.Directory.Exists(this.sourceFolderTextBox.Text))
			{
				global::Autodesk.Revit.UI.TaskDialog.Show(EncodedStrings.Get(3194), EncodedStrings.Get(10170));
				return;
			}
			if (this.copyToNewLocationRadioButton.Checked && !global::System.IO.Directory.Exists(this.targetFolderTextBox.Text))
			{
				global::Autodesk.Revit.UI.TaskDialog.Show(EncodedStrings.Get(3194), EncodedStrings.Get(10258));
				return;
			}
			if (this.copyToNewLocationRadioButton.Checked && global::System.String.Equals(this.sourceFolderTextBox.Text.Trim(), this.targetFolderTextBox.Text.Trim(), global::System.StringComparison.InvariantCultureIgnoreCase))
			{
				global::Autodesk.Revit.UI.TaskDialog.Show(EncodedStrings.Get(3194), EncodedStrings.Get(10346));
				return;
			}
			if (!global::System.String.IsNullOrWhiteSpace(this.replaceWithTextBox.Text) && global::System.String.IsNullOrWhiteSpace(this.searchForTextBox.Text))
			{
				global::System.Windows.Forms.MessageBox.Show(this, EncodedStrings.Get(10476), EncodedStrings.Get(3194), global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			if (this.projectsOverridePreviewImageCheckBox.Checked && global::System.String.IsNullOrWhiteSpace(this.projectsPreviewViewNameTextBox.Text))
			{
				global::System.Windows.Forms.MessageBox.Show(this, EncodedStrings.Get(10554), EncodedStrings.Get(3194), global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Exclamation);
				this.projectsPreviewViewNameTextBox.Focus();
				return;
			}
			global::System.Collections.Generic.List<ProjectFile> selectedFiles = new global::System.Collections.Generic.List<ProjectFile>();
			foreach (global::System.Data.DataRow row in this.projectFilesTable.Rows)
			{
				if ((bool)row[EncodedStrings.Get(9702)])
				{
					ProjectFile projectFile = this.FindProjectFile(row);
					if (projectFile != null)
					{
						selectedFiles.Add(projectFile);
					}
				}
			}
			if (TrialMode.IsTrial() && selectedFiles.Count > TrialMode.GetMaxFileCount())
			{
				global::Autodesk.Revit.UI.TaskDialog.Show(EncodedStrings.Get(3194), global::System.String.Format(EncodedStrings.Get(10714), TrialMode.GetMaxFileCount()));
				return;
			}
			if (selectedFiles.Count == 0)
			{
				global::Autodesk.Revit.UI.TaskDialog.Show(EncodedStrings.Get(3194), EncodedStrings.Get(3802));
				return;
			}
			global::TELBEZO.RET.ProjectFileUpgrader.ConfirmationForm confirmationForm;
			if (this.copyToNewLocationRadioButton.Checked && this.remakeCentralCheckBox.Checked)
			{
				confirmationForm = new global::TELBEZO.RET.ProjectFileUpgrader.ConfirmationForm(EncodedStrings.Get(10872), global::TELBEZO.RET.ProjectFileUpgrader.MessageType.Warning);
			}
			else if (this.upgradeInPlaceRadioButton.Checked)
			{
				confirmationForm = new global::TELBEZO.RET.ProjectFileUpgrader.ConfirmationForm(EncodedStrings.Get(11418), global::TELBEZO.RET.ProjectFileUpgrader.MessageType.Info);
			}
			else
			{
				confirmationForm = new global::TELBEZO.RET.ProjectFileUpgrader.ConfirmationForm(global::System.String.Empty, global::TELBEZO.RET.ProjectFileUpgrader.MessageType.Info);
			}
			if (!global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().DisplayConfirmation || confirmationForm.ShowDialog(this) == global::System.Windows.Forms.DialogResult.OK)
			{
				global::TELBEZO.RET.ProjectFileUpgrader.ProjectFileUpgrader projectFileUpgrader = new global::TELBEZO.RET.ProjectFileUpgrader.ProjectFileUpgrader();
				projectFileUpgrader.Progress += new global::TELBEZO.RET.ProjectFileUpgrader.ProgressEventHandler(this.ThisProgressChanged);
				string sourceFolder = this.sourceFolderTextBox.Text;
				if (!sourceFolder.EndsWith(EncodedStrings.Get(2880)))
				{
					sourceFolder += EncodedStrings.Get(2880);
				}
				string targetFolder = this.targetFolderTextBox.Text;
				if (this.copyToNewLocationRadioButton.Checked && !targetFolder.EndsWith(EncodedStrings.Get(2880)))
				{
					targetFolder += EncodedStrings.Get(2880);
				}
				global::Autodesk.Revit.DB.SimpleWorksetConfiguration worksetConfiguration = (global::Autodesk.Revit.DB.SimpleWorksetConfiguration)this.worksetConfigurationComboBox.SelectedIndex;
				int upgradedCount = 0;
				if (projectFileUpgrader.UpgradeProjectFiles(app, selectedFiles, sourceFolder, this.prefixTextBox.Text, this.suffixTextBox.Text, this.searchForTextBox.Text, this.replaceWithTextBox.Text, this.upgradeInPlaceRadioButton.Checked && this.includeLinksCheckBox.Checked, this.upgradeInPlaceRadioButton.Checked && this.includeCadLinksCheckBox.Checked, this.copyToNewLocationRadioButton.Checked, targetFolder, this.copyToNewLocationRadioButton.Checked && this.remakeCentralCheckBox.Checked, this.copyToNewLocationRadioButton.Checked && this.createSubdirectoriesCheckBox.Checked, this.copyToNewLocationRadioButton.Checked && this.copyLinksCheckBox.Checked, this.copyToNewLocationRadioButton.Checked && this.copyCadLinksCheckBox.Checked, worksetConfiguration, this.upgradeContext, this.projectsOverridePreviewImageCheckBox.Checked, this.projectsPreviewViewNameTextBox.Text, out upgradedCount))
				{
					foreach (global::System.Windows.Forms.DataGridViewRow gridRow in this.projectFilesGridView.Rows)
					{
						gridRow.Cells[EncodedStrings.Get(9702)].Value = false;
					}
				}
				if (TrialMode.IsTrial())
				{
					TrialMode.SetUsedCount(TrialMode.GetUsedCount() + upgradedCount);
				}
				if (this.upgradeInPlaceRadioButton.Checked)
				{
					this.RefreshProjectFileList();
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LoadFamilyFiles(string path, bool includeSubfolders)
		{
			if (!global::System.IO.Directory.Exists(path))
			{
				return;
			}
			FamilyFilesDS familyFilesData = FamilyFilesUgrader.GetFamilyFilesData(FamilyFilesUgrader.GetRevitFiles(path, includeSubfolders));
			this.familyFilesGridView.DataSource = familyFilesData.FamilyFile;
			this.familyFilesGridView.Columns[0].Width = 60;
			this.familyFilesGridView.Columns[2].Width = 60;
			this.familyFilesGridView.Columns[4].Width = 60;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RefreshProjectFileList()
		{
			this.statusLabel.Text = EncodedStrings.Get(12222);
			this.projectFiles = ProjectFile.GetProjectFiles(this.sourceFolderTextBox.Text, this.includeSubfoldersCheckBox.Checked);
			for (int index = this.projectFilesTable.Rows.Count - 1; index > -1; index--)
			{
				global::System.Data.DataRow row = this.projectFilesTable.Rows[index];
				if (this.FindProjectFile(row) == null)
				{
					row.Delete();
				}
			}
			foreach (ProjectFile projectFile in this.projectFiles)
			{
				string[] keys = new string[]
				{
					projectFile.GetName(),
					projectFile.GetFolderPath()
				};
				global::System.Data.DataRowCollection rows = this.projectFilesTable.Rows;
				global::System.Data.DataRow existingRow;
				object[] keyValues = keys;
				existingRow = rows.Find(keyValues);
				if (existingRow == null)
				{
					this.projectFilesTable.Rows.Add(new object[]
					{
						false,
						projectFile,
						projectFile.Version,
						projectFile.GetFolderPath(),
						projectFile.GetModifiedDate()
					});
				}
				else
				{
					existingRow.ItemArray = new object[]
					{
						existingRow[0],
						projectFile,
						projectFile.Version,
						projectFile.GetFolderPath(),
						projectFile.GetModifiedDate()
					};
				}
			}
			this.projectFilesTable.AcceptChanges();
			this.projectFilesGridView.Sort(this.projectFilesGridView.Columns[EncodedStrings.Get(9720)], global::System.ComponentModel.ListSortDirection.Ascending);
			this.statusLabel.Text = EncodedStrings.Get(3788);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ProjectFile FindProjectFile(global::System.Data.DataRow row)
		{
			global::TELBEZO.RET.ProjectFileUpgrader.MainForm.ProjectFileRowMatcher matcher = new global::TELBEZO.RET.ProjectFileUpgrader.MainForm.ProjectFileRowMatcher();
			matcher.row = row;
			return this.projectFiles.Find(new global::System.Predicate<ProjectFile>(matcher.Matches));
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RunCommand(AddInRevitCommand command)
		{
			this.SetControlsEnabled(false);
			if (global::TELBEZO.RET.ProjectFileUpgrader.Common.IsModeless)
			{
				this.RevitCommandInfo.SetCommand(command);
				this.commandEvent.Raise();
			}
			else
			{
				this.ExecuteRevitCommand(command);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LoadUserSettings()
		{
			try
			{
				this.targetFolderTextBox.Text = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().TargetFolder;
				this.remakeCentralCheckBox.Checked = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().RemakeCentral;
				this.createSubdirectoriesCheckBox.Checked = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().CreateSubdirectories;
				this.copyLinksCheckBox.Checked = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().CopyLinks;
				this.copyCadLinksCheckBox.Checked = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().CopyCADLinks;
				this.includeLinksCheckBox.Checked = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().IncludeLinks;
				this.includeCadLinksCheckBox.Checked = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().IncludeCADLinks;
				this.copyToNewLocationRadioButton.Checked = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().CopyToNewLocation;
				this.upgradeInPlaceRadioButton.Checked = !global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().CopyToNewLocation;
				this.prefixTextBox.Text = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().Prefix;
				this.suffixTextBox.Text = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().Suffix;
				this.searchForTextBox.Text = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().SearchFor;
				this.replaceWithTextBox.Text = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().ReplaceWith;
				this.worksetConfigurationComboBox.SelectedIndex = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().WorksetConfiguration;
				if (global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().RememberLastWindowSizeAndPosition)
				{
					if (global::System.Windows.Forms.Screen.AllScreens.Length == 1 && global::System.Windows.Forms.Screen.PrimaryScreen != null && (global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().MainFormWindowPosition.X > global::System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width || global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().MainFormWindowPosition.X + global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().MainFormWindowSize.Width < 0))
					{
						this.Location = new global::System.Drawing.Point(200, 200);
					}
					else
					{
						if (global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().MainFormWindowPosition.X != 0 || global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().MainFormWindowPosition.Y != 0)
						{
							this.Location = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().MainFormWindowPosition;
						}
						if (global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().MainFormWindowSize.Width != 0 || global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().MainFormWindowSize.Height != 0)
						{
							this.Size = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().MainFormWindowSize;
						}
					}
				}
				else
				{
					this.Location = new global::System.Drawing.Point(200, 200);
				}
				this.includeSubfoldersCheckBox.Checked = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().IncludeSubfolders;
				this.sourceFolderTextBox.Text = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().SourceFolder;
				this.familyFolderTextBox.Text = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().LastFamilyFolderPath;
				this.familyTargetFolderTextBox.Text = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().CopyFamilyPathLocation;
				this.includeFamilySubfoldersCheckBox.Checked = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().IncludeFamilySubfolders;
				this.createRelativeFamilySubfoldersCheckBox.Checked = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().CreateRelativeFamilySubfolders;
				this.projectsOverridePreviewImageCheckBox.Checked = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().ProjectsOverridePreviewImage;
				this.projectsPreviewViewNameTextBox.Text = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().ProjectsOverridePreviewImageViewName;
				this.familiesOverridePreviewImageCheckBox.Checked = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().FamiliesOverridePreviewImage;
				this.familiesPreviewViewNameTextBox.Text = global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().FamiliesOverridePreviewImageViewName;
			}
			catch
			{
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SaveUserSettings()
		{
			try
			{
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().SourceFolder = this.sourceFolderTextBox.Text;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().TargetFolder = this.targetFolderTextBox.Text;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().IncludeSubfolders = this.includeSubfoldersCheckBox.Checked;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().RemakeCentral = this.remakeCentralCheckBox.Checked;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().CreateSubdirectories = this.createSubdirectoriesCheckBox.Checked;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().CopyLinks = this.copyLinksCheckBox.Checked;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().CopyCADLinks = this.copyCadLinksCheckBox.Checked;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().IncludeLinks = this.includeLinksCheckBox.Checked;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().IncludeCADLinks = this.includeCadLinksCheckBox.Checked;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().CopyToNewLocation = this.copyToNewLocationRadioButton.Checked;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().IncludeFamilySubfolders = this.includeFamilySubfoldersCheckBox.Checked;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().CreateRelativeFamilySubfolders = this.createRelativeFamilySubfoldersCheckBox.Checked;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().Prefix = this.prefixTextBox.Text;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().Suffix = this.suffixTextBox.Text;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().SearchFor = this.searchForTextBox.Text;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().ReplaceWith = this.replaceWithTextBox.Text;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().WorksetConfiguration = this.worksetConfigurationComboBox.SelectedIndex;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().ProjectsOverridePreviewImage = this.projectsOverridePreviewImageCheckBox.Checked;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().ProjectsOverridePreviewImageViewName = this.projectsPreviewViewNameTextBox.Text;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().FamiliesOverridePreviewImage = this.familiesOverridePreviewImageCheckBox.Checked;
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().FamiliesOverridePreviewImageViewName = this.familiesPreviewViewNameTextBox.Text;
				if (this.WindowState == global::System.Windows.Forms.FormWindowState.Normal)
				{
					global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().MainFormWindowPosition = this.Location;
					global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().MainFormWindowSize = this.Size;
				}
				global::TELBEZO.RET.ProjectFileUpgrader.UserSettings.GetInstance().Save();
			}
			catch
			{
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowUserGuide()
		{
			global::TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(global::TELBEZO.RET.ProjectFileUpgrader.Common.GetUserGuidePath(), this);
		}
	}
}
