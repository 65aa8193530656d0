/*
 * Drives a linetype editor window by holding one loaded linetype file and its collection, and
 * exposing commands that open, save, create, edit, copy, import and insert linetypes. The
 * constructor reopens the last file named in user settings or starts an empty one, then wires the
 * commands and subscribes to progress events. Selection, ordering, scale and preview state are
 * kept in step through property-change notifications. PreviewImage returns null from construction
 * until GetShapesAsync or a deletion clears the flag. GetShapesAsync reads shape files from the
 * AutoCAD support path, and every edit window receives those shape files.
 */
using Autodesk.AutoCAD.ApplicationServices;
using TELBEZO.CIM.LinetypeManager.Properties;
using TELBEZO.RET.AppLicensing.Usage.Models;
using TELBEZO.Wpf.Shared;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;

namespace TELBEZO.CIM.LinetypeManager
{
    partial class ViewModelMain : LicenseControlledViewModelBase
    {
        #region **Properties

        /// <summary>
        /// The open file, replaced wholesale by Open and New. The constructor always assigns it a
        /// non-null instance, and Linetypes, Scale and PreviewAspectRatio all work on its
        /// collection.
        /// </summary>
        private LinetypeFile _LinetypeFile;

        /// <summary>
        /// Yields an empty string both when no file is held and when the file has no path, as with
        /// a new, unsaved file.
        /// </summary>
        public string FilePath => _LinetypeFile?.FilePath ?? string.Empty;

        /// <summary>
        /// Filled by GetShapesAsync and handed to every LinetypeWindow opened for editing.
        /// </summary>
        private List<ShapeFile> _ShapeFiles;

        public RelayCommand Open { get; set; }

        public RelayCommand Save { get; set; }

        public RelayCommand SaveAs { get; set; }

        public RelayCommand New { get; set; }

        public RelayCommand NewLinetype { get; set; }

        public RelayCommand Edit { get; set; }

        public RelayCommand Copy { get; set; }

        public RelayCommand Select { get; set; }

        public RelayCommand Insert { get; set; }



        /// <summary>
        /// The setter raises notices for the three properties derived from the selection, so bound
        /// controls refresh their enabled state and the preview whenever the selection changes.
        /// </summary>
        public Linetype SelectedLinetype
        {
            get => _SelectedLinetype;
            set
            {
                _SelectedLinetype = value;
                OnPropertyChanged(nameof(SomethingSelected));
                OnPropertyChanged(nameof(CanMoveUpOrDown));
                OnPropertyChanged(nameof(PreviewImage));
            }
        }
        private Linetype _SelectedLinetype;

        /// <summary>
        /// Multi-selection comes from each item's IsSelected flag, separate from SelectedLinetype.
        /// The query is re-run on each enumeration, so callers that change the collection take a
        /// snapshot first.
        /// </summary>
        private IEnumerable<Linetype> SelectedLinetypes => Linetypes.Where(lt => lt.IsSelected);



        public bool SomethingSelected => SelectedLinetype != null;

        /// <summary>
        /// Moving items is only offered while the list shows file order.
        /// </summary>
        public bool CanMoveUpOrDown => SomethingSelected && IsFileOrder;



        /// <summary>
        /// IsFileOrder and IsDisplayOrder share one backing field, so they are always opposites,
        /// and each setter notifies the other.
        /// </summary>
        public bool IsFileOrder
        {
            get => _IsFileOrder;
            set
            {
                _IsFileOrder = value;
                OnPropertyChanged(nameof(IsDisplayOrder));
                OnPropertyChanged(nameof(CanMoveUpOrDown));
            }
        }
        private bool _IsFileOrder;

        public bool IsDisplayOrder
        {
            get => !_IsFileOrder;
            set
            {
                _IsFileOrder = !value;
                OnPropertyChanged(nameof(IsFileOrder));
                OnPropertyChanged(nameof(CanMoveUpOrDown));
            }
        }



