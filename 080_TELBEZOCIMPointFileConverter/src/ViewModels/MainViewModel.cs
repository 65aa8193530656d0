/*
 * Main window view model for a tool that converts point text files using a translation file, with
 * settings, licensing and analytics. Initialize sets up analytics, then licensing, then loads
 * saved options; if licensing cannot be created, the main window is closed. Bound properties raise
 * PropertyChanged so the window reflects each change, and commands call the private methods below,
 * most of which catch exceptions and pass them to ShowErrorMessage. Apply saves every option back
 * to user settings before handing the file list and options to RepeatingWorkController.Run, so
 * choices persist even if the conversion itself fails.
 */
using TELBEZO.Analytics.Shared;
using TELBEZO.CIM.PointFileConverter.Controllers;
using TELBEZO.CIM.PointFileConverter.Models;
using TELBEZO.CIM.PointFileConverter.Properties;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace TELBEZO.CIM.PointFileConverter.ViewModels
{
	public partial class MainViewModel : MainAddInViewModelBase, INotifyPropertyChanged
	{
		/// <summary>
		/// Path of the translation file; LoadSettings sets it through this property only when a
		/// saved path exists, so an empty saved value leaves the current one untouched.
		/// </summary>
		public string TranslationFilePath
		{
			get { return this._translationFilePath; }
			set
			{
				this._translationFilePath = value;
				this.OnPropertyChanged();
			}
		}

		public string SaveToFolderPath
		{
			get { return this._saveToFolderPath; }
			set
			{
				this._saveToFolderPath = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Position of the column to convert, passed as given to RepeatingWorkController.Run;
		/// nothing here checks its range.
		/// </summary>
		public int ColumnToConvertPosition
		{
			get { return this._columnToConvertPosition; }
			set
			{
				this._columnToConvertPosition = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// This flag and SaveConvertedFilesToSpecifiedFolder are stored separately, so nothing in
		/// this class keeps exactly one of them true.
		/// </summary>
		public bool SaveConvertedFilesToSameFolder
		{
			get { return this._saveConvertedFilesToSameFolder; }
			set
			{
				this._saveConvertedFilesToSameFolder = value;
				this.OnPropertyChanged();
			}
		}

		public bool SaveConvertedFilesToSpecifiedFolder
		{
			get { return this._saveConvertedFilesToSpecifiedFolder; }
			set
			{
				this._saveConvertedFilesToSpecifiedFolder = value;
				this.OnPropertyChanged();
			}
		}

		public bool IgnoreComments
		{
			get { return this._ignoreComments; }
			set
			{
				this._ignoreComments = value;
				this.OnPropertyChanged();
			}
		}

		public string ConvertedFileNamePrefix
		{
			get { return this._convertedFileNamePrefix; }
			set
			{
				this._convertedFileNamePrefix = value;
				this.OnPropertyChanged();
			}
		}

		public string ConvertedFileNameSuffix
		{
			get { return this._convertedFileNameSuffix; }
			set
			{
				this._convertedFileNameSuffix = value;
				this.OnPropertyChanged();
			}
		}

		public bool ReportMissingConversionCodes
		{
			get { return this._reportMissingConversionCodes; }
			set
			{
				this._reportMissingConversionCodes = value;
				this.OnPropertyChanged();
			}
		}

		public bool IsTabDelimitedFileFormat
		{
			get { return this._isTabDelimitedFileFormat; }
			set
			{
				this._isTabDelimitedFileFormat = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// The getter is private so only this class can invoke the close callback; setting it makes
		/// the cancel command re-check whether it can run, since that check may depend on this
		/// callback.
		/// </summary>
		internal Action CloseAction
		{
			private get
			{
				return this._closeAction;
			}

			set
			{
				this._closeAction = value;
				this._cancelCommand?.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Plain list, so adding or removing items here raises no change notification.
		/// </summary>
		public List<string> SelectedFilesToConvert
		{
			get
			{
				return this._selectedFilesToConvert;
			}
		}
		/// <summary>
		/// Observable so the bound list refreshes as AddFilesToConvert and RemoveFilesToConvert
		/// change it.
		/// </summary>
		public ObservableCollection<string> FilesToConvert
		{
			get
			{
				return this._filesToConvert;
			}
		}

		public ICommand SelectTranslationFileCommand
		{
			get { return this._selectTranslationFileCommand; }
		}

		public ICommand OpenSampleTranslationFileCommand
		{
			get { return this._openSampleTranslationFileCommand; }
		}

		public ICommand AddFilesToConvertCommand
		{
			get { return this._addFilesToConvertCommand; }
		}

		public ICommand RemoveFilesToConvertCommand
		{
			get { return this._removeFilesToConvertCommand; }
		}

		public ICommand SaveToFolderPathCommand
		{
			get { return this._saveToFolderPathCommand; }
		}

		public ICommand ApplyCommand
		{
			get { return this._applyCommand; }
		}

		public ICommand CancelCommand
		{
			get { return this._cancelCommand; }
		}

		public ICommand ChangeLicensingCommand
		{
			get { return this._changeLicensingCommand; }
		}

		/// <summary>
		/// Order matters: analytics first, then licensing, which may close the main window, then
		/// settings.
		/// </summary>
		internal void Initialize()
		{
			this.InitializeAnalytics();
			this.InitializeAndAcquireLicense();
			this.LoadSettings();
		}

		private void InitializeAnalytics()
		{
			// Each run gets a new random session id.
			this.Analytics = new ActivityTracker(Guid.NewGuid(), "Point File Converter");

			if (this.Analytics != null)
			{
				try
				{
					// Flurry SDK documentation : "App versions are case senstive, in the format of xxx.xxx.xxx where x is a number."
					Version version = typeof(MainViewModel).Assembly.GetName().Version;
					this.Analytics.AppVersion = string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);;

					Debug.WriteLine("Flurry Analytics AppVersion set to " + this.Analytics.AppVersion);
				}
				catch (Exception exception)
				{
					Debug.WriteLine("Flurry Analytics SDK failed to set AppVersion: " + exception.Message);
				}

				// Any registry or formatting failure is only written to debug output, leaving
				// DeviceId unset.
				try
				{
					// Because we're using the full .NET framework, we need to get the OS version number manually,
					// otherwise Flurry SDK will return CLR version number.
					this.Analytics.DeviceId = Environment.UserName + "/" + Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CurrentMajorVersionNumber", -1)) + "." + Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CurrentMinorVersionNumber", -1)) + "." + Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CurrentBuildNumber", -1));

					Debug.WriteLine("Flurry Analytics DeviceId set to " + this.Analytics.DeviceId);
				}
				catch (Exception exception)
				{
					Debug.WriteLine("Flurry Analytics SDK failed to set DeviceId: " + exception.Message);
				}
			}
		}

		private void InitializeAndAcquireLicense()
		{
			try
			{
				this.Licensing = new LicensedProduct("PointFileConverter");

				Version version = typeof(MainViewModel).Assembly.GetName().Version;
				this.Licensing.ProductVersion = string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
			}
			catch (Exception exception)
			{
				// A null Licensing marks the failure for the close check below.
				this.Licensing = null;

				this.ShowErrorMessage(exception);
				Log.Error("InitializeAndAcquireLicense", exception);
			}

			// The window is closed only if it has been assigned by the time this runs.
			if ((this.Licensing == null) &&
				(this._mainWindow != null))
			{
				this._mainWindow.Close();
			}
		}

		/// <summary>
		/// Most values go straight into the backing fields, so no PropertyChanged is raised for
		/// them; the window needs to read them after this call.
		/// </summary>
		internal void LoadSettings()
		{
			this._columnToConvertPosition = Settings.Default.ColumnToConvertPosition;
			this._saveConvertedFilesToSameFolder = Settings.Default.SaveConvertedFilesToSameFolder;
			this._saveConvertedFilesToSpecifiedFolder = Settings.Default.SaveConvertedFilesToSpecifiedFolder;
			this._ignoreComments = Settings.Default.IgnoreComments;
			this._convertedFileNamePrefix = Settings.Default.ConvertedFileNamePrefix;
			this._convertedFileNameSuffix = Settings.Default.ConvertedFileNameSuffix;
			this._reportMissingConversionCodes = Settings.Default.ReportMissingConversionCodes;
			this._isTabDelimitedFileFormat = Settings.Default.IsTabDelimitedFileFormat;

			if (!string.IsNullOrEmpty(Settings.Default.TranslationFilePath))
			{
				this.TranslationFilePath = Settings.Default.TranslationFilePath;
			}
		}

		/// <summary>
		/// Writes every option, including an empty TranslationFilePath, then persists them with
		/// Save.
		/// </summary>
		internal void SaveSettings()
		{
			Settings.Default.ColumnToConvertPosition = this.ColumnToConvertPosition;
			Settings.Default.SaveConvertedFilesToSameFolder = this.SaveConvertedFilesToSameFolder;
			Settings.Default.SaveConvertedFilesToSpecifiedFolder = this.SaveConvertedFilesToSpecifiedFolder;
			Settings.Default.IgnoreComments = this.IgnoreComments;
			Settings.Default.ConvertedFileNamePrefix = this.ConvertedFileNamePrefix;
			Settings.Default.ConvertedFileNameSuffix = this.ConvertedFileNameSuffix;
			Settings.Default.ReportMissingConversionCodes = this.ReportMissingConversionCodes;
			Settings.Default.IsTabDelimitedFileFormat = this.IsTabDelimitedFileFormat;
			Settings.Default.TranslationFilePath = this.TranslationFilePath;

			Settings.Default.Save();
		}

		private void Cancel()
		{
			// Ends the whole application, not just this window.
			System.Windows.Application.Current.Shutdown();
		}

		/// <summary>
		/// Always returns true, so this check never disables the command.
		/// </summary>
		private bool CanApply()
		{
			return true;
		}

		private void Apply()
		{
			try
			{
				// Settings are saved before the output check, so options persist even when the
				// conversion is refused.
				this.SaveSettings();

				// The log level comes from user settings and is re-applied on every run.
				Log.SetLogLevel(Settings.Default.DebugLogLevel);

				// Refuses the run when no prefix or suffix is set and output goes to the source
				// folder, the case the message calls an output file conflict.
				if (string.IsNullOrEmpty(this.ConvertedFileNamePrefix) && string.IsNullOrEmpty(this.ConvertedFileNameSuffix) && this.SaveConvertedFilesToSameFolder)
				{
					System.Windows.Forms.MessageBox.Show("Output File Conflict!\r\n(1) Please provide either 'Output File Name Prefix' or 'Output File Name Suffix'\r\n                        ---OR---\r\n(2) Specify 'Save To' Folder Path\r\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					RepeatingWorkController.Run(this.SelectedFilesToConvert, this.FilesToConvert, this.TranslationFilePath, this.SaveToFolderPath, this.ColumnToConvertPosition, this.SaveConvertedFilesToSameFolder, this.SaveConvertedFilesToSpecifiedFolder, this.IgnoreComments, this.ConvertedFileNamePrefix, this.ConvertedFileNameSuffix, this.ReportMissingConversionCodes, this.IsTabDelimitedFileFormat);

					if (this.Analytics != null)
					{
						Debug.WriteLine("Sending analytics: Point File Converter v" + AssemblyInfo.FileVersion);
					}
				}
			}
			catch (Exception exception)
			{
				this.ShowErrorMessage(exception);
			}
		}

		private void SaveToFolder()
		{
			try
			{
				// The chosen path is kept only when the user confirms with OK; cancelling keeps
				// the previous folder.
				System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();

				if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					this.SaveToFolderPath = folderBrowserDialog.SelectedPath;
				}
			}
			catch (Exception exception)
			{
				this.ShowErrorMessage(exception);
			}
		}

		/// <summary>
		/// With files selected, removes just those; with none selected, clears the whole list.
		/// </summary>
		private void RemoveFilesToConvert()
		{
			if (this.SelectedFilesToConvert.Any())
			{
				// The loop ends only when SelectedFilesToConvert becomes empty, and nothing in
				// this method removes from it, so it relies on the selection shrinking as items
				// leave FilesToConvert.
				while (this.SelectedFilesToConvert.Any())
				{
					this.FilesToConvert.Remove(this.SelectedFilesToConvert[0]);
				}
			}
			else
			{
				this.FilesToConvert.Clear();
			}
		}

		private void AddFilesToConvert()
		{
			try
			{
				System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
				openFileDialog.Multiselect = true;
				openFileDialog.DefaultExt = ".txt";

				if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// Each chosen file is checked on its own, so one unreadable or binary file
					// does not stop the others from being added.
					foreach (string text in openFileDialog.FileNames)
					{
						bool isBinary;
						//can not convert binary files
						if (!this.IsBinaryData(text,out isBinary))
						{
							System.Windows.MessageBox.Show(string.Format("Error opening file \"{0}\" at {1}", Path.GetFileName(text), Path.GetDirectoryName(text)), "Error");
						}
						else
						{
							if (isBinary)
							{
								System.Windows.MessageBox.Show(string.Format("Can not convert the file \"{0}\" because it is binary file.", text), "Error");
							}
							else
							{
								// Skips paths already listed; the comparison is an exact string
								// match, so paths differing only in case both get added.
								if (!this.FilesToConvert.Contains(text))
								{
									this.FilesToConvert.Add(text);
								}
							}
							
						}

					}
				}
			}
			catch (Exception exception)
			{
				this.ShowErrorMessage(exception);
			}
		}

		private void OpenSampleTranslationFile()
		{
			try
			{
				// Resolves the sample file against the current working directory, which may differ
				// from the program's folder, and opens it with its associated application.
				Process.Start(Environment.CurrentDirectory + "\\" + Settings.Default.TranslationFileName);
			}
			catch (Exception exception)
			{
				this.ShowErrorMessage(exception);
			}
		}

		private void SelectTranslationFile()
		{
			try
			{
				// Only the file name is taken; the file is not opened or checked here.
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.DefaultExt = ".txt";

				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					this.TranslationFilePath = openFileDialog.FileName;
				}
			}
			catch (Exception exception)
			{
				this.ShowErrorMessage(exception);
			}
		}

		private void ChangeLicensing()
		{
			try
			{
				// Any type other than Trial is treated as a valid license and its holder and
				// expiry date are shown.
				if (this.Licensing.Type != LicenseType.Trial)
				{
					MessageBox.Show(string.Format("The current licensing for this add-in is for \"{0}\"{1}The license will expire on \"{2}\"", this.Licensing.CompanyName, Environment.NewLine, this.Licensing.SubscriptionExpirationDate));
				}
				else
				{
					MessageBox.Show(string.Format("The license has expired or is not valid{0}Activate a new license or contact support {1}@{2}", Environment.NewLine, "Support", "pointconverter-help.example"));
				}
			}
			catch (Exception exception)
			{
				this.ShowErrorMessage(exception);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// Copying the handler first means a subscriber removed after the null check cannot
			// make the call fail.
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;

			if (propertyChanged != null)
			{
				// The name comes from CallerMemberName, so calling this from a property setter
				// reports that property's name.
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
