using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using TELBEZO.Wpf.Shared.Collections;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Models;
using TELBEZO.Wpf.Shared.Properties;

namespace TELBEZO.Wpf.Shared.ViewModels.Windows
{
    /// <summary>
    /// Data model for the <see cref="SelectFilesWindow"/>.
    /// </summary>
    public class SelectFilesViewModel : ViewModelBase
    {
        #region Backing Variables

        private string _availableFilesCountLabel;
        private string _directoryPath;
        private string _filterAvailableFilesQuery;
        private string _filterSelectedFilesQuery;
        private bool _searchSubDirectories;
        private IEnumerable<string> _selectedFilePaths;
        private string _selectedFilesButtonText;
        private string _selectedFilesCountLabel;
        private readonly ObservableRangeCollection<FileItem> _availableFiles;
        private readonly ObservableRangeCollection<FileItem> _selectedFiles;
        private readonly CollectionViewSource _availableFilesViewSource;
        private readonly CollectionViewSource _selectedFilesViewSource;
        private readonly ICommand _addAllFilesCommand,
                                _addSelectedFilesCommand,
                                _selectFilesCommand,
                                _removeAllFilesCommand,
                                _removeSelectedFilesCommand,
                                _searchFilesCommand,
                                _browseDirectoryCommand;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="CollectionViewSource"/> for the available files.
        /// </summary>
        public CollectionViewSource AvailableFilesViewSource => _availableFilesViewSource;

        /// <summary>
        /// Gets the <see cref="CollectionViewSource"/> for the selected files.
        /// </summary>
        public CollectionViewSource SelectedFilesViewSource => _selectedFilesViewSource;

        /// <summary>
        /// Gets or sets the label for the available files.
        /// </summary>
        public string AvailableFilesCountLabel
        {
            get => _availableFilesCountLabel;
            set
            {
                _availableFilesCountLabel = value;
                RaisePropertyChanged(nameof(AvailableFilesCountLabel));
            }
        }

        /// <summary>
        /// Gets or sets a bound directory path string.
        /// </summary>
        public string DirectoryPath
        {
            get => _directoryPath;
            set
            {
                _directoryPath = value;
                RaisePropertyChanged(nameof(DirectoryPath));
                // Each change to the path starts a new search straight away, and the search does
                // nothing while the path is blank or missing.
                SearchFiles();
            }
        }