        /// <summary>
        /// While the flag is set, this returns null, so no preview is built during bulk removals or
        /// before shapes are loaded.
        /// </summary>
        public BitmapImage PreviewImage
        {
            get
            {
                if (_DisablePreviewImage) { return null; }
                return SelectedLinetype?.PreviewImage;
            }
        }
        private bool _DisablePreviewImage;



        public ObservableCollection<Linetype> Linetypes
        {
            // With no file, a fresh empty collection is returned on each read, and the setter does
            // nothing.
            get => _LinetypeFile == null ? new ObservableCollection<Linetype>() : _LinetypeFile.Linetypes;
            set
            {
                if (_LinetypeFile != null)
                {
                    _LinetypeFile.Linetypes = value;
                    OnPropertyChanged(nameof(Linetypes));
                }
            }
        }



        public List<double> Scales => LinetypeManager.Scales;

        /// <summary>
        /// The value is stored in the user settings singleton. Setting 2.0, for example, calls
        /// SetLinetypeScale(2.0) on every linetype in the open file and then refreshes the preview.
        /// </summary>
        public double Scale
        {
            get => UserSettings.GetInstance().Scale;
            set
            {
                UserSettings.GetInstance().Scale = value;
                if (_LinetypeFile != null)
                {
                    foreach (Linetype lt in _LinetypeFile.Linetypes)
                    {
                        lt.SetLinetypeScale(value);
                    }
                }
                OnPropertyChanged(nameof(Scale));
                OnPropertyChanged(nameof(PreviewImage));
            }
        }



        /// <summary>
        /// Stays false until GetShapesAsync has loaded at least one shape file.
        /// </summary>
        public bool CanProcessShapes => ShapeFiles != null && ShapeFiles.Count > 0;

        List<ShapeFile> ShapeFiles
        {
            get => _ShapeFiles;
            set => _ShapeFiles = value;
        }



        /// <summary>
        /// The setter pushes the ratio to every current linetype. Linetypes returned from the edit
        /// window get it in OpenEditWindow.
        /// </summary>
        public double PreviewAspectRatio
        {
            get => _PreviewAspectRatio;
            set
            {
                _PreviewAspectRatio = value;
                if (_LinetypeFile != null)
                {
                    foreach (Linetype lt in _LinetypeFile.Linetypes)
                    {
                        lt.PreviewAspectRatio = value;
                    }
                }
                OnPropertyChanged(nameof(PreviewImage));
            }
        }
        private double _PreviewAspectRatio;
        #endregion **Properties

