/*
 * Backs the main window of a point-file converter by holding the conversion options as bindable
 * properties and exposing them as commands. The user picks a translation workbook and a list of
 * input files through file dialogs, and the chosen folders are written to the user settings
 * straight away. The Apply command checks the options and builds one FileSaver, one
 * TranslationFile and one FileConverter. It then converts and saves each listed file, collecting
 * failures in an event log that is shown as a report at the end. The constructor throws when no
 * license can be acquired. LoadValuesFromSettings and SaveValuesToSettings are internal, so the
 * owner of the view model decides when the options are restored and stored.
 */
namespace TELBEZO.CIM.PointFileConverter.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Input;
    using Properties;

    using Microsoft.Win32;
    using RET.AppLicensing;
    using TELBEZO.Util.LoggingTools;
    using SpreadsheetGear;
    using Util.CommonDialogs;
    using Util.WPF;

    using RelayCommand = TELBEZO.CIM.PointFileConverter.RelayCommand;
    using Cursor = System.Windows.Forms.Cursor;
    using Cursors = System.Windows.Forms.Cursors;
    using OpenFileDialog = Microsoft.Win32.OpenFileDialog;

    /// <summary>
    /// ViewModel for the MainWindow.
    /// </summary>
    public class MainViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Output folder, which Apply uses only when converted files are not saved beside their
        /// sources; Apply refuses to run if it is blank in that case.
        /// </summary>
        private string saveToFolderPath;
        private string translationFilePath;
        private string convertedFileNamePrefix;
        private string convertedFileNameSuffix;
        /// <summary>
        /// Position of the column to convert; CanApply requires it to be above zero, and a stored
        /// value of 0 is read back as 5.
        /// </summary>
        private int columnToConvertPosition;

        private bool ignoreComments;

        /// <summary>
        /// Both location flags are kept separately; SaveValuesToSettings stores SpecifiedFolder
        /// when this one is set, even if the same-folder flag is also true.
        /// </summary>
        private bool saveConvertedFilesToSpecifiedFolder;
        /// <summary>
        /// Set to true by the constructor, so a fresh instance saves beside the source files until
        /// settings or the user change it.
        /// </summary>
        private bool saveConvertedFilesToSameFolder;
        private bool reportMissingConversionCodes;
        private bool isTabDelimitedFileFormat;

        /// <summary>
        /// Passed by reference to the license check in the constructor, which may assign it;
        /// ChangeLicensing calls it through a null-conditional, so a null value does nothing there.
        /// </summary>
        internal RET.AppLicensing.LicenseManager licenseManager;
        #region Events

        /// <summary>
        /// Event that is raised when a propertyValue of this object (or a child) has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Creates the PropertyChanged notification event.
        /// </summary>
        /// <param name="propertyName">The name of the propertyValue that changed.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call makes raising safe when no view is subscribed; every
            // setter passes its name explicitly instead of relying on the caller-name default.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the TranslationFilePath.
        /// </summary>
        public string TranslationFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.translationFilePath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
                {
                this.translationFilePath = value;
                // The event is raised on every assignment, even when the new value equals the old
                // one, and the same pattern repeats in the setters below.
                this.OnPropertyChanged(nameof(this.TranslationFilePath));
            }
        }

        /// <summary>
        /// Gets or sets the SaveToFolderPath.
        /// </summary>
        public string SaveToFolderPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.saveToFolderPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
                {
                this.saveToFolderPath = value;
                this.OnPropertyChanged(nameof(this.SaveToFolderPath));
            }
        }
        
        /// <summary>
        /// Gets or sets ColumnToConvertPosition.
        /// </summary>
        public int ColumnToConvertPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.columnToConvertPosition; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
                {
                this.columnToConvertPosition = value;
                this.OnPropertyChanged(nameof(this.ColumnToConvertPosition));
            }
        }
        
        /// <summary>
        /// Gets or sets SaveConvertedFilesToSameFolder.
        /// </summary>
        public bool SaveConvertedFilesToSameFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.saveConvertedFilesToSameFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
                {
                this.saveConvertedFilesToSameFolder = value;
                this.OnPropertyChanged(nameof(this.SaveConvertedFilesToSameFolder));
            }
        }
        
        /// <summary>
        /// Gets or sets SaveConvertedFilesToSpecifiedFolder.
        /// </summary>
        public bool SaveConvertedFilesToSpecifiedFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.saveConvertedFilesToSpecifiedFolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
                {
                this.saveConvertedFilesToSpecifiedFolder = value;
                this.OnPropertyChanged(nameof(this.SaveConvertedFilesToSpecifiedFolder));
            }
        }

        /// <summary>
        /// Gets or sets IgnoreComments.
        /// </summary>
        public bool IgnoreComments
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.ignoreComments; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
                {
                this.ignoreComments = value;
                this.OnPropertyChanged(nameof(this.IgnoreComments));
            }
        }
        
        /// <summary>
        /// Gets or sets the ConvertedFileNamePrefix.
        /// </summary>
        public string ConvertedFileNamePrefix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.convertedFileNamePrefix; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
                {
                this.convertedFileNamePrefix = value;
                this.OnPropertyChanged(nameof(this.ConvertedFileNamePrefix));
            }
        }
        
        /// <summary>
        /// Gets or sets the ConvertedFileNameSuffix.
        /// </summary>
        public string ConvertedFileNameSuffix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.convertedFileNameSuffix; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
                {
                this.convertedFileNameSuffix = value;
                this.OnPropertyChanged(nameof(this.ConvertedFileNameSuffix));
            }
        }

        /// <summary>
        /// Gets or sets ReportMissingConversionCodes.
        /// </summary>
        public bool ReportMissingConversionCodes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.reportMissingConversionCodes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
                {
                this.reportMissingConversionCodes = value;
                this.OnPropertyChanged(nameof(this.ReportMissingConversionCodes));
            }
        }

        /// <summary>
        /// Gets or sets IsTabDelimitedFileFormat.
        /// </summary>
        public bool IsTabDelimitedFileFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isTabDelimitedFileFormat; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only the field is updated here; Apply reads it to choose plain text output
                // instead of CSV.
                this.isTabDelimitedFileFormat = value;                
            }
        }

        /// <summary>
        /// The action is settable from outside but readable only inside this class; Cancel runs it,
        /// and when nothing has been assigned Cancel has no effect.
        /// </summary>
        internal Action FilterComboBoxCommand { private get; set; }

        /// <summary>
        /// Gets the list of selected files to convert.
        /// </summary>
        public List<string> SelectedFilesToConvert { get; } = new List<string>();

        /// <summary>
        /// Gets the list of FilesToConvert.
        /// </summary>
        public ObservableCollection<string> FilesToConvert { get; } = new ObservableCollection<string>();

        /// <summary>
        /// Gets the SelectTranslationFileCommand.
        /// </summary>
        public ICommand SelectTranslationFileCommand { get; }

        /// <summary>
        /// Gets the OpenSampleTranslationFileCommand.
        /// </summary>
        public ICommand OpenSampleTranslationFileCommand { get; }

        /// <summary>
        /// Gets the AddFilesToConvertCommand.
        /// </summary>
        public ICommand AddFilesToConvertCommand { get; }

        /// <summary>
        /// Gets the RemoveFilesToConvertCommand.
        /// </summary>
        public ICommand RemoveFilesToConvertCommand { get; }

        /// <summary>
        /// Gets the SaveToFolderPathCommand.
        /// </summary>
        public ICommand SaveToFolderPathCommand { get; }

        /// <summary>
        /// Gets the ApplyCommand.
        /// </summary>
        public ICommand ApplyCommand { get; }

        /// <summary>
        /// Gets the CancelCommand.
        /// </summary>
        public ICommand CancelCommand { get; }

        /// <summary>
        /// Gets the ChangeLicensingCommand.
        /// </summary>
        public ICommand ChangeLicensingCommand { get; }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MainViewModel class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainViewModel()
        {
            // These defaults apply before any call to LoadValuesFromSettings, which may replace
            // them with stored values.
            this.ColumnToConvertPosition = 5;
            this.SaveConvertedFilesToSameFolder = true;
            this.ReportMissingConversionCodes = true;
            this.IgnoreComments = true;

            // Initialize the commands
            this.SelectTranslationFileCommand = new RelayCommand(this.SelectTranslationFile);
            this.OpenSampleTranslationFileCommand = new RelayCommand(this.OpenSampleTranslationFile);
            this.AddFilesToConvertCommand = new RelayCommand(this.AddFilesToConvert);
            this.RemoveFilesToConvertCommand = new RelayCommand(this.RemoveFilesToConvert);
            this.SaveToFolderPathCommand = new RelayCommand(this.SetSaveToFolderPath);
            // Apply is the only command with a can-execute predicate, so its enabled state follows
            // CanApply.
            this.ApplyCommand = new RelayCommand(this.Apply, this.CanApply);
            this.CancelCommand = new RelayCommand(this.Cancel);
            this.ChangeLicensingCommand = new RelayCommand(this.ChangeLicensing);

            // The flag is set through the reference argument; staying false means no license was
            // obtained.
            bool returnValue = false;
            Common.EnsureLicensedForProduct(ref this.licenseManager, ref returnValue);
            if (!returnValue)
            {
                // Throwing here means no view model is created at all when licensing fails.
                throw new Exception("Unable to acquire license");
            }
            // The silent check runs only after a license has been confirmed above.
            Common.ExecuteSilentLicenseCheck();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the settings used when the application was last used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadValuesFromSettings()
        {
            try
            {
                // The setting holds the full path of the translation file, because
                // SelectTranslationFile writes the selected file name into it.
                this.TranslationFilePath = Settings.Default.TranslationFileFolderPath;
                // A stored 0 is treated as unset, so a saved 0 becomes 5, while a saved 3 stays 3.
                this.ColumnToConvertPosition = Settings.Default.ColumnToConvertPosition == 0 ? 5 : Settings.Default.ColumnToConvertPosition;
                // The stored integer is cast to the enum; a value that matches neither case leaves
                // both location flags as they were.
                switch ((SaveConvertedFilesTo)Settings.Default.SaveConvertedFilesTo)
                {
                    case SaveConvertedFilesTo.SameFolder:
                        this.SaveConvertedFilesToSameFolder = true;
                        break;
                    case SaveConvertedFilesTo.SpecifiedFolder:
                        this.SaveConvertedFilesToSpecifiedFolder = true;
                        break;
                }

                this.IgnoreComments = Settings.Default.IgnoreComments;
                this.SaveToFolderPath = Settings.Default.SaveConvertedFilesFolderPath;
                this.ConvertedFileNamePrefix = Settings.Default.ConvertedFileNamePrefix;
                this.ConvertedFileNameSuffix = Settings.Default.ConvertedFileNameSuffix;
                // A blank or whitespace-only suffix is replaced, so for example a saved " " loads
                // as "-CONV".
                if (string.IsNullOrWhiteSpace(this.ConvertedFileNameSuffix))
                {
                    this.ConvertedFileNameSuffix = @"-CONV";
                }

                this.ReportMissingConversionCodes = Settings.Default.ReportMissingConversionCodes;
            }
            catch (Exception exception)
            {
                // Any failure is rethrown with a fixed message, and the original exception is kept
                // as the inner exception.
                throw new Exception("Error loading value from user settings.", exception);
            }
        }

        /// <summary>
        /// Save the values to settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SaveValuesToSettings()
        {
            try
            {
                Settings.Default.TranslationFileFolderPath = this.TranslationFilePath;
                Settings.Default.ColumnToConvertPosition = this.ColumnToConvertPosition;
                // When both flags are true, the second check overwrites this value with
                // SpecifiedFolder; when both are false, the stored location is left unchanged.
                if (this.SaveConvertedFilesToSameFolder)
                {
                    Settings.Default.SaveConvertedFilesTo = (int)SaveConvertedFilesTo.SameFolder;
                }

                if (this.SaveConvertedFilesToSpecifiedFolder)
                {
                    Settings.Default.SaveConvertedFilesTo = (int)SaveConvertedFilesTo.SpecifiedFolder;
                }

                Settings.Default.IgnoreComments = this.IgnoreComments;
                Settings.Default.SaveConvertedFilesFolderPath = this.SaveToFolderPath;
                Settings.Default.ConvertedFileNamePrefix = this.ConvertedFileNamePrefix;
                Settings.Default.ConvertedFileNameSuffix = this.ConvertedFileNameSuffix;
                Settings.Default.ReportMissingConversionCodes = this.ReportMissingConversionCodes;
                // Nothing assigned above is persisted until this Save call succeeds.
                Settings.Default.Save();
            }
            catch (Exception exception)
            {
                throw new Exception("Error saving user settings.", exception);
            }
        }

        /// <summary>
        /// Closes the parent window of this view without any code be performed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Cancel()
        {
            // Runs the externally assigned action, if any; no settings are saved and no files are
            // touched.
            this.FilterComboBoxCommand?.Invoke();
        }

        /// <summary>
        /// Determines if the Apply command can be executed.
        /// </summary>
        /// <returns>Indication if the Apply command can be executed.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanApply()
        {
            // The conditions short-circuit from left to right, so File.Exists runs only when the
            // path is not blank, and the disk is checked again on every query.
            return !string.IsNullOrWhiteSpace(this.TranslationFilePath) &&
                   File.Exists(this.TranslationFilePath) &&
                   this.FilesToConvert.Any() &&
                   this.ColumnToConvertPosition > 0;
        }

        /// <summary>
        /// Apply the user settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Apply()
        {
            // Apply repeats the check because it can be reached without going through the
            // command's enabled state.
            if (!this.CanApply())
            {
                return;
            }

            // The message names the option by trimming the property name; for example,
            // "SaveConvertedFilesToSpecifiedFolder" minus "SaveConvertedFilesTo" gives
            // "SpecifiedFolder".
            if (!this.SaveConvertedFilesToSameFolder && string.IsNullOrWhiteSpace(this.SaveToFolderPath))
            {
                MessageBox.Show(
                    $"{nameof(this.SaveConvertedFilesToSpecifiedFolder).Replace(@"SaveConvertedFilesTo", string.Empty)} has been chosen as the location to save converted point files.  Please specify a \"Save converted files to folder\".",
                    Resources.MainWindow_Title);
                return;
            }

            // Only an empty or null prefix and suffix trigger this; a prefix made of spaces counts
            // as specified, unlike the whitespace test used for the folder above.
            if (this.SaveConvertedFilesToSameFolder &&
                string.IsNullOrEmpty(this.ConvertedFileNamePrefix) &&
                string.IsNullOrEmpty(this.ConvertedFileNameSuffix))
            {
                MessageBox.Show(
                    $"At least one of the {nameof(this.ConvertedFileNamePrefix)} or {nameof(this.ConvertedFileNameSuffix)} must be specified when converting to the \"{nameof(this.SaveConvertedFilesToSameFolder).Replace(@"SaveConvertedFilesTo", string.Empty)}\"",
                    Resources.MainWindow_Title);
                return;
            }
            // Capture all errors that occur during conversion and create a report at the end.
            try
            {
                // A wait cursor is shown for the whole run, and it is reset both after the loop
                // and in the finally block.
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                // A single event log gathers messages from the converter and from the per-file
                // catch below, so one report covers the whole batch.
                var eventLogging = new EventLoggingDSFunctions(Resources.ApplicationName, true, true, true);
                // CSV is the default output format; the tab-delimited flag switches it to plain
                // text.
                var outputFileType = SpreadsheetGear.FileFormat.CSV;
                if (this.IsTabDelimitedFileFormat)
                {
                    outputFileType = SpreadsheetGear.FileFormat.Text;
                }
                // One saver with the current naming and location options is shared by every file
                // in the batch.
                var fileSaver = new FileSaver(
                    this.SaveConvertedFilesToSameFolder,
                    this.SaveToFolderPath,
                    this.ConvertedFileNamePrefix,
                    this.ConvertedFileNameSuffix,
                    outputFileType);
                // The translation file is opened once before the loop; if that fails, the outer
                // catch shows the error and no file is converted.
                var translationFile = new TranslationFile(this.TranslationFilePath);
                var fileConverter = new FileConverter(
                    translationFile,
                    this.ColumnToConvertPosition,
                    this.IgnoreComments,
                    this.ReportMissingConversionCodes);

                // Files are converted in list order; each conversion result is passed straight to
                // the saver.
                foreach (var reportName in this.FilesToConvert)
                {
                    try
                    {
                        var converter = fileConverter.Convert(reportName, eventLogging);
                        fileSaver.Save(reportName, converter);
                    }
                    catch (Exception exception)
                    {
                        // A failing file is logged as an error, with its path as the third
                        // argument, and the loop moves on to the next file.
                        eventLogging.AddEvent(SeverityLevel.Error, exception.Message, reportName);
                    }
                }

                // The cursor is restored before any dialog opens, so the report and message boxes
                // show a normal pointer.
                Cursor.Current = Cursors.Default;
                Cursor.Show();

                // The report window opens only when at least one event was logged; otherwise the
                // user sees only the completion prompt below.
                if (eventLogging.EventLoggingDS.Event.Any())
                {
                    var frmEventLoggingDSReport = new frmEventLoggingDSReport(
                        Resources.ApplicationName,
                        eventLogging.EventLoggingDS,
                        null,
                        true,
                        null,
                        null) { Text                                 = "Point Converter Errors Detected" };
                    frmEventLoggingDSReport.ShowDialog();
                }

                // The open-folder prompt needs a specified folder that exists on disk; every other
                // case, including same-folder output, ends with a plain confirmation.
                if (!this.SaveConvertedFilesToSameFolder
                    && !string.IsNullOrWhiteSpace(this.SaveToFolderPath)
                    && System.IO.Directory.Exists(this.SaveToFolderPath))
                {
                    if (MessageBox.Show("Open folder with converted files?", Resources.MainWindow_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Starting a process on a folder path opens that folder in the shell's
                        // file browser.
                        Process.Start(this.SaveToFolderPath);
                    }
                }
                else
                {
                    // This confirmation is shown even when errors were logged for some files.
                    MessageBox.Show("Converted files have been saved.", Resources.MainWindow_Title);
                }
            }
            catch (Exception exception)
            {
                // Errors raised outside the per-file loop, such as while building the saver or
                // converter, are shown as a message box and end the run.
                MessageBox.Show(exception.Message, Resources.MainWindow_Title);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Cursor.Show();
            }

        }

        /// <summary>
        /// Set the folder path in which to save the converted files.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSaveToFolderPath()
        {
            // The dialog lets the user create a folder while browsing.
            var folderBrowserDialog = new FolderBrowserDialog
            {
                ShowNewFolderButton = true,
                Description = Resources.MainViewModel_SetSaveToFolderPath_Please_select_the_location_to_save_the_converted_Point_files_
            };
            // The starting folder is the current output path if it exists; otherwise it is the
            // stored settings path if that exists; otherwise the dialog's own default is used.
            if (!string.IsNullOrWhiteSpace(this.SaveToFolderPath)
                    && System.IO.Directory.Exists(this.SaveToFolderPath))
            {
                folderBrowserDialog.SelectedPath = this.SaveToFolderPath;
            }
            else if (!string.IsNullOrWhiteSpace(Settings.Default.SaveConvertedFilesFolderPath)
                    && System.IO.Directory.Exists(Settings.Default.SaveConvertedFilesFolderPath))
            {
                folderBrowserDialog.SelectedPath = Settings.Default.SaveConvertedFilesFolderPath;
            }

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.SaveToFolderPath = folderBrowserDialog.SelectedPath;
                // The chosen folder is persisted immediately, separately from
                // SaveValuesToSettings.
                Settings.Default.SaveConvertedFilesFolderPath = this.SaveToFolderPath;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Remove selected items from the files to convert list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveFilesToConvert()
        {
            // The loop runs over a copy of the selection, so the selection list can change while
            // items are removed without breaking enumeration; paths not in the list are ignored.
            foreach (var removableFilePath in this.SelectedFilesToConvert.ToList())
            {
                this.FilesToConvert.Remove(removableFilePath);
            }
        }

        /// <summary>
        /// Adds files to the list of files to convert.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddFilesToConvert()
        {
            // The filter offers three choices: .xlsx only, all Excel workbook types, and
            // tab-separated .txt files.
            var openFileDialog = new OpenFileDialog
            {
                Multiselect = true,
                CheckFileExists = true,
                CheckPathExists = true,
                RestoreDirectory = true,
                DefaultExt = @".xlsx",
                Filter = "Excel Workbook Files | *.xlsx|All spreadsheet workbooks | *.xls;*.xlsb;*.xlsm;*.xlsx|Tab separated files | *.txt",
                Title = @"Please select the files to convert."
            };

            // The stored folder from the last add is used as the start folder only if it still
            // exists.
            if (!string.IsNullOrWhiteSpace(Settings.Default.FilesToConvertFolderPath)
                && Directory.Exists(Settings.Default.FilesToConvertFolderPath))
            {
                openFileDialog.InitialDirectory = Settings.Default.FilesToConvertFolderPath;
            }

            // ShowDialog returns a nullable bool here, so both false and null count as
            // cancellation.
            if (openFileDialog.ShowDialog() != true)
            {
                return;
            }

            // The folder of the first selected file is remembered for the next add.
            Settings.Default.FilesToConvertFolderPath = Path.GetDirectoryName(openFileDialog.FileName);
            Settings.Default.Save();
            foreach (var file in openFileDialog.FileNames)
            {
                // Paths already in the list are skipped, so adding the same file twice keeps a
                // single entry.
                if (!this.FilesToConvert.Contains(file))
                {
                    this.FilesToConvert.Add(file);
                }
            }
        }

        /// <summary>
        /// Opens the sample translation file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenSampleTranslationFile()
        {
            // The sample workbook is expected beside the running assembly.
            var assemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (string.IsNullOrWhiteSpace(assemblyLocation))
            {
                MessageBox.Show(@"Unable to locate the sample translation file.");
                return;
            }

            var sampleTranslationFile = Path.Combine(assemblyLocation, @"SampleTranslationFile.xlsx");
            if (!File.Exists(sampleTranslationFile))
            {
                MessageBox.Show(@"Unable to locate the sample translation file! Searched for file: " + sampleTranslationFile);
                return;
            }
            // Starting a process on the file path opens the workbook in whatever application is
            // associated with .xlsx.
            Process.Start(sampleTranslationFile);
        }

        /// <summary>
        /// Selects the file that contains the point conversion translation file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectTranslationFile()
        {
            // Single-selection dialog limited to Excel workbook types.
            var openFileDialog = new OpenFileDialog
            {
                Multiselect = false,
                CheckFileExists = true,
                CheckPathExists = true,
                RestoreDirectory = true,
                DefaultExt = @".xlsx",
                Filter = "Excel Workbook Files | *.xlsx|All spreadsheet workbooks | *.xls;*.xlsb;*.xlsm;*.xlsx",
                Title = @"Please select the translation file to use."
            };

            // When a translation file is already set, its folder is used as the starting location;
            // only when the path is blank does the stored setting apply.
            if (!string.IsNullOrWhiteSpace(this.TranslationFilePath))
            {
                var initialDirectoryPath = Path.GetDirectoryName(this.TranslationFilePath);
                if (Directory.Exists(initialDirectoryPath))
                {
                    openFileDialog.InitialDirectory = initialDirectoryPath;
                }
            }
            else if (!string.IsNullOrWhiteSpace(Settings.Default.TranslationFileFolderPath)
                && Directory.Exists(Settings.Default.TranslationFileFolderPath))
            {
                openFileDialog.InitialDirectory = Settings.Default.TranslationFileFolderPath;
            }

            if (openFileDialog.ShowDialog() != true)
            {
                return;
            }

            // Setting the property raises PropertyChanged, so bound views update and the Apply
            // state can be re-evaluated.
            this.TranslationFilePath = openFileDialog.FileName;
            // The full file path, not just its folder, is stored, which is the form
            // LoadValuesFromSettings reads back.
            Settings.Default.TranslationFileFolderPath = this.TranslationFilePath;
            Settings.Default.Save();
        }

        /// <summary>
        /// Launches the licensing utility to allow the End User to view or change the licensing for this product.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeLicensing()
        {
            try
            {
                // Does nothing when no license manager was assigned.
                this.licenseManager?.ChangeLicensing();
            }
            catch (Exception exception)
            {
                // Failures are passed to Handle with a label naming the action, instead of being
                // rethrown.
                exception.Handle(@"MainWindow: Change Licensing Selection");
            }
        }
        #endregion
    }
}
