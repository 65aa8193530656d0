/*
 * Binds drawing-selection settings to the UI. Every property reads and writes the DrawingSettings
 * object owned by the main view model, so edits here change state shared with the rest of the
 * tool, and each setter raises a change notification. The commands manage the additional-drawings
 * list, filled either from a file dialog or from the other open AutoCAD documents, and skip paths
 * already present. The can-execute checks for adding, removing and clearing require
 * IncludeAdditionalDrawings to be true. Changing LabelingType also refreshes two entries in the
 * formatting panel.
 */
using TELBEZO.CIM.LabelGenie.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels;
using TELBEZO.CIM.LabelGenie.Windows;
using TELBEZO.C3D.Shared.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Forms;
using TELBEZO.CIM.LabelGenie.Classes.UserInput;
using Autodesk.AutoCAD.ApplicationServices.Core;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.Analytics.Shared.Instance;
using acap = Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
    internal class DrawingSettingsViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Supplies both DrawingSettings and the formatting panel, so it must be set before any
        /// property or command here is used.
        /// </summary>
        private readonly ViewModelMain _vmMain;
        private readonly ICommand _addDrawingCommand;
        private readonly ICommand _importDrawingsCommand;
        private readonly ICommand _removeDrawingCommand;
        private readonly ICommand _clearDrawingsCommand;
        private readonly ICommand _selectLayoutsCommand;

        public ICommand AddDrawingCommand => _addDrawingCommand;

        private void AddDrawing_Execute(object a)
        {
            using (var selector = new OpenFileDialog
            {
                Multiselect = true,
                RestoreDirectory = true,
                Filter = "Drawing Files (*.dwg)|*.dwg"
            })
            {
                if (selector.ShowDialog() == DialogResult.OK)
                {
                    // Contains uses ordinary string equality, so the same path in different letter
                    // case is added twice. Because Where runs lazily, each file is checked against
                    // the list as it stands after the earlier additions.
                    foreach (string sfd in selector.FileNames.Where(x => !AddtionalDrawings.Contains(x)))
                    {
                        AddtionalDrawings.Add(sfd);
                    }
                }
            }
        }

        private bool AddDrawing_CanExecute(object a)
        {
            return IncludeAdditionalDrawings;
        }

        public ICommand ImportDrawingsCommand => _importDrawingsCommand;

        private void ImportDrawings_Execute(object a)
        {
            // The current document is left out. Document.Name is the file path, so the duplicate
            // check compares against the same kind of string the file dialog adds.
            foreach (string s in acap.Core.Application.DocumentManager.OfType<acap.Document>().Where(doc => !doc.Equals(acap.Core.Application.DocumentManager.CurrentDocument)).Select(doc => doc.Name).Where(x => !AddtionalDrawings.Contains(x)))
            {
                AddtionalDrawings.Add(s);
            }
        }

        public ICommand RemoveDrawingCommand => _removeDrawingCommand;

        private void RemoveDrawing_Execute(object a)
        {
            // The items are copied first so that removals cannot change the sequence being
            // enumerated, which would otherwise fail if the argument is a live view of this same
            // collection.
            foreach (string layout in ((IEnumerable)a).OfType<string>().ToList())
            {
                AddtionalDrawings.Remove(layout);
            }
        }

        private bool RemoveDrawing_CanExecute(object a)
        {
            IEnumerable enumerable = a as IEnumerable;
            // A null or non-enumerable argument gives false, and so does a list that holds no
            // strings.
            var result = a is IEnumerable && enumerable.OfType<string>().Any();
            return result && IncludeAdditionalDrawings;
        }

        public ICommand ClearDrawingsCommand => _clearDrawingsCommand;

        private void ClearDrawings_Execute(object a)
        {
            AddtionalDrawings.Clear();
        }

        private bool ClearDrawing_CanExecute(object a)
        {
            return AddtionalDrawings.Any() && IncludeAdditionalDrawings;
        }

        public ICommand SelectLayoutsCommand => _selectLayoutsCommand;

        private void SelectLayouts_Execute(object a)
        {
            // The shared settings object is passed, so any layout choice is stored on it rather
            // than on this view model.
            LayoutSelection.SelectedLayouts(DrawingSettings);
        }   

        private DrawingSettings DrawingSettings => _vmMain.DrawingSettings;

        public bool IncludeCurrentDrawing
        {
            // The setters below notify even when the value has not changed, and they perform no
            // validation.
            get => DrawingSettings.IncludeCurrentDrawing;
            set
            {
                DrawingSettings.IncludeCurrentDrawing = value;
                RaisePropertyChanged(nameof(IncludeCurrentDrawing));
            }
        }

        public bool IncludeXrefs
        {
            get => DrawingSettings.IncludeXrefs;
            set
            {
                DrawingSettings.IncludeXrefs = value;
                RaisePropertyChanged(nameof(IncludeXrefs));
            }
        }
        
        public string LabelingLayer
        {
            get => DrawingSettings.LabelingLayer;
            set
            {
                DrawingSettings.LabelingLayer = value;
                RaisePropertyChanged(nameof(LabelingLayer));
            }
        }

        /// <summary>
        /// No result is cached, so every binding read queries the active file again.
        /// </summary>
        public IEnumerable<string> LayerOptions => StyleFormattingMethods.GetElementsOfActiveFile();

        public bool IncludeAdditionalDrawings
        {
            get => DrawingSettings.IncludeAdditionalDrawings;
            set
            {
                DrawingSettings.IncludeAdditionalDrawings = value;
                RaisePropertyChanged(nameof(IncludeAdditionalDrawings));
            }
        }

        /// <summary>
        /// Returns the settings' own collection, so adds and removes here change DrawingSettings
        /// directly and update bound lists through the collection's own notifications.
        /// </summary>
        public ObservableCollection<string> AddtionalDrawings => DrawingSettings.AdditionalDrawings;

        public LabelingType LabelingType
        {
            get => DrawingSettings.LabelingType;
            set
            {
                DrawingSettings.LabelingType = value;
                RaisePropertyChanged(nameof(LabelingType));
                // Only formatting entries named "Point" or "DrawingScale" depend on the labeling type; their enabled
                // state is refreshed after the change notification so they read the new value.
                foreach (FormattingVM vm in _vmMain.FormattingPanelViewModel.FormattingProperties)
                {
                    if (vm.Name == "Point" || vm.Name == "DrawingScale")
                        vm.UpdateEnabled(LabelingType);

                }
            }
        }
        /// <summary>
        /// Unlike LabelingType, changing this does not touch the formatting panel.
        /// </summary>
        public ViewportType ViewportType
        {
            get => DrawingSettings.ViewportType;
            set
            {
                DrawingSettings.ViewportType = value;
                RaisePropertyChanged(nameof(ViewportType));
            }
        }
    }
}