        /// <summary>
        /// Gets or sets a bound filter available files query string.
        /// </summary>
        public string FilterAvailableFilesQuery
        {
            get => _filterAvailableFilesQuery;
            set
            {
                _filterAvailableFilesQuery = value;
                RaisePropertyChanged(nameof(FilterAvailableFilesQuery));
                // Refreshing the view runs FilterAvailableFiles again over every item, so the list
                // follows each change to the query.
                AvailableFilesViewSource?.View?.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets a bound filter selected files query string.
        /// </summary>
        public string FilterSelectedFilesQuery
        {
            get => _filterSelectedFilesQuery;
            set
            {
                _filterSelectedFilesQuery = value;
                RaisePropertyChanged(nameof(FilterSelectedFilesQuery));
                SelectedFilesViewSource?.View?.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets a bound sub directory search boolean.
        /// </summary>
        public bool SearchSubDirectories
        {
            get => _searchSubDirectories;
            set
            {
                _searchSubDirectories = value;
                RaisePropertyChanged(nameof(SearchSubDirectories));
                // Changing the subfolder option searches the current folder again, so the
                // available list always matches the option.
                SearchFiles();
            }
        }

        /// <summary>
        /// Gets or sets a bound collection of file paths to be set after dialog close.
        /// </summary>
        public IEnumerable<string> SelectedFilePaths
        {
            get => _selectedFilePaths;
            set
            {
                // A null value is stored as an empty list, so readers of this property never get
                // null from a set made here.
                if (value == null)
                {
                    value = new List<string>();
                }
                
                _selectedFilePaths = value;
                // Paths are added to the chosen list on every set, not swapped in, and files that
                // no longer exist on disk are left out.
                AddSelectedFilePaths(value);
            }
        }

        /// <summary>
        /// Gets or sets the button text for the selected files.
        /// </summary>
        public string SelectedFilesCountButtonText
        {
            get => _selectedFilesButtonText;
            set
            {
                _selectedFilesButtonText = value;
                RaisePropertyChanged(nameof(SelectedFilesCountButtonText));
            }
        }

        /// <summary>
        /// Gets or sets the label for the selected files.
        /// </summary>
        public string SelectedFilesCountLabel
        {
            get => _selectedFilesCountLabel;
            set
            {
                _selectedFilesCountLabel = value;
                RaisePropertyChanged(nameof(SelectedFilesCountLabel));
            }
        }

        /// <summary>
        /// Gets a <see cref="ICommand"/> bound to the 'Add All' button.
        /// </summary>
        public ICommand AddAllFilesCommand => _addAllFilesCommand;

        /// <summary>
        /// Gets a <see cref="ICommand"/> bound to the 'Add Selected' button.
        /// </summary>
        public ICommand AddSelectedFilesCommand => _addSelectedFilesCommand;

        /// <summary>
        /// Gets a <see cref="ICommand"/> bound to the 'Done' button.
        /// </summary>
        public ICommand SelectFilesCommand => _selectFilesCommand;

        /// <summary>
        /// Gets a <see cref="ICommand"/> bound to the 'Remove All' button.
        /// </summary>
        public ICommand RemoveAllFilesCommand => _removeAllFilesCommand;

        /// <summary>
        /// Gets a <see cref="ICommand"/> bound to the 'Remove Selected' button.
        /// </summary>
        public ICommand RemoveSelectedFilesCommand => _removeSelectedFilesCommand;

        /// <summary>
        /// Gets a <see cref="ICommand"/> bound to the search text box.
        /// </summary>
        public ICommand SearchFilesCommand => _searchFilesCommand;

        /// <summary>
        /// Gets a <see cref="ICommand"/> bound to the 'Browse' button.
        /// </summary>
        public ICommand BrowseDirectoryCommand => _browseDirectoryCommand;

        #endregion

        #region Command Methods

        private void AddAllFiles(object o = null)
        {
            // Skips files already in the chosen list, so adding all again creates no duplicates;
            // each one added is a clone, so its selection state stays apart from the copy in the
            // available list.
            var selectedFiles = _availableFiles.Where(predicate: e => !_selectedFiles.Contains(e)).Select(selector: f => (FileItem)f.Clone());
            _selectedFiles.AddRange(selectedFiles);
            // Refreshes the available view after a bulk add so its filter runs again over the
            // items.
            _availableFilesViewSource?.View?.Refresh();
        }

        private void AddSelectedFiles(object o = null)
        {
            // Only the items ticked in the available list are taken, minus any already chosen;
            // each is cloned so ticking a chosen item leaves the available one unticked.
            var selectedFiles = _availableFiles.Where(predicate: e =>  e.IsSelected && !_selectedFiles.Contains(e)).Select(selector: f => (FileItem)f.Clone());
            _selectedFiles.AddRange(selectedFiles);
        }

        private void BrowseDirectory(object o = null)
        {
            var folderBrowserDialog = new FolderBrowserDialog();

            // Shows the folder picker owned by this window; the path only changes when the user
            // confirms with OK.
            var dialogResult = folderBrowserDialog.ShowDialog(WindowHandle);

            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            // Setting DirectoryPath already starts a search, so this search runs a second time
            // over the same folder.
            DirectoryPath = folderBrowserDialog.SelectedPath;
            SearchFiles();
        }

        private bool CanAddAllFiles(object o = null)
        {
            return _availableFiles.Any();
        }

        private bool CanAddSelectedFiles(object o = null)
        {
            return _availableFiles.Any(e => e.IsSelected);
        }

        private bool CanChooseSelectedFiles(object o = null)
        {
            return _selectedFiles.Any();
        }

        private bool CanRemoveSelectedFiles(object o = null)
        {
            return _selectedFiles.Any(e => e.IsSelected);
        }

        private bool CanRemoveAllFiles(object o = null)
        {
            return _selectedFiles.Any();
        }

        private bool CanSearchFiles(object o = null)
        {
            // A blank path or a folder that does not exist blocks the search, which keeps
            // Directory.GetFiles from being called on a bad path.
            return !string.IsNullOrWhiteSpace(DirectoryPath) && Directory.Exists(DirectoryPath);
        }

        private bool FilterAvailableFiles(object obj)
        {
            // An empty or whitespace query lets every item through, which holds even for items
            // that are not a FileItem.
            if (string.IsNullOrWhiteSpace(FilterAvailableFilesQuery))
            {
                return true;
            }

            if (!(obj is FileItem file))
            {
                return false;
            }

            // Both sides are lower-cased with the invariant culture, so the match ignores case:
            // for example, "rep" matches "Report.TXT".
            var filterQuery = FilterAvailableFilesQuery.ToLowerInvariant();
            var fileName = file.Name.ToLowerInvariant();
            var isFilterMatch = fileName.Contains(filterQuery);
            return isFilterMatch;
        }

        private bool FilterSelectedFiles(object obj)
        {
            if (string.IsNullOrWhiteSpace(FilterSelectedFilesQuery))
            {
                return true;
            }

            if (!(obj is FileItem file))
            {
                return false;
            }

            // Same case-insensitive substring match as the available filter, applied to the chosen
            // list.
            var filterQuery = FilterSelectedFilesQuery.ToLowerInvariant();
            var fileName = file.Name.ToLowerInvariant();
            var isFilterMatch = fileName.Contains(filterQuery);
            return isFilterMatch;
        }

        private void ChooseSelectedFiles(object o = null)
        {
            // Confirming with nothing chosen does nothing, so the dialog stays open instead of
            // closing with an empty result.
            if (!CanChooseSelectedFiles())
            {
                return;
            }

            // Goes through the SelectedFilePaths setter, so the chosen files' paths are added to
            // the chosen list again before the window closes; they are copied to a list first, so
            // the setter does not read the chosen list while adding to it.
            SelectedFilePaths = _selectedFiles.Select(f => f.Path).ToList();
            Close();
        }

        private void OnClearFiles(object obj)
        {
            _selectedFiles.Clear();
        }

        private void RemoveSelectedFiles(object obj)
        {
            // Copied to a list first, so the collection is not changed while the query is still
            // reading it.
            var selectedFiles = _selectedFiles.Where(f => f.IsSelected).ToList();
            _selectedFiles.RemoveRange(selectedFiles);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Searches the configured <see cref="DirectoryPath"/> for files.
        /// </summary>
        private void SearchFiles(object o = null)
        {
            if (!CanSearchFiles())
            {
                return;
            }
            
            // Only the chosen folder is searched unless SearchSubDirectories is set, in which case
            // every folder below it is searched as well.
            var searchOption = SearchOption.TopDirectoryOnly;

            if (SearchSubDirectories)
            {
                searchOption = SearchOption.AllDirectories;
            }

            // The pattern comes from the resources, so changing which files appear means editing
            // that resource rather than this code.
            var files = Directory.GetFiles(DirectoryPath, Properties.Resources.SearchPattern, searchOption).Select(selector: filePath => new FileItem(filePath));
            // The available list is replaced as a whole, so files found by an earlier search,
            // including ones now filtered out, are dropped.
            _availableFiles.Reset(files);
            // Counts are refreshed here after each search, alongside the collection change
            // handlers.
            UpdateLabels();
        }

        #endregion

        #region Private Methods

        private void AddSelectedFilePaths(IEnumerable<string> filePaths)
        {
            if (filePaths == null)
            {
                return;
            }
            
            // Any path whose file no longer exists is silently skipped, and there is no check
            // against files already in the chosen list.
            foreach (var filePath in filePaths.Where(File.Exists))
            {
                var file = new FileItem(filePath);
                _selectedFiles.Add(file);
            }
        }

        private void UpdateLabels()
        {
            var fileText = "file";

            // Only counts above one take the plural, so zero reads "0 file".
            if (_availableFiles.Count > 1)
            {
                fileText = "files";
            }

            AvailableFilesCountLabel = $"{_availableFiles.Count} {fileText}";

            fileText = "file";

            if (_selectedFiles.Count > 1)
            {
                fileText = "files";
            }

            // With three chosen this reads "3 files selected", and with one it reads "1 file
            // selected".
            SelectedFilesCountLabel = $"{_selectedFiles.Count} {fileText} selected";

            fileText = "File";

            if (_selectedFiles.Count > 1)
            {
                fileText = "Files";
            }

            // With three chosen this reads "Select 3 Files"; with one it reads "Select 1 File".
            SelectedFilesCountButtonText = $"Select {_selectedFiles.Count} {fileText}";
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Any add, remove or clear on the chosen list updates the counts and the button text.
        /// </summary>
        private void OnSelectedFilesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateLabels();
        }

        private void OnAvailableFilesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateLabels();
        }

        #endregion
    }
}
