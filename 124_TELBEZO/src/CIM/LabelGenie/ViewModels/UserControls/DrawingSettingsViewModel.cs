/*
 * A view model that exposes drawing-selection settings to the UI. It reads and writes every value
 * through the DrawingSettings object held by the main view model, so it keeps no copy of its own.
 * The constructor builds the commands through the main view model's factory method. The list of
 * additional drawings can be filled from a file dialog or from the open documents other than the
 * current one, and can be trimmed or cleared; names already in the list are skipped. Adding,
 * removing and clearing are enabled only while IncludeAdditionalDrawings is set. Each setter
 * writes to the settings first and then raises its change notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Aec.Geometry;
using Autodesk.AutoCAD.Geometry;
using WinForms = System.Windows.Forms;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Model;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Windows;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
    class DrawingSettingsViewModel : ViewModelBase
    {
        private readonly ViewModelMain _main;

        public DrawingSettingsViewModel(ViewModelMain main)
        {
            _main = main;

            // Each command is built from a display label, an execute delegate and a can-execute
            // predicate. The import and layout-selection commands pass null as the predicate.
            _addDrawingCommand = _main.FCJONIHBNOPCIDKAOELJAKGCGJLEGBGNHONO(
                "Add Drawings",
                AddDrawingCommandExecute,
                CanAddDrawingCommandExecute);

            _removeDrawingCommand = _main.FCJONIHBNOPCIDKAOELJAKGCGJLEGBGNHONO(
                "Remove Drawings",
                RemoveDrawingCommandExecute,
                CanRemoveDrawingCommandExecute);

            _clearDrawingsCommand = _main.FCJONIHBNOPCIDKAOELJAKGCGJLEGBGNHONO(
                "Clear Drawings",
                ClearDrawingsCommandExecute,
                CanClearDrawingsCommandExecute);

            _importDrawingsCommand = _main.FCJONIHBNOPCIDKAOELJAKGCGJLEGBGNHONO(
                "Import All Open Drawings",
                ImportDrawingsCommandExecute,
                null);

            _selectLayoutsCommand = _main.FCJONIHBNOPCIDKAOELJAKGCGJLEGBGNHONO("Select Layouts", SelectLayoutsCommandExecute, null);
        }

        #region Commands with Predicate Methods

        #region Fields
        readonly ICommand _addDrawingCommand;
        readonly ICommand _importDrawingsCommand;
        readonly ICommand _removeDrawingCommand;
        readonly ICommand _clearDrawingsCommand;
        readonly ICommand _selectLayoutsCommand;
        #endregion

        #region >>Properties<<

        #region AddDrawingCommand: ICommand
        public ICommand AddDrawingCommand
        {
            get
            {
                return _addDrawingCommand;
            }
        }
        #endregion

        #region ImportDrawingsCommand: ICommand
        public ICommand ImportDrawingsCommand
        {
            get
            {
                return _importDrawingsCommand;
            }
        }
        #endregion

        #region RemoveDrawingCommand: ICommand
        public ICommand RemoveDrawingCommand
        {
            get
            {
                return _removeDrawingCommand;
            }
        }
        #endregion

        #region ClearDrawingsCommand: ICommand
        public ICommand ClearDrawingsCommand
        {
            get
            {
                return _clearDrawingsCommand;
            }
        }
        #endregion

        #region SelectLayoutsCommand: ICommand
        public ICommand SelectLayoutsCommand
        {
            get
            {
                return _selectLayoutsCommand;
            }
        }
        #endregion

        #region -- Methods --
        #region void AddDrawingCommandExecute(object parameter)
        void AddDrawingCommandExecute(object parameter)
        {
            // The dialog sits in a using block, so it is disposed after use. Multiselect lets
            // several files come back at once, and the filter limits the choice to dwg, dwt and
            // dws files.
            using (var dialog = new WinForms.OpenFileDialog
            {
                Multiselect = true,
                RestoreDirectory = true,
                Filter = "Drawing Files|*.dwg;*.dwt;*.dws"
            })
            {
                if (dialog.ShowDialog() == WinForms.DialogResult.OK)
                {
                    // Where is evaluated lazily, so IsNewDrawing checks each file against the
                    // collection as it grows. A file already in the list is skipped rather than
                    // added twice.
                    foreach (string fileName in dialog.FileNames.Where(IsNewDrawing))
                    {
                        AddtionalDrawings.Add(fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Adding is allowed only while the settings say additional drawings are included.
        /// </summary>
        bool CanAddDrawingCommandExecute(object parameter)
        {
            return IncludeAdditionalDrawings;
        }
        #endregion

        #region void ImportDrawingsCommandExecute(object parameter)
        void ImportDrawingsCommandExecute(object parameter)
        {
            // DocumentManager is enumerated as plain objects, so OfType<Document> casts them. The
            // current document is excluded, and the names of the other documents are added only if
            // they are not already listed. Nothing gates this command on
            // IncludeAdditionalDrawings.
            foreach (string drawingName in Application.DocumentManager.OfType<Document>().Where(doc => !doc.Equals(Application.DocumentManager.CurrentDocument)).Select(doc => doc.Name).Where(IsNewOpenDrawing))
            {
                AddtionalDrawings.Add(drawingName);
            }
        }
        #endregion

        #region void RemoveDrawingCommandExecute(object parameter)
        void RemoveDrawingCommandExecute(object parameter)
        {
            // The strings are copied into a list before any removal. If the parameter is a view
            // over this same collection, removing items cannot then change the sequence being
            // looped over. Non-string items are ignored, and names not in the list are left alone
            // because Remove does nothing for them.
            foreach (string drawingName in ((IEnumerable)parameter).OfType<string>().ToList())
            {
                AddtionalDrawings.Remove(drawingName);
            }
        }

        /// <summary>
        /// Returns false when the parameter is null or not enumerable. It returns true only when at
        /// least one string is present and additional drawings are included, so an empty selection
        /// gives false.
        /// </summary>
        bool CanRemoveDrawingCommandExecute(object parameter)
        {
            var items = parameter as IEnumerable;

            if (!(parameter is IEnumerable))
            {
                return false;
            }
            else
            {
                return items.OfType<string>().Any() && IncludeAdditionalDrawings;
            }
        }
        #endregion

        #region void ClearDrawingsCommandExecute(object parameter)
        void ClearDrawingsCommandExecute(object parameter)
        {
            AddtionalDrawings.Clear();
        }

        /// <summary>
        /// Clearing is enabled only when the list has entries and additional drawings are included.
        /// </summary>
        bool CanClearDrawingsCommandExecute(object parameter)
        {
            return AddtionalDrawings.Any() && IncludeAdditionalDrawings;
        }
        #endregion

        #region void SelectLayoutsCommandExecute(object parameter)
        void SelectLayoutsCommandExecute(object parameter)
        {
            // The shared settings object is passed in directly, so any layout choices made there
            // land on the same DrawingSettings this view model edits.
            LayoutSelection.IBNNEFJAHDINLMDHGLKMLDOOAOJGBIDNEHAN(GetDrawingSettings());
        }
        #endregion

        #region bool IsNewDrawing(string drawingName)
        /// <summary>
        /// Contains uses default string equality, which is ordinal and case-sensitive. For example,
        /// "C:\a.dwg" and "c:\A.dwg" count as different drawings and both get added.
        /// </summary>
        bool IsNewDrawing(string drawingName)
        {
            return !AddtionalDrawings.Contains(drawingName);
        }
        #endregion

        #region bool IsNewOpenDrawing(string drawingName)
        /// <summary>
        /// Applies the same ordinal, case-sensitive duplicate check to the names of open documents.
        /// </summary>
        bool IsNewOpenDrawing(string drawingName)
        {
            return !AddtionalDrawings.Contains(drawingName);
        }
        #endregion
        #endregion

        #endregion
        #endregion

        #region Properties

        #region GetDrawingSettings: DrawingSettings
        /// <summary>
        /// Fetched from the main view model on every call. If the main view model replaces its
        /// DrawingSettings, every property here follows the new object.
        /// </summary>
        DrawingSettings GetDrawingSettings()
        {
            return _main.DrawingSettings;
        }
        #endregion

        #region IncludeCurrentDrawing: bool
        /// <summary>
        /// The setter does not compare the old and new values, so the notification fires even when
        /// the value is unchanged.
        /// </summary>
        public bool IncludeCurrentDrawing
        {
            get
            {
                return GetDrawingSettings().IncludeCurrentDrawing;
            }
            set
            {
                GetDrawingSettings().IncludeCurrentDrawing = value;
                RaisePropertyChanged("IncludeCurrentDrawing");
            }
        }
        #endregion

        #region IncludeXrefs: bool
        /// <summary>
        /// Follows the same pattern: write to the settings, then notify.
        /// </summary>
        public bool IncludeXrefs
        {
            get
            {
                return GetDrawingSettings().IncludeXrefs;
            }
            set
            {
                GetDrawingSettings().IncludeXrefs = value;
                RaisePropertyChanged("IncludeXrefs");
            }
        }
        #endregion

        #region LabelingLayer: string
        /// <summary>
        /// The layer name is stored as given, with no check against LayerOptions.
        /// </summary>
        public string LabelingLayer
        {
            get
            {
                return GetDrawingSettings().LabelingLayer;
            }
            set
            {
                GetDrawingSettings().LabelingLayer = value;
                RaisePropertyChanged("LabelingLayer");
            }
        }
        #endregion

        #region LayerOptions: IEnumerable<string>
        /// <summary>
        /// Recomputed on every read by the helper call, and no change notification is ever raised
        /// for it.
        /// </summary>
        public IEnumerable<string> LayerOptions
        {
            get
            {
                return TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.StyleFormattingMethods.PCOJANLCEOLACLFPICPDPHBHJFPDOIAHMKMA();
            }
        }
        #endregion

        #region IncludeAdditionalDrawings: bool
        /// <summary>
        /// The add, remove and clear predicates read this value. The setter does not notify those
        /// commands directly.
        /// </summary>
        public bool IncludeAdditionalDrawings
        {
            get
            {
                return GetDrawingSettings().IncludeAdditionalDrawings;
            }
            set
            {
                GetDrawingSettings().IncludeAdditionalDrawings = value;
                RaisePropertyChanged("IncludeAdditionalDrawings");
            }
        }
        #endregion

        #region AddtionalDrawings: ObservableCollection<string>
        /// <summary>
        /// Returns the settings' own collection rather than a copy, so the commands above edit
        /// DrawingSettings directly. ObservableCollection raises its own collection-changed events.
        /// </summary>
        public ObservableCollection<string> AddtionalDrawings
        {
            get
            {
                return GetDrawingSettings().AdditionalDrawings;
            }
        }
        #endregion

        #region LabelingType: LabelingType
        /// <summary>
        /// The enum value is passed straight through to the settings, with no validation.
        /// </summary>
        public LabelingType LabelingType
        {
            get
            {
                return GetDrawingSettings().LabelingType;
            }
            set
            {
                GetDrawingSettings().LabelingType = value;
                RaisePropertyChanged("LabelingType");
            }
        }
        #endregion

        #region ViewportType: ViewportType
        /// <summary>
        /// Follows the same write-then-notify pattern as the other settings properties.
        /// </summary>
        public ViewportType ViewportType
        {
            get
            {
                return GetDrawingSettings().ViewportType;
            }
            set
            {
                GetDrawingSettings().ViewportType = value;
                RaisePropertyChanged("ViewportType");
            }
        }
        #endregion
        #endregion
    }
}