        #region **Constructors
        public ViewModelMain() : base()
        {
            // The list starts in file order, previews are off until shapes are loaded, and the
            // aspect ratio starts at 0.1.
            _IsFileOrder = true;
            _DisablePreviewImage = true;
            _PreviewAspectRatio = 0.1;


            // Falls back to an empty file when the remembered path is blank, missing, or fails to
            // load.
            if (!string.IsNullOrWhiteSpace(UserSettings.GetInstance().LastOpenedFile) && File.Exists(UserSettings.GetInstance().LastOpenedFile))
            {
                try
                {
                    _LinetypeFile = new LinetypeFile(UserSettings.GetInstance().LastOpenedFile);
                }
                catch
                {
                    _LinetypeFile = new LinetypeFile(null);
                }
            }
            else
            {
                _LinetypeFile = new LinetypeFile(null);
            }



            Open = new RelayCommand(this, Common.OPEN, false, false, p =>
            {
                OpenFileDialog dlg = new OpenFileDialog
                {
                    Filter = Common.FILTER
                };
                bool? result = dlg.ShowDialog();
                // The file dialog comes first. FileIsNotSaved then returns true only when it is
                // fine to discard the current file. OnPropertyChanged(null) tells bindings that
                // every property changed.
                if (result == true && FileIsNotSaved())
                {
                    _LinetypeFile = new LinetypeFile(dlg.FileName);
                    OnPropertyChanged(null);

                    // The file stays open even when some linetypes failed to load. The errors are
                    // listed, separated by blank lines.
                    if (_LinetypeFile.GetLoadErrors().Count > 0)
                    {
                        MessageBox.Show(Resources.UserMsg_FoundInvalidLinetypesInFile + Environment.NewLine + Environment.NewLine + string.Join(Environment.NewLine + Environment.NewLine, _LinetypeFile.GetLoadErrors()), Resources.UserMsg_BadLinetypesFound, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            });

            Save = new RelayCommand(this, Common.SAVE, false, false, p => SaveFile());

            SaveAs = new RelayCommand(this, Common.SAVE_AS, false, false, p => SaveAs_Click());

            New = new RelayCommand(this, Common.NEW, false, false, p =>
            {
                if (FileIsNotSaved())
                {
                    _LinetypeFile = new LinetypeFile(null);
                    OnPropertyChanged(null);
                }
            });

            NewLinetype = new RelayCommand(this, Common.NEW_LINETYPE, false, false, p =>
            {
                try
                {
                    // New linetypes start from this name and code template. All existing names go
                    // to the window as used names.
                    Linetype biased = new Linetype("*", "A,6,-3,1,-3");
                    Linetype lt = OpenEditWindow(biased, Linetypes.Select(nLt => nLt.Name).ToList(), (Window)p);
                    if (lt != null)
                    {
                        LoadShapes(10, Resources.UserMsg_LoadingShapes, STAppLicensingConstants.MODULE_NAME, true);
                        _LinetypeFile.Linetypes.Add(lt);
                        LoadShapes(90, Resources.UserMsg_LoadingShapes, STAppLicensingConstants.MODULE_NAME, true);
                        // Assigning Scale re-applies the new linetype's scale to every linetype
                        // and to the stored settings.
                        Scale = lt.GetLinetypeScale();
                    }
                }
                finally
                {
                    // Runs whether the dialog was cancelled, accepted, or threw.
                    StopPreviewingImages();
                }
            });

            Edit = new RelayCommand(this, Common.EDIT, false, false, p => OpenEditWindow((Window)p, false));

            Copy = new RelayCommand(this, Common.COPY, false, false, p => OpenEditWindow((Window)p, true));

            // Reuses the Common.NEW label and needs the MainWindow itself as the command
            // parameter. The other window commands take any Window.
            Select = new RelayCommand(this, Common.NEW, false, false, p => OpenNewLinetypeWindow((MainWindow)p));

            Insert = new RelayCommand(this, Common.INSERT, false, false, p => OpenInsertLinetypeWindow((Window)p));


            ProgressReporter.ProgressEvent -= ReportProgress;
            ProgressReporter.ProgressEvent += ReportProgress;
        }
        #endregion **Constructors

        #region **Methods
        private void OpenNewLinetypeWindow(MainWindow window)
        {
            // Imports from the drawing into the current file through ControlsHelpers.RunCommand.
            ControlsHelpers.RunCommand(window, () => LinetypeManager.ImportFromDWG(_LinetypeFile, window));
            StopPreviewingImages();
        }

        private void OpenInsertLinetypeWindow(Window parentWindow)
        {
            // Passes a snapshot list of every checked linetype, not only SelectedLinetype.
            LinetypeManager.ImportLinetypes(parentWindow, SelectedLinetypes.ToList());
            StopPreviewingImages();
        }

        /// <summary>
        /// Edits or copies SelectedLinetype through a fresh Linetype built from its code lines, so
        /// cancelling leaves the original untouched.
        /// </summary>
        private void OpenEditWindow(Window parentWindow, bool isCopy)
        {
            if (SelectedLinetype != null)
            {
                try
                {
                    List<string> usedNames;
                    Linetype biased = new Linetype(SelectedLinetype.GetCode(), SelectedLinetype.CodeLine2);
                    if (isCopy)
                    {
                        // A copy is renamed and treats every existing name as taken. An edit
                        // leaves out only the selected linetype, so it may keep its own name.
                        biased.Name = "Copy";
                        usedNames = _LinetypeFile.Linetypes.Select(nLt => nLt.Name).ToList();
                    }
                    else
                    {
                        IEnumerable<Linetype> others = _LinetypeFile.Linetypes.Except(new List<Linetype> { SelectedLinetype });
                        usedNames = others.Select(nLt => nLt.Name).ToList();
                    }

                    Linetype lt = OpenEditWindow(biased, usedNames, parentWindow);
                    if (lt != null)
                    {
                        LoadShapes(10, Resources.UserMsg_LoadingShapes, STAppLicensingConstants.MODULE_NAME, true);
                        if (isCopy)
                        {
                            _LinetypeFile.Linetypes.Add(lt);
                        }
                        else
                        {
                            // Inserting after and then removing keeps the original position. With
                            // index 3, the new linetype goes to 4, the old one at 3 is removed,
                            // and the new one ends at 3.
                            int index = _LinetypeFile.Linetypes.IndexOf(SelectedLinetype);
                            _LinetypeFile.Linetypes.Insert(index + 1, lt);
                            _LinetypeFile.Linetypes.RemoveAt(index);
                        }
                        LoadShapes(90, Resources.UserMsg_LoadingShapes, STAppLicensingConstants.MODULE_NAME, true);
                        Scale = lt.GetLinetypeScale();
                    }
                }
                finally
                {
                    StopPreviewingImages();
                }
            }
        }

        /// <summary>
        /// Shows the edit window modally. It returns the edited linetype with the current aspect
        /// ratio applied, or null when the dialog result is false or null.
        /// </summary>
        private Linetype OpenEditWindow(Linetype biasedLinetype, List<string> usedNames, Window parentWindow)
        {
            LinetypeWindow ltWindow = new LinetypeWindow(biasedLinetype, ShapeFiles, usedNames)
            {
                Owner = parentWindow
            };
            bool? result = ltWindow.ShowDialog();
            if (result == true)
            {
                ltWindow.Linetype.PreviewAspectRatio = PreviewAspectRatio;
                return ltWindow.Linetype;
            }

            return null;
        }

        /// <summary>
        /// Saves in place when the file has a path, otherwise falls through to Save As. The result
        /// lets FileIsNotSaved tell whether to proceed.
        /// </summary>
        private bool SaveFile()
        {
            bool didSave = false;
            if (FileIsOpen())
            {
                didSave = _LinetypeFile.Save(false);
                OnPropertyChanged(null);
            }
            else
            {
                didSave = SaveAs_Click();
            }

            return didSave;
        }

        /// <summary>
        /// Returns false when the dialog is cancelled, and then nothing is written.
        /// </summary>
        private bool SaveAs_Click()
        {
            bool didSaveAs = false;

            SaveFileDialog dlg = new SaveFileDialog
            {
                Filter = Common.FILTER
            };
            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                didSaveAs = _LinetypeFile.SaveAs(dlg.FileName, false);
                OnPropertyChanged(null);
            }

            return didSaveAs;
        }

        /// <summary>
        /// The part before the await runs on the caller's thread, Foo runs on the thread pool, and
        /// the rest resumes after it. Ready is false while shapes load.
        /// </summary>
        internal async Task GetShapesAsync()
        {
            LoadShapes(-1, Resources.UserMsg_RunningGetRestFile, STAppLicensingConstants.MODULE_NAME, true);
            Ready = false;


            dynamic acadApp = Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication;
            string paths = acadApp.Preferences.Files.SupportPath;
            // Takes the first support-path entry. If SupportPath is empty, the split yields one
            // empty string and the shape file path becomes just the bare file name.
            string resultsFile = paths.Split(';').First();
            resultsFile = Path.Combine(resultsFile, "streetdrawings.shp");

            // The bundled shape resource is written only when no file of that name exists, so an
            // existing file is never overwritten.
            if (!File.Exists(resultsFile))
            {
                File.WriteAllBytes(resultsFile, Resources.streetdrawings);
            }


            void Foo()
            {
                // ShapeFiles is reset to an empty list first so the count check in finally still
                // works when reading throws. In that case msg carries the exception text.
                ShapeFiles = new List<ShapeFile>();
                string msg = "No shape files were found.";
                try
                {
                    LoadShapes(-1, Resources.UserMsg_CreatingShapeTable, STAppLicensingConstants.MODULE_NAME, true);
                    ShapeFiles = LinetypeManager.ReadShapeFiles(paths);
                    LoadShapes(100, "Shape table created.", "", true);
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                }
                finally
                {
                    StopPreviewingImages();
                    Ready = true;
                    if (ShapeFiles.Count == 0)
                    {
                        MessageBox.Show($"{Resources.MsgBox_FailedToFindSHPFiles}{msg}{Environment.NewLine}{Resources.MsgBox_FailedToFindSHPFiles_WhatToDo}", Resources.MsgBox_FailedToFindSHPFiles_Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
            await Task.Run(Foo);

            // Previews are enabled only after the shapes are available, then the bindings are
            // refreshed.
            _DisablePreviewImage = false;
            OnPropertyChanged(nameof(PreviewImage));
            OnPropertyChanged(nameof(CanProcessShapes));
            StopPreviewingImages();
        }
        #endregion **Methods

        #region **Support Methods
        /// <summary>
        /// True only for a file with a non-blank path, so a new, never-saved file counts as not
        /// open.
        /// </summary>
        internal bool FileIsOpen()
        {
            return _LinetypeFile != null && !string.IsNullOrWhiteSpace(_LinetypeFile.FilePath);
        }

        /// <summary>
        /// Returns true when the caller may proceed: no changes were made, the user chose No, or
        /// the user chose Yes and the save succeeded. Cancel, or Yes followed by a cancelled Save
        /// As dialog, returns false.
        /// </summary>
        internal bool FileIsNotSaved()
        {
            bool cancelled = true;
            if (_LinetypeFile.GetMinimalChangesMade())
            {
                cancelled = false;
                MessageBoxResult result = MessageBox.Show(Resources.UserMsg_FileHasBeenModified, Resources.UserMsg_PromptToSaveFile, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                if (result == MessageBoxResult.No)
                {
                    cancelled = true;
                }
                else if (result == MessageBoxResult.Yes)
                {
                    cancelled = SaveFile();
                }
            }
            return cancelled;
        }



        internal void StoreUserSettings()
        {
            // Stores null or an empty path for an unsaved file. The constructor then starts with
            // an empty file next time.
            UserSettings.GetInstance().LastOpenedFile = _LinetypeFile?.FilePath;
        }

        internal void DeleteSelectedLinetypes()
        {
            // Acts only when SelectedLinetype is set, but removes every checked linetype. ToArray
            // snapshots the query so the collection is not changed while it is being enumerated.
            if (SelectedLinetype != null)
            {
                _DisablePreviewImage = true;
                foreach (Linetype lt in SelectedLinetypes.ToArray())
                {
                    _LinetypeFile.Linetypes.Remove(lt);
                }
                _DisablePreviewImage = false;
                OnPropertyChanged(nameof(PreviewImage));
            }
        }

        /// <summary>
        /// Walks forward from index 1, so the top item is never moved up. For [A,B*,C*,D], B moves
        /// to 0, giving [B,A,C,D], and then C moves to 1, giving [B,C,A,D].
        /// </summary>
        internal void MoveSelectedLinetypeUp()
        {
            for (int i = 1; i < _LinetypeFile.Linetypes.Count; i++)
            {
                if (_LinetypeFile.Linetypes[i].IsSelected)
                {
                    _LinetypeFile.Linetypes.Move(i, i - 1);
                }
            }
        }

        /// <summary>
        /// Walks backward from the second-to-last item, so the last item is never moved down. For
        /// [A,B*,C*,D], C moves to 3, giving [A,B,D,C], and then B moves to 2, giving [A,D,B,C]. An
        /// empty list runs no iterations.
        /// </summary>
        internal void MoveSelectedLinetypeDown()
        {
            for (int i = (_LinetypeFile.Linetypes.Count - 2); i > -1; i--)
            {
                if (_LinetypeFile.Linetypes[i].IsSelected)
                {
                    _LinetypeFile.Linetypes.Move(i, i + 1);
                }
            }
        }
        #endregion **Support Methods
    }
}
